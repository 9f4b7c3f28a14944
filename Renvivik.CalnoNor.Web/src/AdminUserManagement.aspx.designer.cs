namespace Renvivik.CalnoNor.Web
{
    public partial class AdminUserManagement
    {
        protected global::QUATAVIO.WebControls.QUATAVIOAspxPanel PanelManagerUser;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl YouAreLoggedInAs;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl ResetImpersonation;

        protected global::DevExpress.Web.ASPxPanel ASPxPanel1;

        protected global::DevExpress.Web.ASPxCallbackPanel cmmCallbackPanel;

        protected global::DevExpress.Web.PanelContent PanelContent1;

        protected global::DevExpress.Web.ASPxTextBox TextBoxSearchFilter;

        protected global::DevExpress.Web.ASPxComboBox ConstituenciesComboBox;

        protected global::DevExpress.Web.ASPxCheckBox CheckBoxLoginsOnly;

        protected global::QUATAVIO.WebControls.QUATAVIOButton ButtonRefreshResults;

        protected global::DevExpress.Web.ASPxPageControl TabControlImpersonation;

        protected global::DevExpress.Web.ContentControl ContentControl1;

        protected global::DevExpress.Web.ASPxGridView CommunityMembersLoginsGridView;

        protected global::DevExpress.Web.ContentControl ContentControl2;

        protected global::QUATAVIO.WebControls.QUATAVIOGridView GridviewCurrentLoggedInUserData;
    }
}
