<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="UCtrlAdminSideMenuSetting.ascx.cs" Inherits="Renvivik.CalnoNor.Web.UserControlsAdminConfiguration.UCtrlAdminSideMenuSetting" %>
<div class="AdminSideMenuSetting">
    <syn:QUATAVIOAspxCheckBox ID="checkboxEnableCommunityMemberMenuIntro" runat="server" Text="Show the community member's intro page from the side menu" AutoPostBack="true" OnCheckedChanged="OnCheckedChanged"></syn:QUATAVIOAspxCheckBox>
    <syn:QUATAVIOAspxCheckBox ID="CheckBoxLeftHandSideMenuFlag" runat="server" Text="Side menu on the left" AutoPostBack="true" OnCheckedChanged="OnCheckedChanged"></syn:QUATAVIOAspxCheckBox>
    <syn:QUATAVIOAspxCheckBox ID="CheckBoxEnableYearLevelFiltering" runat="server" Text="Enable year level filtering" AutoPostBack="true" OnCheckedChanged="OnCheckedChanged"></syn:QUATAVIOAspxCheckBox>
    <label>Page</label>
    <syn:QUATAVIOComboBox ID="comboBoxMenuType" runat="server" ClientInstanceName="comboBoxMenuType" TextField="Page" ValueField="Page" onchange="_Syn.CommunitySideMenuConfig.OnPageChanged();"></syn:QUATAVIOComboBox>
    <span class="SideMenuStatus"></span>
    <div id="MenuTypesAndURLS" runat="server" class="MenuTypesAndURLS" style="display:none"></div>
    <div class="SideMenuCommunityTypes">
        <syn:QUATAVIOAspxCheckBox ID="CheckBoxFamily" runat="server" Text="Family" ClientInstanceName="CheckBoxFamily" onchange="_Syn.CommunitySideMenuConfig.OnCommunityTypeChanged();"></syn:QUATAVIOAspxCheckBox>
        <syn:QUATAVIOAspxCheckBox ID="CheckBoxParentGuardian" runat="server" Text="Parent / guardian" ClientInstanceName="CheckBoxParentGuardian" onchange="_Syn.CommunitySideMenuConfig.OnCommunityTypeChanged();"></syn:QUATAVIOAspxCheckBox>
        <syn:QUATAVIOAspxCheckBox ID="CheckBoxCurrentStudents" runat="server" Text="Current students" ClientInstanceName="CheckBoxCurrentStudents" onchange="_Syn.CommunitySideMenuConfig.OnCommunityTypeChanged();"></syn:QUATAVIOAspxCheckBox>
        <syn:QUATAVIOAspxCheckBox ID="CheckBoxFutureStudents" runat="server" Text="Future students" ClientInstanceName="CheckBoxFutureStudents" onchange="_Syn.CommunitySideMenuConfig.OnCommunityTypeChanged();"></syn:QUATAVIOAspxCheckBox>
        <syn:QUATAVIOAspxCheckBox ID="CheckBoxPastStudents" runat="server" Text="Past students" ClientInstanceName="CheckBoxPastStudents" onchange="_Syn.CommunitySideMenuConfig.OnCommunityTypeChanged();"></syn:QUATAVIOAspxCheckBox>
    </div>
    <div id="YearLevelConfigData" runat="server" class="YearLevelConfigData" style="display:none"></div>
    <div id="CheckboxSideMenuRegion" runat="server" class="CheckboxSideMenuRegion"></div>
</div>
<script type="text/javascript">
    // The side menu of the page chosen: which members it lists (A all, G parents and guardians, C current, F future,
    // P past students) and the year levels of the students it lists (none ticked: every year level), saved at once
    // through admin.ashx.
    window._Syn = window._Syn || {};
    _Syn.CommunitySideMenuConfig = {
        types: { CheckBoxFamily: "A", CheckBoxParentGuardian: "G", CheckBoxCurrentStudents: "C", CheckBoxFutureStudents: "F", CheckBoxPastStudents: "P" },
        Page: function () {
            var name = comboBoxMenuType.GetValue(), pages = JSON.parse(document.querySelector(".MenuTypesAndURLS").textContent || "[]");
            return pages.filter(function (p) { return p.Page === name; })[0];
        },
        // the year levels' keys ("<campus>_<year level>") and their check boxes
        YearLevels: function () {
            return Array.prototype.map.call(document.querySelectorAll(".CheckboxSideMenuRegion [campus]"), function (e) {
                var key = e.getAttribute("campus"); return { key: key, box: window["CheckBoxSideMenu" + key] };
            });
        },
        Post: function (fields, done) {
            var xhr = new XMLHttpRequest(), status = document.querySelector(".SideMenuStatus");
            xhr.open("POST", "admin.ashx", true);
            xhr.setRequestHeader("Content-Type", "application/x-www-form-urlencoded");
            xhr.onload = function () {
                var r = {}; try { r = JSON.parse(xhr.responseText); } catch (e) { }
                status.textContent = xhr.status == 200 ? (done ? "" : "Saved") : r.ServerMessage || xhr.statusText;
                if (xhr.status == 200 && done) done(r.Data);
            };
            xhr.send(Object.keys(fields).map(function (k) { return k + "=" + encodeURIComponent(fields[k]); }).join("&"));
        },
        OnPageChanged: function () {
            var self = this, page = self.Page(), value = page ? page.Value || "A" : "";
            for (var name in self.types) window[name].SetChecked(value.indexOf(self.types[name]) >= 0);
            self.YearLevels().forEach(function (y) { y.box.SetChecked(false); });
            if (!page) return;
            self.Post({ action: "YearLevelVisibility" }, function (rows) {
                var row = (rows || []).filter(function (r) { return r.ActiveFlag && String(r.URL).toLowerCase() == String(page.URL).toLowerCase(); })[0];
                var keys = row ? String(row.AttributeValue).split(",") : [];
                self.YearLevels().forEach(function (y) { y.box.SetChecked(keys.indexOf(y.key) >= 0); });
            });
        },
        OnCommunityTypeChanged: function () {
            var page = this.Page(), csv = [];
            if (!page) { document.querySelector(".SideMenuStatus").textContent = "Choose a page first."; return; }
            for (var name in this.types) if (window[name].GetChecked()) csv.push(this.types[name]);
            page.Value = csv.join(",");
            this.Post({ action: "SideMenuSetCurrentPageSideMenuConfig", PageName: page.Page, CSValue: page.Value });
        },
        OnYearLevelFilterChanged: function (s, e) {
            var page = this.Page();
            if (!page) { s.SetChecked(false); document.querySelector(".SideMenuStatus").textContent = "Choose a page first."; return; }
            var keys = this.YearLevels().filter(function (y) { return y.box.GetChecked(); }).map(function (y) { return y.key; });
            this.Post({ action: "UpdateYearLevel", PageName: page.URL, CSValue: keys.join(","), enabled: keys.length > 0 });
        }
    };
</script>
