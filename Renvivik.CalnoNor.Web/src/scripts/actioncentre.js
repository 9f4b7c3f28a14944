// Client script of the Action Centre (actioncentre.aspx) in its plainest working form: the functions its start-up
// script and buttons call. The message list and a message's details are the page's callback panels (ASP.NET callbacks:
// the form with __CALLBACKID / __CALLBACKPARAM); marking read and starting / completing a task go to ActionCentre_Ajax.ashx
// (action runproc with the handler's procedure codes). A callback's answer is "<n>|" with n characters of page state, then the HTML,
// put in with ASPx.SetContent so that the client objects of its controls (tabs, editors, check boxes) are made.
(function (g) {
    var syn = g._Syn = g._Syn || {};
    function callback(uniqueId, param, done) {
        var form = document.forms[0], data = new URLSearchParams(new FormData(form));
        data.set('__CALLBACKID', uniqueId);
        data.set('__CALLBACKPARAM', param || '');
        data.delete('__EVENTTARGET');
        var xhr = new XMLHttpRequest();
        xhr.open('POST', form.getAttribute('action') || g.location.href, true);
        xhr.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded');
        xhr.onload = function () { var t = xhr.responseText, m = /^(\d+)\|/.exec(t); done(m ? t.substring(m[0].length + parseInt(m[1], 10)) : t); };
        xhr.send(data.toString());
    }
    function runProc(code, params, getData, done) {
        var xhr = new XMLHttpRequest();
        xhr.open('POST', 'ActionCentre_Ajax.ashx', true);
        xhr.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded');
        xhr.onload = function () {
            var r = {}; try { r = JSON.parse(xhr.responseText); } catch (e) { }
            if (xhr.status === 200) { if (done) { done(r); } } else { g.alert(r.ServerMessage || 'The action could not be done.'); }
        };
        xhr.send('action=runproc&procname=' + encodeURIComponent(code) + '&getdataflag=' + (getData ? 'true' : 'false')
            + '&params=' + encodeURIComponent(JSON.stringify(params || {})));
    }
    function attr(selector, name) { var e = document.querySelector(selector); return e ? e.getAttribute(name) : null; }
    function today() { return new Date().toISOString().substring(0, 19); }

    syn.ActionCentreMaint = {
        subscriberSeq: null,
        Init: function () { this.Refresh(); },
        // the message list (callback of CallBackPanelActionCentre); a click on a row shows its details
        Refresh: function () {
            var self = this, panel = document.querySelector('.ActionCentre');
            if (!panel) { return; }
            callback(panel.getAttribute('data-callback'), '', function (html) {
                var div = document.getElementById(panel.getAttribute('data-callback').replace(/\$/g, '_'));
                if (div) { g.ASPx.SetContent(div, html); }
                Array.prototype.forEach.call(panel.querySelectorAll('td[keyValue]'), function (td) {
                    td.parentNode.style.cursor = 'pointer';
                    td.parentNode.onclick = function () { self.ShowDetails(td.getAttribute('keyValue')); };
                });
                var first = panel.querySelector('td[keyValue]');
                if (first && self.subscriberSeq === null) { self.ShowDetails(first.getAttribute('keyValue')); }
            });
        },
        // a message's details (callback of CallBackPanelActionMessageDetails with {"ActionMessageSubscriberSeq": n})
        ShowDetails: function (seq) {
            var id = attr('.ActionCentreDetails', 'data-callback');
            if (seq) { this.subscriberSeq = seq; }
            if (!id || !this.subscriberSeq) { return; }
            var self = this;
            callback(id, JSON.stringify({ ActionMessageSubscriberSeq: String(this.subscriberSeq) }), function (html) {
                var div = document.getElementById(id.replace(/\$/g, '_'));
                if (div) { g.ASPx.SetContent(div, html); }
                Array.prototype.forEach.call(document.querySelectorAll('input[name*="checkboxActionCentreWorkflow"]'), function (box) {
                    box.onchange = function () { self.WorkflowColumns(); };
                });
                Array.prototype.forEach.call(document.querySelectorAll('[data-dx-name^="rbtnAdvancedSetReminder"] input'), function (radio) {
                    radio.onchange = function () { self.ReminderChoice(); };
                });
            });
        },
        // the workflow tree with the columns ticked (the tree's custom callback: its answer's "data" is the tree's HTML)
        WorkflowColumns: function () {
            var id = attr('.ActionCentreDetails', 'data-workflow');
            if (!id) { return; }
            function on(name) { var e = document.querySelector('input[name$="checkboxActionCentreWorkflow' + name + '"]'); return String(!!(e && e.checked)); }
            var args = { TaskSeq: String(this.taskSeq()), Status: on('Status'), AllocatedTo: on('AllocatedTo'), LinkedRecord: on('LinkedRecord'),
                EstimatedDuration: on('EstimatedDuration'), PercentComplete: on('PercentComplete') };
            callback(id, 'CUSTOMCALLBACK|' + JSON.stringify(args), function (text) {
                var r = {}; try { r = JSON.parse(text); } catch (e) { }
                var div = document.getElementById(id.replace(/\$/g, '_'));
                if (div && r.data) { div.outerHTML = r.data; }
            });
        },
        taskSeq: function () { var e = document.querySelector('.AdvancedTabSeq'); return e ? parseInt(e.textContent, 10) : 0; },
        MarkRead: function () {
            var self = this;
            runProc('A#987B', { ActionMessageSubscriberSeq: parseInt(self.subscriberSeq, 10) }, false, function () { self.Refresh(); self.ShowDetails(); });
        },
        StartTask: function () {
            var self = this;
            runProc('A#123B', { TasksSeq: self.taskSeq(), Status: 'I', StartDate: today() }, false, function () { self.ShowDetails(); });
        },
        CompleteTask: function () {
            var self = this;
            runProc('A#123B', { TasksSeq: self.taskSeq(), Status: 'C', ClosedDate: today(), PercentComplete: 100 }, false, function () { self.Refresh(); self.ShowDetails(); });
        },
        // the Advanced tab's reminder: on a date, or an interval before the due date / after the start (as BindAdvancedTab enables them)
        ReminderChoice: function () {
            var byInterval = g.rbtnAdvancedSetReminderDay.GetChecked();
            g.dtAdvancedSetReminderDate.SetEnabled(!byInterval);
            ['txtAdvancedSetReminderInterval', 'cbAdvancedSetReminderDayUnits', 'cbAdvancedSetReminderDayFrom'].forEach(function (n) { g[n].SetEnabled(byInterval); });
        },
        // Save: the description and the Advanced tab (an editor left empty keeps its value; dates as the editors show them)
        SaveTask: function () {
            var self = this, memo = document.querySelector('[id$="memoActionMessageDetailDescription"] textarea, textarea[id$="memoActionMessageDetailDescription"]');
            function text(name) { var c = g[name]; return c && c.GetText() !== '' ? c.GetText() : null; }
            function value(name) { var c = g[name]; return c ? c.GetValue() : null; }
            var byInterval = g.rbtnAdvancedSetReminderDay.GetChecked();
            var params = { TasksSeq: self.taskSeq(), Status: value('cbAdvancedTaskStatus'), StartDate: text('dtAdvancedStartDate'),
                DueDate: text('dtAdvancedDueDate'), ClosedDate: text('dtAdvancedCompletedDate'), TimeUnits: value('cbAdvancedTimeSpentIn'),
                OriginalEstimate: text('txtAdvancedEstimatedDuration'), PercentComplete: text('spnAdvancedTabPercentComplete'),
                CurrentEstimate: text('spnAdvancedTabCurrentEstimate'), Elapsed: text('spnAdvancedTabElapsed'),
                UseReminderInterval: byInterval,
                ReminderDate: byInterval ? null : text('dtAdvancedSetReminderDate'), ReminderInterval: byInterval ? text('txtAdvancedSetReminderInterval') : null,
                ReminderUnits: byInterval ? value('cbAdvancedSetReminderDayUnits') : null, ReminderFrom: byInterval ? value('cbAdvancedSetReminderDayFrom') : null };
            if (memo) { params.Description = memo.value; }
            runProc('A#123B', params, false, function () { self.ShowDetails(); });
        },
        // Fields Changed: a row's Accept and Reject boxes exclude each other; Accept all / Reject all tick one of them on every row;
        // Apply stores each row's choice (C#456D) and applies the accepted values to the task's members (E#789F)
        FieldsChangedToggleSelection: function (s, e) {
            if (!s.GetChecked()) { return; }
            var other = g[s.name.replace(/^CheckBox(Accept|Reject)_/, function (m, kind) { return 'CheckBox' + (kind === 'Accept' ? 'Reject' : 'Accept') + '_'; })];
            if (other) { other.SetChecked(false); }
        },
        fieldsChangedKeys: function () {
            return Array.prototype.map.call(document.querySelectorAll('span.refAccept'), function (e) { return e.id.substring('CheckBoxAccept_'.length); });
        },
        FieldsChangedSelectAll: function (kind) {
            this.fieldsChangedKeys().forEach(function (k) {
                g['CheckBoxAccept_' + k].SetChecked(kind === 'Accept');
                g['CheckBoxReject_' + k].SetChecked(kind === 'Reject');
            });
        },
        FieldsChangedApply: function () {
            var self = this, keys = self.fieldsChangedKeys(), i = 0;
            (function next() {
                if (i === keys.length) { runProc('E#789F', { TasksSeq: self.taskSeq() }, false, function () { self.Refresh(); self.ShowDetails(); }); return; }
                var k = keys[i++], accept = g['CheckBoxAccept_' + k].GetChecked(), reject = g['CheckBoxReject_' + k].GetChecked();
                if (!accept && !reject) { next(); return; }
                runProc('C#456D', { xfriCommunityXrefSeq: parseInt(k, 10), AcceptedFlag: accept }, false, next);
            })();
        }
    };
})(window);
