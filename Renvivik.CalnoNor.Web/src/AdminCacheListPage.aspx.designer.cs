namespace Renvivik.CalnoNor.Web
{
    public partial class AdminCacheListPage
    {
        protected global::QUATAVIO.WebControls.QUATAVIORoundPanel mainQUATAVIORoundPanel;

        protected global::DevExpress.Web.PanelContent PanelContent1;

        protected global::System.Web.UI.WebControls.Label cacheCountLabel;

        protected global::QUATAVIO.WebControls.QUATAVIOGridView viewCacheQUATAVIOGridView;
    }
}
