namespace Renvivik.CalnoNor.Web.userControls
{
    public partial class UCtrlMenu
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divMenuItemsContainer;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divMenuItemAttributes;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divMenuItemAttributessoptions;
    }
}
