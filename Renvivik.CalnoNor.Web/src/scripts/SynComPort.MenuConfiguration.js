// The menu tool of the configuration page (UctrlMenuConfigTool loads it for admins): a menu item chosen in the list
// (MenuManager.RenderMenuEditor) shows its attributes to change (Update) and its year levels (each check box saves the
// item's year level filter); the menu's two settings, the new menu item popup's page and form lists and the menu import
// (the tool's callback). Changes go through admin.ashx, which then clears the portal's caches.
(function (g) {
    var syn = g._Syn = g._Syn || {}, selected = null, attributes = null, valueIsBool = false;

    // the data the tool writes into the page as JSON
    function data(cls) {
        var e = document.querySelector('.' + cls);
        try { return e && e.textContent ? JSON.parse(e.textContent) : null; } catch (x) { return null; }
    }
    function status(text) { var e = document.querySelector('.mmStatus'); if (e) { e.textContent = text; } }
    // admin.ashx: an action and its fields; done gets the answer's Data
    function post(fields, done) {
        var x = new XMLHttpRequest();
        x.open('POST', 'admin.ashx', true);
        x.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded');
        x.onload = function () {
            var r = {};
            try { r = JSON.parse(x.responseText); } catch (e) { }
            if (x.status !== 200) { status(r.ServerMessage || x.statusText); return; }
            if (done) { done(typeof r.Data === 'string' ? JSON.parse(r.Data) : r.Data); }
        };
        x.send(Object.keys(fields).map(function (k) { return encodeURIComponent(k) + '=' + encodeURIComponent(fields[k]); }).join('&'));
    }
    function runProc(proc, params, done) { post({ action: 'runProc', proc: proc, procParams: JSON.stringify(params) }, done); }
    // the caches cleared, the items' attributes read again
    function refresh(message) {
        post({ action: 'reloadConfig' }, function () {
            post({ action: 'MenuRefresh' }, function (rows) { attributes = rows; syn.menuConfig.Show(); status(message); });
        });
    }
    function itemAttributes() {
        attributes = attributes || data('attributesJSON') || [];
        return attributes.filter(function (a) { return selected && a.WebItemSeq === selected.WebMenuItemSeq; });
    }
    function isOn(value) { return /^(1|true)$/i.test(String(value).trim()); }
    function yearLevels() { return data('mmCheckBoxList') || []; }

    syn.menuConfig = {
        PublicEvents: function () {
            return {
                MenuItemSelection_OnClick: function (item) {
                    selected = item;
                    Array.prototype.forEach.call(document.querySelectorAll('.menuContainer .item'), function (e) {
                        e.classList.toggle('selected', e.getAttribute('seq') === String(item.WebMenuItemSeq));
                    });
                    syn.menuConfig.Show();
                    status('');
                }
            };
        },
        // the chosen item: its name, the attribute chosen in the list, and its year levels
        Show: function () {
            var list = document.querySelector('.mmAttributeType'), types = (data('divWebItemAttributeTypes') || []).filter(function (t) {
                return !/^(refmodulecode|sidemenuyearfilter)$/i.test(t.AttributeType);   // not the item's own (as RenderMenuEditor)
            });
            if (!selected || !list) { return; }
            document.querySelector('.mmSelectedItem').textContent = selected.WebMenuItemName;
            document.querySelector('.mmRemove').style.display = document.querySelector('#menuItem' + selected.WebMenuItemSeq + '.custom') ? '' : 'none';
            var chosen = list.value, own = itemAttributes();
            list.options.length = 0;
            types.forEach(function (t) {
                var a = own.filter(function (x) { return x.AttributeType === t.AttributeType; })[0];
                list.add(new Option(t.AttributeType + (a ? ' = ' + a.AttributeValue + (a.ActiveFlag ? '' : ' (off)') : ''), t.AttributeType));
            });
            list.value = chosen || (types[0] && types[0].AttributeType);
            syn.menuConfig.OnAttributeTypeChange();
            yearLevels().forEach(function (y) {
                var box = g['CheckBox' + y.SplitStringKey];
                var a = own.filter(function (x) { return x.AttributeType === 'YearFilter' && x.YearLevelGroup === y.YearLevel && x.YearLevelCampus === y.Campus; })[0];
                if (box) { box.SetChecked(!!a && isOn(a.AttributeValue)); }
            });
        },
        // the attribute's value in the editor of its type (a check box for bool, the text box otherwise), whether it is on,
        // and what it is for
        OnAttributeTypeChange: function () {
            var type = document.querySelector('.mmAttributeType').value;
            var t = (data('divWebItemAttributeTypes') || []).filter(function (x) { return x.AttributeType === type; })[0] || {};
            var a = itemAttributes().filter(function (x) { return x.AttributeType === type; })[0];
            valueIsBool = t.AttributeValueType === 'bool';
            CheckboxValue.SetVisible(valueIsBool);
            TextBoxValue.SetVisible(!valueIsBool);
            CheckboxValue.SetChecked(!!a && isOn(a.AttributeValue));
            TextBoxValue.SetText(a ? a.AttributeValue : '');
            CheckboxAttributeEnabled.SetChecked(a ? !!a.ActiveFlag : true);
            MemoClientNotes.SetText(t.Description || '');
        },
        Update: function () {
            var type = document.querySelector('.mmAttributeType').value;
            if (!selected || !type) { status('Choose a menu item first.'); return; }
            runProc('dbo.spuWebItemAttribute', {
                '@WebItemSeq': selected.WebMenuItemSeq, '@AttributeType': type,
                '@AttributeValue': valueIsBool ? (CheckboxValue.GetChecked() ? '1' : '0') : TextBoxValue.GetText(),
                '@ActiveFlag': CheckboxAttributeEnabled.GetChecked()
            }, function () { refresh(selected.WebMenuItemName + ': ' + type + ' saved.'); });
        },
        // a year level's check box: the item shows for the year levels ticked (none ticked: for all)
        OnValueChange: function (s) {
            if (!selected) { s.SetChecked(false); status('Choose a menu item first.'); return; }
            var flags = yearLevels().map(function (y) {
                var box = g['CheckBox' + y.SplitStringKey];
                return { YearLevelGroup: y.YearLevel, YearLevelCampus: y.Campus, FilterFlag: !!box && box.GetChecked() };
            });
            runProc('spuWebItemAttributeFilter', { '@WebItemSeq': selected.WebMenuItemSeq, '@FilterFlags': JSON.stringify(flags) },
                function () { refresh(selected.WebMenuItemName + ': year levels saved.'); });
        },
        OnCampusFilterChange: function (s) {
            var campus = s.GetValue();
            Array.prototype.forEach.call(document.querySelectorAll('.CheckboxRegion .row'), function (r) {
                r.style.display = !campus || r.classList.contains('Campus_' + campus) ? '' : 'none';
            });
        },
        // Hide unused items per user, Enable student year level filtering
        OnSettingChange: function (s, action) { post({ action: action, params: s.GetChecked() }, function () { refresh('Saved.'); }); },
        RemoveItem: function () {
            var item = selected;
            if (!item) { return; }
            post({ action: 'RemoveMenuItem', webttemseq: item.WebMenuItemSeq }, function () {
                var e = document.getElementById('menuItem' + item.WebMenuItemSeq);
                if (e) { e.parentNode.removeChild(e); }
                selected = null;
                document.querySelector('.mmSelectedItem').textContent = '';
                refresh(item.WebMenuItemName + ' removed.');
            });
        },
        // the new menu item popup: the site's custom pages or the user forms to choose from
        OnMenuCreationTypeChange: function (s) {
            var list = data(s.GetValue() === 'UserForm' ? 'divUForms' : 'divCPages') || {};
            ComboBoxResource.ClearItems();
            Object.keys(list).forEach(function (name) { ComboBoxResource.AddItem(name, list[name]); });
            syn.menuConfig.OnResourceChange(ComboBoxResource);
        },
        OnResourceChange: function (s) { if (s.GetText()) { TextBoxCustomPageTitle.SetText(s.GetText()); } },
        // the menu config keys imported, or (override) the custom items removed first
        Import: function (parameter) { CallbackMenu.PerformCallback(parameter); },
        OnImportComplete: function (s) { document.querySelector('.LabelImportComplete').textContent = s.cpReturnMessage || ''; }
    };
})(window);
