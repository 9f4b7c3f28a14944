namespace Renvivik.CalnoNor.Web.UserControlsActionCentre
{
    public partial class UCtrlActionCentre
    {
        protected global::QUATAVIO.WebControls.QUATAVIOAspxCallbackPanel CallBackPanelActionCentre;
        protected global::QUATAVIO.WebControls.QUATAVIORoundPanel QUATAVIORoundPanelDisplay;
        protected global::DevExpress.Web.PanelContent PanelContentDisplay;
        protected global::QUATAVIO.WebControls.QUATAVIOAspxCheckBox checkboxDisplayNew;
        protected global::QUATAVIO.WebControls.QUATAVIOAspxCheckBox checkboxDisplayReadActioned;
        protected global::QUATAVIO.WebControls.QUATAVIOButton buttonUpdateActionMessages;
        protected global::QUATAVIO.WebControls.QUATAVIOGridView gridActionMessages;
        protected UCtrlActionCentreTabbedInterface UCtrlActionCentreTabbedInterfaceMain;
    }
}
