namespace Renvivik.CalnoNor.Web
{
    public partial class AdminConfiguration
    {
        protected global::QUATAVIO.WebControls.QUATAVIOAspxPageControl PageControlAdminConfiguration;

        protected global::Renvivik.CalnoNor.Web.UserControlsAdminConfiguration.UctrlMenuConfigTool UctrlMenuConfigTool;

        protected global::Renvivik.CalnoNor.Web.UserControlsAdminConfiguration.UCtrlAdminGeneral UctrlGeneralSetting;

        protected global::Renvivik.CalnoNor.Web.UserControlsAdminConfiguration.UCtrlAdminSideMenuSetting uxsideMenuSetting;

        protected global::Renvivik.CalnoNor.Web.UserControlsAdminConfiguration.UCtrlAdminDashboardSetting uxDashboardSetting;
    }
}
