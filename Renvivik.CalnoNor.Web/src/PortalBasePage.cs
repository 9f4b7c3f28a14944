namespace Renvivik.CalnoNor.Web
{
    using System;
    using System.Web;
    using Renvivik.Common.SynComPort;
    using Renvivik.Extensions;
    using Renvivik.CalnoNor.Manager;
    using Renvivik.Utilities;
    using DevExpress.Web;

    public class PortalBasePage : PortalBaseErrorHandlingPage
    {

        /// <summary>
        /// Store a reference to the current master page enabling us to access its properties in child forms.
        /// </summary>
        public SynComPortMasterPage SynPortalMasterPage
        {
            get { return (SynComPortMasterPage)Master; }
        }

        /// <summary>
        /// GetPageLoadingPanel
        /// </summary>
        public ASPxLoadingPanel PageLoadingPanel
        {
            get { return (ASPxLoadingPanel)this.SynPortalMasterPage.FindControl("CommunityPortalLoadingPanel"); }
        }

        /// <summary>
        /// Overrides the Init event
        /// </summary>
        /// <param name="e">
        /// </param>
        protected override void OnInit(EventArgs e)
        {
            this.InitializeComponent();
            
            base.OnInit(e);

            HttpContext.Current.Response.AddHeader("p3p", "CP='IDC DSP COR ADM DEVi TAIi PSA PSD IVAi IVDi CONi HIS OUR IND CNT'");

            HttpCookie sessionCookie = Request.Cookies.Get("ASP.NET_SessionId");
            if (sessionCookie != null)
            {
                if (this is MakePayment)
                {
                    Response.Headers.Add("Set-Cookie", $"ASP.NET_SessionId={sessionCookie.Value}; Secure=true; path=/; HttpOnly; SameSite=None");
                }
                else
                {
                    Response.Headers.Add("Set-Cookie", $"ASP.NET_SessionId={sessionCookie.Value}; Secure=true; path=/; HttpOnly; SameSite=Lax");
                }
            }

            string csp = BuildContentSecurityPolicy();
            Response.Headers.Add("Content-Security-Policy", csp);

            string logout = PageManager.GetQueryStringValue("logout");
            if (logout.IToBool(false) && PageManager.CurrentPageEnum != PortalGlobal.PortalTabsEnum.NoTab)
            {
                LoginManager.LogOut(true);
            }
        }

        private string BuildContentSecurityPolicy()
        {
            string csp = "";
            try
            {
                //https://developer.mozilla.org/en-US/docs/Web/HTTP/CSP
                string coreAPIURL = "";
                string settingFindString = "CommunityPortal";
                coreAPIURL = ConfigManager.GetCoreAPIURL().GetOriginFullURL();

                string addedURLs_scriptsrc = ConfigManager.GetConfigValue<string>($"{settingFindString}|ContentSecPolicy|script-src", "");
                string addedURLs_imagesrc = ConfigManager.GetConfigValue<string>($"{settingFindString}|ContentSecPolicy|img-src", "");
                string addedURLs_connectsrc = ConfigManager.GetConfigValue<string>($"{settingFindString}|ContentSecPolicy|connect-src", "");
                string addedURLs_stylesrc = ConfigManager.GetConfigValue<string>($"{settingFindString}|ContentSecPolicy|style-src", "");
                string addedURLs_framesrc = ConfigManager.GetConfigValue<string>($"{settingFindString}|ContentSecPolicy|frame-src", "");

                //'self' : matches the current origin. Due to exceptions in older browsers and subtleties when combining multiple CSP, explicitly including the current host as a source is generally recommended
                //'unsafe-inline' : Scripts provided inline inside <script> elements and event handlers
                //'unsafe-eval' : Using eval() and friends like setInterval(), setTimeout(), or new Function()
                csp = $"default-src 'self' ; script-src 'self' 'unsafe-eval' 'unsafe-inline' https://www.google-analytics.com https://cdnjs.cloudflare.com {coreAPIURL} {addedURLs_scriptsrc}; img-src 'self' https://www.google-analytics.com {coreAPIURL} {addedURLs_imagesrc} data:; connect-src 'self' https://stats.g.doubleclick.net https://www.google-analytics.com {coreAPIURL} {addedURLs_connectsrc}; style-src 'self' 'unsafe-inline' https://cdnjs.cloudflare.com {coreAPIURL} {addedURLs_stylesrc}; frame-src 'self' {addedURLs_framesrc}";
            }
            catch (Exception ex)
            {
                ExceptionManager.AddExceptionLog(this.Request.RawUrl, ex, SynComPortSessionManager.Model.CurrentLoggedInUserID, HttpContext.Current.Request.UserAgent, false);
            }

            return csp;
        }

        #region Web Form Designer generated code

        /// <summary>
        /// The initialize component.
        /// </summary>
        private void InitializeComponent()
        {
            this.Load += new EventHandler(this.Page_Load);
        }
        #endregion

        /// <summary>
        /// Event handler for standard aspx page load.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void Page_Load(object sender, EventArgs e)
        {
            string codeBehind = $@"
<script>
    (function(g) {{
        g._Syn = g._Syn || {{}};
        g._Syn.CodeBehind = '{ Page.ToString() }';
    }})(window);
</script>";
            this.ClientScript.RegisterClientScriptBlock(this.Page.GetType(), "RegisterPageName", codeBehind);

            string sCIDFromID = SynComPortSessionManager.Model.SelectedCommunityID.ToString();

            // update selected communityID (student or parent) from querystring. If none passed through, use current value already in session.

            if (PageManager.CurrentPageEnum != PortalGlobal.PortalTabsEnum.MakePayment && PageManager.CurrentPageEnum != PortalGlobal.PortalTabsEnum.NoTab)
            {
                if (string.IsNullOrEmpty(PageManager.GetQueryStringValue("sid")) == false)
                {
                    if (string.IsNullOrEmpty(PageManager.GetQueryStringValue("id")) == true)
                    {
                        sCIDFromID = PageManager.GetQueryStringValue("sid");
                    }
                }
                else
                {
                    sCIDFromID = PageManager.GetQueryStringValue("id");
                }

                int iCID_out = 0;

                if (sCIDFromID != null && sCIDFromID.Length > 0 && int.TryParse(sCIDFromID, out iCID_out) == true && iCID_out > 0)
                {
                    if (CommunityManager.IsFamilyMember(Convert.ToInt32(sCIDFromID)) == false)
                    {
                        SynComPortSessionManager.Model.SelectedCommunityID = LoginManager.GetUserID();
                        ExceptionManager.HandleException(RenvivikStringUtils.ConstructPortalErrorMessage(RenvivikStringUtils.PortalErrorMessage.InvalidID, sCIDFromID));
                    }
                    else
                    {
                        SynComPortSessionManager.Model.SelectedCommunityID = sCIDFromID.IToInt();
                    }
                }

                //Added to enable the display of a student other than the student currently logged in.  Allows for common landing page for multiple student parents
                if (PageManager.GetQueryStringValue("sn") != null)
                {
                    if (CommunityManager.IsFamilyMember(PageManager.GetQueryStringValue("sn").IToInt(-1)) == false)
                    {
                        ExceptionManager.HandleException(RenvivikStringUtils.ConstructPortalErrorMessage(RenvivikStringUtils.PortalErrorMessage.InvalidID, PageManager.GetQueryStringValue("sn").ToString()));
                    }
                    else
                    {
                        SynComPortSessionManager.Model.SelectedCommunityID = PageManager.GetQueryStringValue("sn").IToInt(-1);
                    }

                }

                //Used to look for any change in the querystring and override setting in the session 
                string hideHeader = PageManager.GetQueryStringValue("hh");
                if (!string.IsNullOrEmpty(hideHeader))
                {
                    SynComPortSessionManager.Model.HideHeaderFlag = hideHeader == "1" ? true : false;
                }

                if(PageManager.IsPageFinancial(PageManager.CurrentPageEnum) == false)
                {
                    //If user navigates away from the Transactions tab financial pages then reset the values
                    PaymentManager.ResetPaymentSessionVariables();
                }
            }

        }
        
        //Here to give controls access to the resources without having to create specific methods around pages that want resources
        public string GetResource(string code)
        {
            return ResourceProviderManager.GetResource(code);
        }
    }
}
