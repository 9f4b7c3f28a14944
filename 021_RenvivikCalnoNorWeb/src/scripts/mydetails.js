// Client script of the My Details page (mydetails.aspx) in its plainest working form: the functions its markup and
// code-behind call. A section's Save/Cancel posts the form as a page callback of the section's panel
// ("callbackpanel_<section>", parameter 1 = OneToOneFields, 3 = OneToOneFieldsCancel); the confirmation goes to
// Miscelaneous_ajax.ashx (action InsertMydetailsConfirmation) with the member and section of hiddenfieldConfirm.
(function (g) {
    var syn = g._Syn = g._Syn || {};
    function panelCallback(section, parameter) {
        var panel = document.querySelector('[id$="callbackpanel_' + section + '"]');
        if (!panel) { return; }
        var prefix = panel.id.substring(0, panel.id.length - ('callbackpanel_' + section).length).replace(/_/g, '$');
        var data = new FormData(document.forms[0]);
        data.append('__CALLBACKID', prefix + 'callbackpanel_' + section);
        data.append('__CALLBACKPARAM', parameter);
        var xhr = new XMLHttpRequest();
        xhr.open('POST', g.location.href, true);
        xhr.onload = function () { g.location.href = g.location.href; };
        xhr.send(new URLSearchParams(data));
    }
    function hiddenValues(id) {
        var input = document.querySelector('input[id$="' + id + '"]');
        try { return input ? JSON.parse(input.value) : {}; } catch (e) { return {}; }
    }
    syn.MyDetails = {
        Save: function (button, section) { panelCallback(section, '1'); },
        Cancel: function (button, section) { panelCallback(section, '3'); },
        ConfirmCheckedChanged: function (s, e) { },
        ConfirmMyDetails: function (s, e) {
            var box = document.querySelector('input[id$="confirmDetailsCheckbox_I"]');
            if (box && !box.checked) { g.alert('Please tick the box to confirm the details.'); return; }
            var h = hiddenValues('hiddenfieldConfirm');
            var params = { MyDetailsMemberID: h.MyDetailsMemberId, ConfirmationFlagID: h.ConfirmationFlagID,
                Snapshot: encodeURIComponent(document.querySelector('.myDetails') ? document.querySelector('.myDetails').innerText : '') };
            var xhr = new XMLHttpRequest();
            xhr.open('POST', 'Miscelaneous_ajax.ashx', true);
            xhr.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded');
            xhr.onload = function () { g.location.href = g.location.href; };
            xhr.send('action=InsertMydetailsConfirmation&params=' + encodeURIComponent(JSON.stringify(params)));
        },
        SetScrollToSectionName: function (name) { var el = document.querySelector('[id$="callbackpanel_' + name + '"]'); if (el) { el.scrollIntoView(); } },
        ScrollToAddMedication: function () { var el = document.querySelector('[id$="uxGridMedications"]'); if (el) { el.scrollIntoView(); } }
    };
    g.ScrollToID = g.ScrollToID || function (id) { var el = document.getElementById(id); if (el) { el.scrollIntoView(); } };
})(window);
