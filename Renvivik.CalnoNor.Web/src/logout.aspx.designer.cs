namespace Renvivik.CalnoNor.Web
{
    public partial class logout
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl UpperBody;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DivfloatMenuDiv;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl HeaderDiv;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl MenuDiv;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl BodyDiv;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DivNonLayoutContent;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl portalErrorMessage;
        protected global::Renvivik.CalnoNor.Web.UCtrlError UCtrlError;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divLogoutMessage;
        protected global::System.Web.UI.HtmlControls.HtmlTable TablePageTable;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell LeftColumn;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl loggedOutMessage;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl LiteralUserMessage;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor hrefToLoginPage;
        protected global::System.Web.UI.HtmlControls.HtmlTableCell RightColumn;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl RightHandMenuDiv;
    }
}
