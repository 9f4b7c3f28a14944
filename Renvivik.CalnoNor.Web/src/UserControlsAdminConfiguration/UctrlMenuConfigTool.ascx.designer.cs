namespace Renvivik.CalnoNor.Web.UserControlsAdminConfiguration
{
    public partial class UctrlMenuConfigTool
    {
        protected global::QUATAVIO.WebControls.QUATAVIOAspxLoadingPanel LoadingPanelMenuConfigTool;
        protected global::QUATAVIO.WebControls.QUATAVIOPopUpControl PopupNewMenuItem;
        protected global::QUATAVIO.WebControls.QUATAVIOComboBox ComboBoxMenuCreationType;
        protected global::QUATAVIO.WebControls.QUATAVIOComboBox ComboBoxResource;
        protected global::QUATAVIO.WebControls.QUATAVIOAspxTextBox TextBoxCustomPageTitle;
        protected global::QUATAVIO.WebControls.QUATAVIOButton ButtonSaveNewCustomPage;
        protected global::QUATAVIO.WebControls.QUATAVIOButton ButtonCancelCustomPageCreation;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divNewMenuResourcesData;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DivDataStore;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl AdvancedMenuCombobox;
        protected global::QUATAVIO.WebControls.QUATAVIOComboBox ComboBoxMenuRenderMethod;
        protected global::QUATAVIO.WebControls.QUATAVIOButton ButtonCreateNewMenuItem;
        protected global::QUATAVIO.WebControls.QUATAVIOButton ButtonImportConfigKeys;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl LabelImportComplete;
        protected global::QUATAVIO.WebControls.QUATAVIOButton ButtonCreateUserforms;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl LabelCreateUserforms;
        protected global::QUATAVIO.WebControls.QUATAVIOAspxCheckBox checkboxShowDisabledPagesFlag;
        protected global::QUATAVIO.WebControls.QUATAVIOButton buttonSaveAdminSettings;
        protected global::QUATAVIO.WebControls.QUATAVIOAspxCallbackPanel CallbackPanelMenuUpdate;
        protected global::QUATAVIO.WebControls.QUATAVIOAspxCheckBox CheckboxHideUnuseditems;
        protected global::QUATAVIO.WebControls.QUATAVIOAspxCheckBox CheckboxEnableYearLevelFiltering;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divMenuItemsContainer;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divMenuItemAttributes;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divMenuItemAttributessoptions;
        protected global::QUATAVIO.WebControls.QUATAVIOAspxTextBox TextBoxValue;
        protected global::QUATAVIO.WebControls.QUATAVIOAspxCheckBox CheckboxValue;
        protected global::QUATAVIO.WebControls.QUATAVIOComboBox ComboBoxParentPageSeq;
        protected global::QUATAVIO.WebControls.QUATAVIOComboBox ComboBoxYearlvl;
        protected global::QUATAVIO.WebControls.QUATAVIOAspxCheckBox CheckboxAttributeEnabled;
        protected global::QUATAVIO.WebControls.QUATAVIOMemo MemoClientNotes;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DivCampusFilter;
        protected global::QUATAVIO.WebControls.QUATAVIOComboBox ComboBoxCampusFilters;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl CheckboxRegion;
        protected global::QUATAVIO.WebControls.QUATAVIOButton ButtonUpdate;
        protected global::QUATAVIO.WebControls.QUATAVIOAspxCallbackPanel CallbackMenu;
    }
}
