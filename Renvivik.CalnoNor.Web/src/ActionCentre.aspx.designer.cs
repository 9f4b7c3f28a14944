namespace Renvivik.CalnoNor.Web
{
    public partial class ActionCentre
    {
        protected global::Renvivik.CalnoNor.Web.UserControlsActionCentre.UCtrlActionCentre uxActionCentre;
    }
}
