namespace Renvivik.CalnoNor.Web
{
    public partial class MyAccountPage
    {
        protected global::System.Web.UI.WebControls.Label emailResponseLabel;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl CustomHtml;

        protected global::System.Web.UI.WebControls.PlaceHolder contactDetailsPlaceHolder;

        protected global::System.Web.UI.WebControls.Literal customHTMLBottomLiteral;
    }
}
