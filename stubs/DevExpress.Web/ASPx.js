// Stand-in for DevExpress.Web (outside code that can't be had): the client side of the ASPx controls, served with the
// stand-in as a web resource of DevExpress.Web.dll. ASPx.CreateControl, written after each control, makes its client
// object under its ClientInstanceName and its ClientID, with the members the portal's code and scripts call, and runs the
// control's ClientSideEvents handlers on their DOM events as handler(s, e). A callback is ASP.NET's own: the form posted
// with __CALLBACKID / __CALLBACKPARAM; a callback panel or grid takes the HTML it answers, whose scripts then run.
(function (g) {
    var ASPx = g.ASPx = g.ASPx || {}, pending = [];
    function Control(id, uniqueID, name, kind, events) {
        this.id = id; this.uniqueID = uniqueID; this.name = name; this.kind = kind; this.events = events;
        this.main = document.getElementById(id);
    }
    function raise(c, name, e) { if (c.events[name]) { c.events[name](c, e); } return e; }
    function box(c) { return document.getElementById(c.id + '_I'); }
    function field(c) { return c.main && /^(INPUT|SELECT|TEXTAREA)$/.test(c.main.tagName) ? c.main : null; }
    function choices(c) { return c.main ? Array.prototype.slice.call(c.main.querySelectorAll('input[type=checkbox],input[type=radio]')) : []; }
    var p = Control.prototype;
    p.GetMainElement = function () { return this.main; };
    p.GetValue = function () {
        var b = box(this), f = field(this);
        if (b) { return b.checked; }
        if (f) { return f.multiple ? this.GetSelectedValues() : f.value === '' ? null : f.value; }
        var v = this.GetSelectedValues();
        return choices(this).length && choices(this)[0].type === 'radio' ? (v.length ? v[0] : null) : v;
    };
    p.SetValue = function (value) {
        var b = box(this), f = field(this);
        if (b) { b.checked = value === true || value === 'true'; } else if (f) { f.value = value == null ? '' : value; }
        else { choices(this).forEach(function (i) { i.checked = String(value) === i.value; }); }
    };
    p.GetText = function () {
        var f = field(this);
        if (f && f.tagName === 'SELECT') { return f.selectedIndex < 0 ? '' : f.options[f.selectedIndex].text; }
        return f ? f.value : this.main.textContent;
    };
    p.SetText = function (text) { var f = field(this); if (f) { f.value = text; } else { this.main.textContent = text; } };
    // combo box: items added on the client (a combo box with EnableSynchronization takes the one posted)
    p.ClearItems = function () { field(this).options.length = 0; };
    p.AddItem = function (text, value) { field(this).add(new Option(text, value == null ? text : value)); };
    p.GetChecked = function () { var b = box(this); return !!(b && b.checked); };
    p.SetChecked = function (checked) { var b = box(this); if (b) { b.checked = !!checked; } };
    p.GetSelectedValues = function () {
        var f = field(this);
        if (f && f.tagName === 'SELECT') { return Array.prototype.filter.call(f.options, function (o) { return o.selected; }).map(function (o) { return o.value; }); }
        return choices(this).filter(function (i) { return i.checked; }).map(function (i) { return i.value; });
    };
    p.GetEnabled = function () { return !this.main || !this.main.hasAttribute('data-dx-disabled'); };
    // a disabled editor posts a marker (..._DXDisabled), so the server keeps its value; enabled, it posts its value again
    p.SetEnabled = function (enabled) {
        var m = this.main, marker = document.getElementById(this.id + '_DXDisabled');
        if (!m) { return; }
        if (enabled) { m.removeAttribute('data-dx-disabled'); } else { m.setAttribute('data-dx-disabled', 'true'); }
        [m].concat(Array.prototype.slice.call(m.querySelectorAll('input,select,textarea,button'))).forEach(function (e) {
            if (e !== marker && 'disabled' in e && e.type !== 'hidden') { e.disabled = !enabled; }
        });
        if (marker) { marker.disabled = enabled; }
    };
    p.SetVisible = function (visible) { this.main.style.display = visible ? '' : 'none'; };
    p.Show = function () { this.SetVisible(true); };
    p.Hide = function () { this.SetVisible(false); };
    // a popup menu at the mouse: it closes on the next click anywhere
    p.ShowAtPos = function (x, y) {
        var m = this.main, self = this;
        m.style.position = 'absolute'; m.style.left = x + 'px'; m.style.top = y + 'px'; m.style.zIndex = 10000;
        m.style.background = '#fff'; m.style.border = '1px solid #888';
        this.Show();
        setTimeout(function () { document.addEventListener('click', function () { self.Hide(); }, { once: true }); }, 0);
    };
    // hidden field: its values are the JSON of its input
    p.Get = function (name) { try { return JSON.parse(this.main.value)[name]; } catch (e) { return undefined; } };
    p.Set = function (name, value) {
        var v = {}; try { v = JSON.parse(this.main.value) || {}; } catch (e) { }
        v[name] = value; this.main.value = JSON.stringify(v);
    };
    // callback panel, grid (its custom callback) or callback: the answer replaces the panel's or grid's content
    p.PerformCallback = function (parameter) {
        var c = this;
        raise(c, 'BeginCallback', { command: 'CUSTOMCALLBACK' });
        ASPx.Callback(c.uniqueID, (c.kind === 'grid' ? 'CUSTOM|' : '') + (parameter == null ? '' : parameter), function (html) {
            if (c.kind === 'callback') { raise(c, 'CallbackComplete', { parameter: parameter, result: html }); }
            else { ASPx.SetContent(c.main, html); }
            raise(c, 'EndCallback', {});
        }, function (message) { raise(c, 'CallbackError', { message: message }); });
    };
    // grid: a row's detail row (the grid's DETAILROW command, answered with its new content)
    p.ExpandDetailRow = function (visibleIndex) {
        var c = this;
        ASPx.Callback(c.uniqueID, 'DETAILROW|' + visibleIndex, function (html) { ASPx.SetContent(c.main, html); raise(c, 'EndCallback', {}); });
    };
    // grid: a new row's edit form (the grid's ADDNEWROW command, answered with its new content)
    p.AddNewRow = function () {
        var c = this;
        ASPx.Callback(c.uniqueID, 'ADDNEWROW|', function (html) { ASPx.SetContent(c.main, html); raise(c, 'EndCallback', {}); });
    };
    p.GetVisibleRowsOnPage = function () { return this.main.querySelectorAll(':scope > table > tbody > tr.dxgvDataRow').length; };
    // grid: the focused row's visible index (-1: none) and a row's key
    p.GetFocusedRowIndex = function () { var r = this.main.querySelector(':scope > table > tbody > tr.dxgvFocusedRow'); return r ? parseInt(r.getAttribute('data-index'), 10) : -1; };
    p.GetRowKey = function (visibleIndex) { var r = this.main.querySelector(':scope > table > tbody > tr[data-index="' + visibleIndex + '"]'); return r ? r.getAttribute('data-key') : null; };

    // the DOM events of a control's ClientSideEvents
    function bind(c) {
        var m = c.main, ev = c.events, b = box(c), input = b || field(c) || m;
        if (!m) { return; }
        // page control: a tab that posts nothing shows its page on the client (the hidden input posts the active tab)
        if (m.querySelector(':scope > ul.dxtc-strip')) {
            Array.prototype.forEach.call(m.querySelectorAll(':scope > ul.dxtc-strip > li > a[href="#"]'), function (a, i) {
                a.addEventListener('click', function (h) {
                    h.preventDefault();
                    var tabs = m.querySelectorAll(':scope > ul.dxtc-strip > li'), pages = m.querySelectorAll(':scope > .dxtc-content');
                    Array.prototype.forEach.call(tabs, function (t, j) { t.className = j === i ? 'dxtc-tab dxtc-activeTab' : 'dxtc-tab'; });
                    Array.prototype.forEach.call(pages, function (pg, j) { pg.style.display = j === i ? '' : 'none'; });
                    m.querySelector(':scope > input[type=hidden]').value = a.parentNode.getAttribute('data-index');
                });
            });
        }
        if (ev.Click) {
            m.addEventListener('click', function (h) {
                var e = raise(c, 'Click', { processOnServer: true, htmlEvent: h });
                if (!e.processOnServer) { h.preventDefault(); h.stopImmediatePropagation(); }
            }, true);
        }
        if (ev.CheckedChanged || ev.ValueChanged || ev.SelectedIndexChanged || ev.TextChanged) {
            m.addEventListener('change', function (h) {
                if (b) { raise(c, 'CheckedChanged', { processOnServer: false, htmlEvent: h }); }
                if (!b && !field(c) || field(c) && field(c).tagName === 'SELECT') { raise(c, 'SelectedIndexChanged', { processOnServer: false, htmlEvent: h }); }
                if (!b && field(c) && field(c).tagName !== 'SELECT') { raise(c, 'TextChanged', { processOnServer: false, htmlEvent: h }); }
                raise(c, 'ValueChanged', { processOnServer: false, htmlEvent: h });
            }, true);
        }
        ['KeyDown', 'KeyUp', 'KeyPress'].forEach(function (k) {
            if (ev[k]) { input.addEventListener(k.toLowerCase(), function (h) { raise(c, k, { htmlEvent: h }); }); }
        });
        if (ev.ContextMenu) {
            m.addEventListener('contextmenu', function (h) {
                if (h.dxGrid) { return; }   // a grid in a grid's detail row: the inner one's menu
                h.dxGrid = c;
                var row = h.target.closest('tr[data-index]'), header = h.target.closest('tr.dxgvHeaderRow');
                var e = raise(c, 'ContextMenu', { objectType: row ? 'row' : header ? 'header' : 'emptyrow', index: row ? parseInt(row.getAttribute('data-index'), 10) : -1, htmlEvent: h, showBrowserMenu: false });
                if (!e.showBrowserMenu) { h.preventDefault(); }
            });
        }
        if (ev.ItemClick) {
            m.addEventListener('click', function (h) {
                var li = h.target.closest('li[data-name]'), a = li && li.querySelector('a');
                if (!li) { return; }
                var e = raise(c, 'ItemClick', { item: { name: li.getAttribute('data-name') }, htmlElement: li, htmlEvent: h, processOnServer: true });
                if (!e.processOnServer || a.getAttribute('href') === '#') { h.preventDefault(); }
            });
        }
    }
    function initialize() {
        var list = pending; pending = [];
        // one handler's error (shown in the console) stops no other control's
        list.forEach(function (c) { try { raise(c, 'Init', {}); } catch (x) { setTimeout(function () { throw x; }, 0); } });
        return list;
    }

    ASPx.CreateControl = function (id, name, properties, events, uniqueID, kind) {
        var old = ASPx.controls[id], c;
        // the control's own script again after a callback of it (its element stays): only its properties are new
        if (old && old.main && old.main === document.getElementById(id)) { c = old; } else {
            c = new Control(id, uniqueID, name, kind, events);
            bind(c);
            pending.push(c);
            ASPx.controls[id] = c;
            g[id] = c;
            if (name && (!(name in g) || g[name] instanceof Control || g[name] instanceof Element || g[name] == null)) { g[name] = c; }
        }
        for (var k in properties) { c[k] = properties[k]; }
        return c;
    };
    ASPx.controls = {};

    // ASP.NET's callback: the form's fields with __CALLBACKID and __CALLBACKPARAM; the answer is "<n>|" and n characters
    // of page state, then the control's result
    ASPx.Callback = function (uniqueID, parameter, done, fail) {
        var form = document.forms[0], data = new URLSearchParams(), x = new XMLHttpRequest();
        new FormData(form).forEach(function (v, k) { if (typeof v === 'string' && k !== '__EVENTTARGET' && k !== '__EVENTARGUMENT') { data.append(k, v); } });
        data.set('__CALLBACKID', uniqueID);
        data.set('__CALLBACKPARAM', parameter);
        x.open('POST', form.getAttribute('action') || g.location.href, true);
        x.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded');
        x.onload = function () {
            var t = x.responseText, m = /^(\d+)\|/.exec(t);
            if (x.status !== 200) { if (fail) { fail(t); } return; }
            done(m ? t.substring(m[0].length + parseInt(m[1], 10)) : t);
        };
        x.send(data.toString());
    };
    // new content of a control from a callback: its scripts run (the client objects of the controls in it), then their Init
    ASPx.SetContent = function (element, html) {
        element.innerHTML = html;
        Array.prototype.forEach.call(element.querySelectorAll('script'), function (old) {
            var s = document.createElement('script');
            s.text = old.text;
            old.parentNode.replaceChild(s, old);
        });
        initialize();
    };
    // a postback as __doPostBack makes it; the fields are cleared after, so a later submit (after a download) posts none
    ASPx.PostBack = function (target, argument) {
        var form = document.forms[0];
        function set(name, value) {
            var i = form.elements[name];
            if (!i) { i = document.createElement('input'); i.type = 'hidden'; i.name = name; form.appendChild(i); }
            i.value = value;
        }
        set('__EVENTTARGET', target);
        set('__EVENTARGUMENT', argument);
        form.submit();
        setTimeout(function () { set('__EVENTTARGET', ''); set('__EVENTARGUMENT', ''); }, 0);
    };

    document.addEventListener('DOMContentLoaded', function () {
        initialize().forEach(function (c) { raise(c, 'ControlsInitialized', { isCallback: false }); });
    });
})(window);
