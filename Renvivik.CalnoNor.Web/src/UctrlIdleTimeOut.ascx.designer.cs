namespace Renvivik.CalnoNor.Web
{
    public partial class UctrlIdleTimeOut
    {
        protected global::QUATAVIO.WebControls.QUATAVIOPopUpControl popupIdleTimeout;

        protected global::QUATAVIO.WebControls.QUATAVIOAspxLabel labelTimeoutMessage;

        protected global::QUATAVIO.WebControls.QUATAVIOAspxLabel labelTimeoutCounter;

        protected global::QUATAVIO.WebControls.QUATAVIOButton buttonIdleTimeOutRedirect;

        protected global::QUATAVIO.WebControls.QUATAVIOButton buttonIdleTimeOutExtendSession;
    }
}
