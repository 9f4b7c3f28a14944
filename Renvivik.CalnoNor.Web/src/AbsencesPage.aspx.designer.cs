namespace Renvivik.CalnoNor.Web
{
    public partial class AbsencesPage
    {
        protected global::System.Web.UI.WebControls.Literal customHTMLTopLiteral;

        protected global::System.Web.UI.WebControls.Label yearLabel;

        protected global::System.Web.UI.WebControls.TextBox yearTextBox;

        protected global::System.Web.UI.WebControls.Button refreshButton;

        protected global::System.Web.UI.WebControls.Label forLabel;

        protected global::System.Web.UI.WebControls.Table absencesAspTable;
    }
}
