namespace Renvivik.CalnoNor.Web
{
    public partial class SynComPortMasterPage
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl PortalHtmlTag;

        protected global::System.Web.UI.WebControls.ContentPlaceHolder head;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl PortalBody;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl siteoverlaybannerWrapper;

        protected global::System.Web.UI.HtmlControls.HtmlImage siteoverlaybannerIconImage;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl siteoverlaybanner;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl overlaybannerclose;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.ScriptManager ScriptManager;

        protected global::DevExpress.Web.ASPxLoadingPanel CommunityPortalLoadingPanel;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl UpperBody;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DivfloatMenuDiv;

        protected global::DevExpress.Web.ASPxPanel PanelHeaderBanner;

        protected global::DevExpress.Web.ASPxPanel panelAdminHolder;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl HeaderDiv;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl navigationDiv;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl MenuDiv;

        protected global::Renvivik.CalnoNor.Web.UserControlsActionCentre.UCtrlActionMessageTile UCtrlActionMessage;

        protected global::Renvivik.CalnoNor.Web.UCtrlCalendarIcon uxCalendarIcon;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl SubMenuDiv;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl BodyDiv;

        protected global::Renvivik.CalnoNor.Web.UctrlIdleTimeOut UctrlIdleTimeout;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DivNonLayoutContent;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl portalErrorMessage;

        protected global::Renvivik.CalnoNor.Web.UCtrlError UCtrlError;

        protected global::System.Web.UI.HtmlControls.HtmlTable TablePageTable;

        protected global::System.Web.UI.HtmlControls.HtmlTableCell LeftColumn;

        protected global::System.Web.UI.WebControls.ContentPlaceHolder masterPageContentPlaceHolder;

        protected global::System.Web.UI.HtmlControls.HtmlTableCell RightColumn;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl RightHandMenuDiv;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl messagelogContainer;
    }
}
