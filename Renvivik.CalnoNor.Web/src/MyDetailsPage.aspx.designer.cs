namespace Renvivik.CalnoNor.Web
{
    public partial class MyDetailsPage
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl customHTMLTopLiteral;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divMyDetailsParentDisclaimer;

        protected global::System.Web.UI.WebControls.Literal customHTMLTooltipTemplate;

        protected global::DevExpress.Web.ASPxGlobalEvents globalEvents;

        protected global::System.Web.UI.WebControls.PlaceHolder placeholderDynamicDetails;

        protected global::System.Web.UI.WebControls.Literal customHTMLBottomLiteral;

        protected global::QUATAVIO.WebControls.QUATAVIOAspxHiddenField hiddenfieldMyDetails;
    }
}
