<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="UctrlMenuConfigTool.ascx.cs" Inherits="Renvivik.CalnoNor.Web.UserControlsAdminConfiguration.UctrlMenuConfigTool" %>
<style type="text/css">
    .menuContainer .item { cursor: pointer; padding: 1px 4px; }
    .menuContainer .item.subMenu { padding-left: 16px; }
    .menuContainer .item.disabled { color: #888; }
    .menuContainer .item.selected { background: #dde8f5; font-weight: bold; }
    .menuContainer .toolTip, .menuContainer .data, .menuContainer .attributesJSON, .CheckboxRegion .mmCheckBoxList { display: none; }
    .divMenuItemsContainer { float: left; width: 45%; }
    .divMenuItemAttributes { margin-left: 48%; }
</style>
<syn:QUATAVIOAspxLoadingPanel ID="LoadingPanelMenuConfigTool" runat="server" ClientInstanceName="LoadingPanelMenuConfigTool" Modal="true"></syn:QUATAVIOAspxLoadingPanel>
<syn:QUATAVIOPopUpControl ID="PopupNewMenuItem" runat="server" ClientInstanceName="PopupNewMenuItem" HeaderText="New menu item" Modal="true">
    <ContentCollection>
        <dx:PopupControlContentControl runat="server">
            <label>Type</label>
            <syn:QUATAVIOComboBox ID="ComboBoxMenuCreationType" runat="server" ClientInstanceName="ComboBoxMenuCreationType" onchange="_Syn.menuConfig.OnMenuCreationTypeChange(ComboBoxMenuCreationType);">
                <Items>
                    <dx:ListEditItem Text="Custom page" Value="CustomPage" />
                    <dx:ListEditItem Text="User form" Value="UserForm" />
                </Items>
            </syn:QUATAVIOComboBox>
            <label>Page or form</label>
            <syn:QUATAVIOComboBox ID="ComboBoxResource" runat="server" ClientInstanceName="ComboBoxResource" EnableSynchronization="True" onchange="_Syn.menuConfig.OnResourceChange(ComboBoxResource);"></syn:QUATAVIOComboBox>
            <label>Title</label>
            <syn:QUATAVIOAspxTextBox ID="TextBoxCustomPageTitle" runat="server" ClientInstanceName="TextBoxCustomPageTitle"></syn:QUATAVIOAspxTextBox>
            <syn:QUATAVIOButton ID="ButtonSaveNewCustomPage" runat="server" Text="Save" OnClick="ButtonSaveNewCustomPage_Click"></syn:QUATAVIOButton>
            <syn:QUATAVIOButton ID="ButtonCancelCustomPageCreation" runat="server" Text="Cancel" AutoPostBack="false">
                <ClientSideEvents Click="function(s,e){ if (window.PopupNewMenuItem && PopupNewMenuItem.Hide) PopupNewMenuItem.Hide(); }" />
            </syn:QUATAVIOButton>
            <div id="divNewMenuResourcesData" runat="server" class="divNewMenuResourcesData" style="display:none"></div>
        </dx:PopupControlContentControl>
    </ContentCollection>
</syn:QUATAVIOPopUpControl>
<div id="DivDataStore" runat="server" class="DivDataStore" style="display:none"></div>
<div id="AdvancedMenuCombobox" runat="server" class="AdvancedMenuCombobox">
    <label>Menu render method</label>
    <syn:QUATAVIOComboBox ID="ComboBoxMenuRenderMethod" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ComboBoxMenuRenderMethod_SelectedIndexChanged"></syn:QUATAVIOComboBox>
    <syn:QUATAVIOButton ID="ButtonCreateNewMenuItem" runat="server" Text="New menu item" AutoPostBack="false">
        <ClientSideEvents Click="function(s,e){ if (window.PopupNewMenuItem && PopupNewMenuItem.Show) PopupNewMenuItem.Show(); }" />
    </syn:QUATAVIOButton>
    <syn:QUATAVIOButton ID="ButtonImportConfigKeys" runat="server" Text="Import menu config keys" OnClick="ButtonImportConfigKeys_Click"></syn:QUATAVIOButton>
    <input type="button" value="Import menu" onclick="_Syn.menuConfig.Import('import');" />
    <input type="button" value="Override menu" onclick="_Syn.menuConfig.Import('override');" />
    <span id="LabelImportComplete" runat="server" class="LabelImportComplete"></span>
    <syn:QUATAVIOButton ID="ButtonCreateUserforms" runat="server" Text="Write user forms" OnClick="buttonCreateUserForms_Click"></syn:QUATAVIOButton>
    <span id="LabelCreateUserforms" runat="server" class="LabelCreateUserforms"></span>
</div>
<div class="AdminImpersonateSettings">
    <syn:QUATAVIOAspxCheckBox ID="checkboxShowDisabledPagesFlag" runat="server" Text="Show disabled pages while impersonating"></syn:QUATAVIOAspxCheckBox>
    <syn:QUATAVIOButton ID="buttonSaveAdminSettings" runat="server" Text="Save" OnClick="buttonSaveAdminSettings_Click"></syn:QUATAVIOButton>
</div>
<syn:QUATAVIOAspxCallbackPanel ID="CallbackPanelMenuUpdate" runat="server" ClientInstanceName="CallbackPanelMenuUpdate">
    <PanelCollection>
        <dx:PanelContent runat="server">
            <syn:QUATAVIOAspxCheckBox ID="CheckboxHideUnuseditems" runat="server" Text="Hide unused items per user" ClientInstanceName="CheckboxHideUnuseditems" onchange="_Syn.menuConfig.OnSettingChange(CheckboxHideUnuseditems, 'MenuUpdateHideUnusedItems');"></syn:QUATAVIOAspxCheckBox>
            <syn:QUATAVIOAspxCheckBox ID="CheckboxEnableYearLevelFiltering" runat="server" Text="Enable student year level filtering" ClientInstanceName="CheckboxEnableYearLevelFiltering" onchange="_Syn.menuConfig.OnSettingChange(CheckboxEnableYearLevelFiltering, 'MenuUpdateStudentFilterEnabled');"></syn:QUATAVIOAspxCheckBox>
            <div id="divMenuItemsContainer" runat="server" class="divMenuItemsContainer"></div>
            <div id="divMenuItemAttributes" runat="server" class="divMenuItemAttributes">
                <h3 class="mmSelectedItem">Choose a menu item</h3>
                <div id="divMenuItemAttributessoptions" runat="server" class="divMenuItemAttributessoptions">
                    <select class="mmAttributeType" onchange="_Syn.menuConfig.OnAttributeTypeChange();"></select>
                    <syn:QUATAVIOAspxTextBox ID="TextBoxValue" runat="server" ClientInstanceName="TextBoxValue"></syn:QUATAVIOAspxTextBox>
                    <syn:QUATAVIOAspxCheckBox ID="CheckboxValue" runat="server" ClientInstanceName="CheckboxValue"></syn:QUATAVIOAspxCheckBox>
                    <syn:QUATAVIOComboBox ID="ComboBoxParentPageSeq" runat="server" ClientInstanceName="ComboBoxParentPageSeq" Visible="false"></syn:QUATAVIOComboBox>
                    <syn:QUATAVIOComboBox ID="ComboBoxYearlvl" runat="server" ClientInstanceName="ComboBoxYearlvl" Visible="false"></syn:QUATAVIOComboBox>
                    <syn:QUATAVIOAspxCheckBox ID="CheckboxAttributeEnabled" runat="server" Text="Enabled" ClientInstanceName="CheckboxAttributeEnabled"></syn:QUATAVIOAspxCheckBox>
                    <syn:QUATAVIOMemo ID="MemoClientNotes" runat="server" ClientInstanceName="MemoClientNotes"></syn:QUATAVIOMemo>
                </div>
                <div id="DivCampusFilter" runat="server" class="DivCampusFilter" visible="false">
                    <syn:QUATAVIOComboBox ID="ComboBoxCampusFilters" runat="server" ClientInstanceName="ComboBoxCampusFilters" onchange="_Syn.menuConfig.OnCampusFilterChange(ComboBoxCampusFilters);"></syn:QUATAVIOComboBox>
                </div>
                <div id="CheckboxRegion" runat="server" class="CheckboxRegion"></div>
                <syn:QUATAVIOButton ID="ButtonUpdate" runat="server" Text="Update" AutoPostBack="false">
                    <ClientSideEvents Click="function(s,e){ _Syn.menuConfig.Update(); }" />
                </syn:QUATAVIOButton>
                <input type="button" class="mmRemove" value="Remove menu item" style="display:none" onclick="_Syn.menuConfig.RemoveItem();" />
                <span class="mmStatus"></span>
            </div>
        </dx:PanelContent>
    </PanelCollection>
</syn:QUATAVIOAspxCallbackPanel>
<syn:QUATAVIOAspxCallbackPanel ID="CallbackMenu" runat="server" ClientInstanceName="CallbackMenu" OnCallback="CallbackImport_Callback">
    <ClientSideEvents EndCallback="function(s,e){ _Syn.menuConfig.OnImportComplete(s); }" />
    <PanelCollection>
        <dx:PanelContent runat="server"></dx:PanelContent>
    </PanelCollection>
</syn:QUATAVIOAspxCallbackPanel>
