namespace Renvivik.CalnoNor.Web.userControls
{
    public partial class UserCtrlBreadCrumbs
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl ULBreadCrumbs;
    }
}
