/*
 * On every page load, configures the idle-timeout popup to start hidden, with no close button and
 * no dragging, and its redirect button disabled client-side.
 */
using System;

namespace Renvivik.CalnoNor.Web
{
    public partial class UctrlIdleTimeOut : PortalBaseUctrl
    {
        #region Event Methods

        protected void Page_Load(object sender, EventArgs e)
        {
            popupIdleTimeout.ShowCloseButton = false;
            popupIdleTimeout.AllowDragging = false;
            buttonIdleTimeOutRedirect.ClientEnabled = false;
            popupIdleTimeout.ShowOnPageLoad = false;
        }

        #endregion
    }
}
