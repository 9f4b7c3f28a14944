namespace Renvivik.CalnoNor.Web
{
    public partial class UctrlPaymentResult
    {
        protected global::System.Web.UI.HtmlControls.HtmlTableCell tdBreadCrumbsColumn;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DivBreadCrumbsSideColumn;

        protected global::Renvivik.CalnoNor.Web.userControls.UserCtrlBreadCrumbs UCtrlBreadCrumbs;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl pageHeading;

        protected global::System.Web.UI.WebControls.Literal literalSavesDetailsText;

        protected global::System.Web.UI.WebControls.Literal literalSuccss;
    }
}
