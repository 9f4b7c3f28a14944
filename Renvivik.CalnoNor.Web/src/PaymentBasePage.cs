/*
 * Payment page base that, after the portal init, refuses to run without SSL unless
 * BypassSSLCheckFlag is set, and sets the loading panel text on first load.
 */
namespace Renvivik.CalnoNor.Web
{
    using System;
    using Renvivik.Common.SynComPort;
    using Renvivik.CalnoNor.Manager;

    public class PaymentBasePage : PortalBasePage
    {
        protected bool BypassSSLCheckFlag { get; set; }

        /// <summary>
        /// Overrides the Init event
        /// </summary>
        /// <param name="e"></param>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // The flag must already be set when OnInit runs for it to take effect.
            if (!this.BypassSSLCheckFlag)
            {
                if (!PageManager.IsServerSslEnabledFlag())
                {
                    throw new Exception("SSL must be enabled view this page");
                }
            }

            if(this.IsPostBack == false)
            {
                this.PageLoadingPanel.Text = "<strong>Processing... do not refresh the page or press the browser back button</strong>";
            }
        }
    }
}
