namespace Renvivik.CalnoNor.Web
{
    public partial class SignOnPage
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
