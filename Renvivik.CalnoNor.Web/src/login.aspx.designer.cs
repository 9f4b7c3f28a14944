namespace Renvivik.CalnoNor.Web
{
    public partial class login
    {
        protected global::Renvivik.CalnoNor.Web.userControls.UctrlLogin uxLogin;
    }
}
