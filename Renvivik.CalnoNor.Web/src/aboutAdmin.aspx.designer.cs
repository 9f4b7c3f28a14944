namespace Renvivik.CalnoNor.Web
{
    public partial class aboutAdmin
    {
        protected global::QUATAVIO.WebControls.QUATAVIORoundPanel mainQUATAVIORoundPanel;

        protected global::DevExpress.Web.PanelContent PanelContent1;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl renvivikLogoDiv;

        protected global::QUATAVIO.WebControls.QUATAVIOGridView configQUATAVIOGridView;
    }
}
