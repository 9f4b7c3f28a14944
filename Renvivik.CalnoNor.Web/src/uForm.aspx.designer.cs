namespace Renvivik.CalnoNor.Web
{
    public partial class uForm
    {
        protected global::System.Web.UI.WebControls.Panel bodyPanel;

        protected global::System.Web.UI.WebControls.Literal customHTMLTopLiteral;

        protected global::System.Web.UI.WebControls.Panel userFromPanel;
    }
}
