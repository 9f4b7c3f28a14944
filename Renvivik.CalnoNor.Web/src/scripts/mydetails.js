// Client script of the My Details page (mydetails.aspx) in its plainest working form: the functions its markup and
// code-behind call. A section's Save/Cancel is a callback of the section's panel ("callbackpanel_<section>", parameter
// 1 = OneToOneFields, 3 = OneToOneFieldsCancel); a grid's Edit/Save/Cancel is its custom callback ({"GridAction": 1, 3
// or 2}); the answer's cpResponse ({"Success": text} or {"Error": text}) is shown beside the buttons. The grids' rows
// show their details while ticked, editable in edit mode. The confirmation goes to Miscelaneous_ajax.ashx (action
// InsertMydetailsConfirmation) with the member and section of hiddenfieldConfirm.
(function (g) {
    var syn = g._Syn = g._Syn || {};
    function control(name) { return name ? g.ASPx.controls[name] || g[name] : null; }
    // the control whose client ID ends with the given part (the first on the page)
    function find(suffix) {
        for (var id in g.ASPx.controls) { if (id.slice(-suffix.length) === suffix) { return g.ASPx.controls[id]; } }
        return null;
    }
    // the grid of a My Details user control (ux<control>): the one directly in it, not a detail row's or a popup's
    function grid(name) {
        for (var id in g.ASPx.controls) { if (new RegExp('_ux' + name + '_[^_]+$').test(id) && g.ASPx.controls[id].kind === 'grid') { return g.ASPx.controls[id]; } }
        return null;
    }
    function show(id, visible) { var el = document.getElementById(id); if (el) { el.style.display = visible ? '' : 'none'; } }
    // a grid row's details show while its box is ticked, and are editable while the box is too
    function rowDetails(s, ids, names) {
        var on = s.GetChecked();
        ids.forEach(function (id) { show(id, on); });
        names.forEach(function (name) { var c = control(name); if (c) { c.SetEnabled(on && s.GetEnabled()); } });
    }
    function hiddenValues(id) {
        var input = document.querySelector('input[id$="' + id + '"]');
        try { return input ? JSON.parse(input.value) : {}; } catch (e) { return {}; }
    }
    syn.MyDetails = {
        Save: function (button, section) { var panel = find('callbackpanel_' + section); if (panel) { panel.PerformCallback('1'); } },
        Cancel: function (button, section) { var panel = find('callbackpanel_' + section); if (panel) { panel.PerformCallback('3'); } },
        GridEdit: function (button, name) { var c = grid(name); if (c) { c.PerformCallback(JSON.stringify({ GridAction: 1 })); } },
        GridSave: function (button, name) { var c = grid(name); if (c) { c.PerformCallback(JSON.stringify({ GridAction: 3 })); } },
        GridCancel: function (button, name) { var c = grid(name); if (c) { c.PerformCallback(JSON.stringify({ GridAction: 2 })); } },
        // a section's or grid's callback answered: its message (cpResponse) beside its buttons
        EndCallback: function (s, e) {
            var part = s.main.closest('.myDetailsPart'), text = part && part.querySelector('.myDetailsMessage'), response = {};
            try { response = JSON.parse(s.cpResponse || '{}'); } catch (x) { }
            if (text && (response.Success || response.Error)) {
                text.textContent = response.Success || response.Error;
                text.className = 'myDetailsMessage' + (response.Error ? ' myDetailsError' : '');
            }
            s.cpResponse = '';
        },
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
        MedicalAllergies_checkboxMedicalAllergiesActivateFlag_Init: function (s, mainDetails, severity, description, treatment, divSeverity) {
            rowDetails(s, [mainDetails, divSeverity], [severity, description, treatment]);
        },
        MedicalCondition_checkboxMedicalConditionActiveFlag_Init: function (s, mainDetails, severity, confidential, details, emergency, other, divSeverity, divConfidential) {
            rowDetails(s, [mainDetails, divSeverity, divConfidential], [severity, confidential, details, emergency, other]);
        },
        Medication_checkboxMedicalActiveFlag_Init: function (s, divMedication) { rowDetails(s, [divMedication], []); },
        Immunisation_checkboxImmunisationActivateFlag_Init: function (s, administered) { rowDetails(s, [], [administered]); },
        // a condition's "Add a medication": the medications grid's new row
        AddOtherMedication_Click: function (s, e, medicationsGrid) {
            var c = grid('GridMedications');
            if (c) { c.main.scrollIntoView(); c.AddNewRow(); }
        },
        // a medication's "Link a medical condition": the popup of her conditions, those linked ticked; Close keeps the
        // ticked ones as the medication's (hiddenfieldMedications) and shows them in its row (GridAction 10)
        PopupMedicalLink: {
            DisplayPopup: function (s, e, links) {
                var popup = find('_popupMedicalLink'), linked = String(links.MedicalConditionSeq || '').split(';');
                popup.medicationSeq = links.MedicationSeq;
                Array.prototype.forEach.call(popup.main.querySelectorAll('input[type=checkbox]'), function (b) { b.checked = linked.indexOf(b.value) >= 0; });
                popup.Show();
            },
            Close: function (s, e) {
                var popup = find('_popupMedicalLink');
                var ticked = Array.prototype.filter.call(popup.main.querySelectorAll('input[type=checkbox]'), function (b) { return b.checked; });
                find('_hiddenfieldMedications').Set(popup.medicationSeq, ticked.map(function (b) { return b.value; }));
                popup.Hide();
                grid('GridMedications').PerformCallback(JSON.stringify({ GridAction: 10 }));
            }
        },
        SetScrollToSectionName: function (name) { var el = document.querySelector('[id$="callbackpanel_' + name + '"]'); if (el) { el.scrollIntoView(); } },
        ScrollToAddMedication: function () { var el = document.querySelector('[id$="uxGridMedications"]'); if (el) { el.scrollIntoView(); } }
    };
    g.ScrollToID = g.ScrollToID || function (id) { var el = document.getElementById(id); if (el) { el.scrollIntoView(); } };
})(window);
