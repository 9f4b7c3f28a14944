namespace Renvivik.CalnoNor.Web.UserControlsAdminConfiguration
{
    public partial class UCtrlAdminGeneral
    {
        protected global::QUATAVIO.WebControls.QUATAVIOAspxCallbackPanel CallBackGeneralSection;
        protected global::QUATAVIO.WebControls.QUATAVIOAspxCheckBox checkboxCrystalReports;
        protected global::QUATAVIO.WebControls.QUATAVIOAspxLabel labelReportsSaved;
        protected global::QUATAVIO.WebControls.QUATAVIOAspxCheckBox checkboxMaintenance;
        protected global::QUATAVIO.WebControls.QUATAVIOAspxLabel labelMaintenanceSaved;
        protected global::QUATAVIO.WebControls.QUATAVIOAspxCheckBox checkboxMaintenanceLogoutUserMode;
        protected global::QUATAVIO.WebControls.QUATAVIOAspxLabel labelMaintenanceLogoutUserMode;
        protected global::QUATAVIO.WebControls.QUATAVIOAspxMemo textboxOfflineMessage;
        protected global::QUATAVIO.WebControls.QUATAVIOAspxMemo textboxOnlineMessage;
        protected global::QUATAVIO.WebControls.QUATAVIOButton buttonSaveMaintenance;
        protected global::QUATAVIO.WebControls.QUATAVIOAspxTextBox textboxSMTPServerName;
        protected global::QUATAVIO.WebControls.QUATAVIOAspxTextBox textboxSMTPUsername;
        protected global::QUATAVIO.WebControls.QUATAVIOAspxTextBox textboxSMTPPassword;
        protected global::QUATAVIO.WebControls.QUATAVIOAspxSpinEdit spinEditSMTPPortNumber;
        protected global::QUATAVIO.WebControls.QUATAVIOAspxCheckBox checkboxSMTPTLSMode;
        protected global::QUATAVIO.WebControls.QUATAVIOButton buttonSaveSMTP;
    }
}
