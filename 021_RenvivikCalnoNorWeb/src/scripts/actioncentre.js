// Client script of the Action Centre (actioncentre.aspx) in its plainest working form: the functions its start-up
// script and buttons call. The message list and a message's details are the page's callback panels (ASP.NET callbacks:
// the form with __CALLBACKID / __CALLBACKPARAM); marking read and starting / completing a task go to ActionCentre_Ajax.ashx
// (action runproc with the handler's procedure codes). A callback's answer is "<n>|" with n characters of page state, then the HTML.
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
        SaveTask: function () {
            var self = this, memo = document.querySelector('[id$="memoActionMessageDetailDescription"] textarea, textarea[id$="memoActionMessageDetailDescription"]');
            var params = { TasksSeq: self.taskSeq() };
            if (memo) { params.Description = memo.value; }
            runProc('A#123B', params, false, function () { self.ShowDetails(); });
        },
        FieldsChangedToggleSelection: function (s, e) { }
    };
})(window);
