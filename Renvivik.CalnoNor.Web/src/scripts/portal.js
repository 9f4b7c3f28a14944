// The community portal's client script in its plainest working form: the functions the pages and the managers'
// generated markup call (action centre tile, sign-out, overlay banner, idle time-out with its heartbeat),
// and those the product's grid and editor controls (QUATAVIO.WebControls) call.
(function (g) {
    var syn = g._Syn = g._Syn || {};

    syn.toggle = function (id) {
        var e = document.getElementById(id);
        if (e) { e.style.display = e.style.display === 'none' ? '' : 'none'; }
    };
    syn.closeOverlayBanner = function () {
        var e = document.querySelector('.siteoverlaybannerWrapper');
        if (e) { e.style.display = 'none'; }
    };

    // Action centre tile: links to actioncentre.aspx and shows the user's message counts, asked from ActionCentre_Ajax.ashx
    // (procedure code C#654D: spsActionMessageCountsPortal).
    syn.ActionCentre = syn.ActionCentre || {
        Init: function (userId, tileId) {
            var tile = tileId ? document.getElementById(tileId) : null;
            if (!tile) { return; }
            tile.setAttribute('data-user', userId);
            var xhr = new XMLHttpRequest();
            xhr.open('POST', 'ActionCentre_Ajax.ashx', true);
            xhr.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded');
            xhr.onload = function () {
                if (xhr.status !== 200) { return; }
                var rows = []; try { rows = JSON.parse(JSON.parse(xhr.responseText).Data); } catch (e) { }
                var link = tile.querySelector('a');
                if (rows.length && link) { link.textContent = 'Action Centre (' + rows[0].UnreadCount + ' unread, ' + rows[0].TaskCount + ' tasks)'; }
            };
            xhr.send('action=runproc&procname=' + encodeURIComponent('C#654D') + '&getdataflag=true&params=%7B%7D');
        }
    };

    // Idle time-out: the popup shows one minute before the session ends; "Stay signed in" calls the heartbeat handler
    // (which touches the session), "Log in again" goes to the login page.
    syn.IdleTimeOut = {
        timeoutMinutes: 20, warnAt: null, endAt: null, timer: null,
        Init: function (minutes) {
            var self = this;
            self.timeoutMinutes = minutes || 20;
            self.reset();
            self.timer = g.setInterval(function () { self.tick(); }, 1000);
        },
        reset: function () {
            var now = Date.now();
            this.endAt = now + this.timeoutMinutes * 60000;
            this.warnAt = this.endAt - 60000;
        },
        popup: function () { return document.querySelector('[id$="popupIdleTimeout"]'); },
        tick: function () {
            var now = Date.now(), p = this.popup(), counter = document.querySelector('[id$="labelTimeoutCounter"]');
            if (now >= this.warnAt && p) { p.style.display = ''; }
            if (counter) { counter.textContent = Math.max(0, Math.round((this.endAt - now) / 1000)) + ' s'; }
            if (now >= this.endAt) { g.clearInterval(this.timer); this.Redirect(); }
        },
        ExtendSession: function () {
            var self = this, xhr = new XMLHttpRequest();
            xhr.open('POST', 'SessionHeartbeat_Ajax.ashx', true);
            xhr.onload = function () { if (xhr.status === 200) { self.reset(); var p = self.popup(); if (p) { p.style.display = 'none'; } } else { self.Redirect(); } };
            xhr.send();
        },
        Redirect: function () { g.location.href = 'logout.aspx'; }
    };

    // Heartbeat for token sign-ins (LoginManager.SetHeartbeatTimer): keeps the session alive while the page is open.
    syn.Heartbeat = function (seconds) {
        g.setInterval(function () {
            var xhr = new XMLHttpRequest();
            xhr.open('POST', 'SessionHeartbeat_Ajax.ashx', true);
            xhr.send();
        }, (seconds || 60) * 1000);
    };

    // The grids' right-click menu (QUATAVIO.WebControls QUATAVIOGridView): the menu shows at the mouse with the grid's record count and
    // remembers the row; export, email and RALBETO items post the grid's menu command back ("QUATAVIOGridPopupMenu|item|grid"
    // with the row), tag and untag send it as the grid's data callback (the tag count comes back).
    syn.OnClientContextMenu = function (s, e, menu, grid, countText) {
        var count = menu.GetMainElement().querySelector('li[data-name="RecordCountMenuItem"] > a');
        if (count) { count.textContent = countText.replace('{0}', grid.GetVisibleRowsOnPage()); }
        menu.rowIndex = e.index;
        menu.ShowAtPos(e.htmlEvent.pageX, e.htmlEvent.pageY);
    };
    syn.OnMenuItemClick = function (s, e, tagAll, tagRecord, unTagAll, unTagRecord, grid, id, uniqueID) {
        var item = e.item.name, command = 'QUATAVIOGridPopupMenu|' + item + '|' + uniqueID;
        e.processOnServer = false;
        s.Hide();
        if (item === 'RecordCountMenuItem') { return; }
        if ([tagAll, tagRecord, unTagAll, unTagRecord].indexOf(item) >= 0) { g.ASPx.Callback(uniqueID, 'DATA|' + command + '|' + s.rowIndex, function () { }); }
        else { g.ASPx.PostBack(command, String(s.rowIndex)); }
    };
    // A grid export that found no data (QUATAVIOGridView.GetExportVisibleDataTable).
    g._SynRightClickExportError = function (message) { g.alert(message.replace(/<br\s*\/?>/g, '\n')); };

    // A sticky check box (QUATAVIO.WebControls QUATAVIOAspxCheckBox with StickyEnableAjax) keeps its value for the browser session under
    // its sticky session key (StickyConstants: "StickyControl|" and the control's ID).
    syn.CDAASPxSticky = function (id, checked) { g.sessionStorage.setItem('StickyControl|' + id, String(checked)); };
    // A combo box that stores its selection (QUATAVIO.WebControls QUATAVIOComboBox.StoreInClientSessionKey without AutoPostBack): the
    // selected value is kept under its key for the browser session.
    syn.Session = {
        UpdateControlSelectedValueInSession: function (comboBox, key) { g.sessionStorage.setItem(key, String(comboBox.GetValue()).toLowerCase()); }
    };

    // Sign-out menu item under Windows authentication.
    g.WindowsAuth_Logout = function () {
        try { document.execCommand('ClearAuthenticationCache'); } catch (e) { }
        g.location.href = 'logout.aspx';
    };
})(window);
