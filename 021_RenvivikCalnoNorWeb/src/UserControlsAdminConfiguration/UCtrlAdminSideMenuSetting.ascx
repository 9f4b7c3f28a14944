<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="UCtrlAdminSideMenuSetting.ascx.cs" Inherits="Renvivik.CalnoNor.Web.UserControlsAdminConfiguration.UCtrlAdminSideMenuSetting" %>
<div class="AdminSideMenuSetting">
    <syn:QUATAVIOAspxCheckBox ID="checkboxEnableCommunityMemberMenuIntro" runat="server" Text="Show the community member's intro page from the side menu" AutoPostBack="true" OnCheckedChanged="OnCheckedChanged"></syn:QUATAVIOAspxCheckBox>
    <syn:QUATAVIOAspxCheckBox ID="CheckBoxLeftHandSideMenuFlag" runat="server" Text="Side menu on the left" AutoPostBack="true" OnCheckedChanged="OnCheckedChanged"></syn:QUATAVIOAspxCheckBox>
    <syn:QUATAVIOAspxCheckBox ID="CheckBoxEnableYearLevelFiltering" runat="server" Text="Enable year level filtering" AutoPostBack="true" OnCheckedChanged="OnCheckedChanged"></syn:QUATAVIOAspxCheckBox>
    <label>Page</label>
    <syn:QUATAVIOComboBox ID="comboBoxMenuType" runat="server" ClientInstanceName="comboBoxMenuType" TextField="PageName" ValueField="PageName"></syn:QUATAVIOComboBox>
    <div id="MenuTypesAndURLS" runat="server" class="MenuTypesAndURLS" style="display:none"></div>
    <div class="SideMenuCommunityTypes">
        <syn:QUATAVIOAspxCheckBox ID="CheckBoxFamily" runat="server" Text="Family" ClientInstanceName="CheckBoxFamily"></syn:QUATAVIOAspxCheckBox>
        <syn:QUATAVIOAspxCheckBox ID="CheckBoxParentGuardian" runat="server" Text="Parent / guardian" ClientInstanceName="CheckBoxParentGuardian"></syn:QUATAVIOAspxCheckBox>
        <syn:QUATAVIOAspxCheckBox ID="CheckBoxCurrentStudents" runat="server" Text="Current students" ClientInstanceName="CheckBoxCurrentStudents"></syn:QUATAVIOAspxCheckBox>
        <syn:QUATAVIOAspxCheckBox ID="CheckBoxFutureStudents" runat="server" Text="Future students" ClientInstanceName="CheckBoxFutureStudents"></syn:QUATAVIOAspxCheckBox>
        <syn:QUATAVIOAspxCheckBox ID="CheckBoxPastStudents" runat="server" Text="Past students" ClientInstanceName="CheckBoxPastStudents"></syn:QUATAVIOAspxCheckBox>
    </div>
    <div id="YearLevelConfigData" runat="server" class="YearLevelConfigData" style="display:none"></div>
    <div id="CheckboxSideMenuRegion" runat="server" class="CheckboxSideMenuRegion"></div>
</div>
