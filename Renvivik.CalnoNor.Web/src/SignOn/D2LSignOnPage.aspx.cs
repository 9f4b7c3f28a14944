using System;
using System.Web.UI;
using Renvivik.Extensions;
using Renvivik.CalnoNor.Manager;

using Renvivik.CalnoNor.Web.D2LWebService;
using Renvivik.CalnoNor.Web.D2LWebServiceV2;

namespace Renvivik.CalnoNor.Web.SignOn
{
    public class D2LSignOnPage : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;

        /// <summary>
        /// Signs out any current session first, so a failed SSO attempt never leaves the previous
        /// user logged in.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Logout of SynConnect
            LoginManager.LogOut();

            // Get querystring params
            this.guidUrlParam = PageManager.GetQueryStringValue("guid");
            this.UserNameUrlParam = PageManager.GetQueryStringValue("username");
            this.pageUrlParam = PageManager.GetQueryStringValue("page");

            // Check if querystring params are null or empty
            if (string.IsNullOrEmpty(this.guidUrlParam) || string.IsNullOrEmpty(this.UserNameUrlParam))
            {
                // Error codes mark where the sign-on failed: 1 missing parameters, 3 unknown
                // service method, 4 validation not OK, 5 redirect failure.
                this.errorCode = 1;
                throw new Exception("SignOn failure : D2L query string parameters where not passed.");
            }

            // Setup vars needed for server side D2L validation call
            string d2LWebServiceURL = null;
            string instituteCode = null;
            string serverVariableName = null;
            string verificationKey = null;
            // Starts as the text "null", not a null reference, so a call that never runs (the
            // Unknown method) leads to the not-OK branch.
            string responseCode = "null";
            string webServiceFaultMessage = "";

            try
            {
                // Load web.config settings
                d2LWebServiceURL = ConfigManager.GetSingleSignOnWebServiceUrl();
                LoginManager.GetD2LInstallCodeAndKey(ref instituteCode, ref serverVariableName, ref verificationKey, ref this.vendorToken);

                // Determine which web service to call
                switch (this.ReturnWebServiceToUse())
                {
                    case WebServiceMethod.Legacy: // "legacy" web service method

                        D2LWebService.Guid webService = new D2LWebService.Guid();
                        // The legacy service takes the user name appended to the key as one value;
                        // the current service takes it as a separate argument.
                        verificationKey = verificationKey + this.UserNameUrlParam;
                        webService.Url = d2LWebServiceURL;
                        D2LWebService.ValidationReply valiadationReply = webService.ValidateGuid(this.guidUrlParam, D2LWebService.GuidType.SSO, instituteCode, serverVariableName, verificationKey);
                        responseCode = valiadationReply.ToString();
                        break;

                    case WebServiceMethod.Current: // "current" web service method

                        D2LWebServiceV2.Guid webServiceV2 = new D2LWebServiceV2.Guid();
                        webServiceV2.Url = d2LWebServiceURL;                                                // Url of web service to call
                        D2LWebServiceV2.ValidationReply valiadationReplyV2 = webServiceV2.ValidateGuid(     // Call web service
                            this.guidUrlParam,                                                              // guidValue        : From query string guid parameter
                            D2LWebServiceV2.GuidType.SSO, instituteCode, serverVariableName, this.UserNameUrlParam, verificationKey); // institute key    : From web.config
                        responseCode = valiadationReplyV2.ToString();                                       // Determine response from web service e.g OK : Success
                        break;

                    case WebServiceMethod.Unknown: // "unknown" web service method - error occurred

                        this.errorCode = 3;

                        // Validation is skipped here, and the unchanged responseCode then throws
                        // error 4, which the catch reports with code 3 because errorCode is
                        // already set.
                        Manager.ExceptionManager.OnAuthenticationFailException(null, "Could not determine correct web service for Desire2learn authentication.");

                        break;
                }

                // If web service call was successful != null
                if (!string.IsNullOrEmpty(responseCode) && responseCode.ToUpper() == "OK")
                {
                    // Setup the currently logged in username
                    SynComPortSessionManager.Model.ApplicationPriavteSessionAuthUserIDOrName = this.UserNameUrlParam;

                    // A user name that does not parse to a nonzero int is looked up as a login
                    // number and replaced by the UserID; "0" comes back if none is found.
                    if (UserNameUrlParam.IToInt(0) == 0)    // Convert the username string to an int: Try and find the UserID from The Login Number -> UserID
                        UserNameUrlParam = LoginManager.GetUserId(UserNameUrlParam, false).IToString("0");

                    // Login the user based on the current username (could be a login number, or a UserID, not sure which)
                    LoginManager.SetUserID(this.UserNameUrlParam.IToInt());
                    LoginManager.Login();
                    LoginManager.RegisterUserLogin();

                    // Determine which page to redirect to
                    this.startPage = ConfigManager.GetHomePage();

                    // The page parameter is used only when it stays inside the application;
                    // otherwise the configured home page is kept.
                    if (!string.IsNullOrEmpty(pageUrlParam) && IsApplicationRelativePage(this.pageUrlParam))
                    {
                        this.startPage = this.pageUrlParam;
                    }

                    // include tilde to satisfy this redirect
                    if (!this.startPage.StartsWith("~/"))
                    {
                        this.startPage = "~/" + this.startPage;
                    }

                    // Any page is forced to ".aspx", so "home" becomes "~/home.aspx", and
                    // "x.aspx?a=1" becomes "~/x.aspx?a=1.aspx".
                    if (!this.startPage.EndsWith(".aspx"))
                    {
                        this.startPage = this.startPage + ".aspx";
                    }

                    // Redirect the page
                    try
                    {
                        // With endResponse true the redirect ends the request by throwing
                        // ThreadAbortException; the catch turns that into error 5.
                        Response.Redirect(this.startPage.IToString("~/intro.aspx?in=d"), true);
                    }
                    catch (Exception redirectExcept)
                    {
                        this.errorCode = 5;
                        throw new Exception(StringX.IFormat("Authentication OK --> Desire2Learn SSO Error, Redirect error. <br /> Redirect URL : {0} <br /> Detail: {1}",
                            this.startPage.IToString("~/intro.aspx?in=d"),
                            redirectExcept.Message.ToString()));
                    }

                }
                else // D2L Web service validation was not OK, show warning
                {
                    this.errorCode = 4;

                    throw new Exception(
                        string.Format("D2L Web service validation was not OK <br> {0} <br> (url: {1} responseCode: {2} <br /> {3}).",
                            webServiceFaultMessage,
                            d2LWebServiceURL,
                            responseCode,
                            this.startPage)
                        );
                }
            }
            catch (Exception ex)
            {
                // Code 5 is not reported, so the abort from a successful redirect does not log an
                // authentication failure.
                if (this.errorCode != 5)
                {
                    if (this.errorCode == 0 || this.errorCode > 5)
                        Manager.ExceptionManager.OnAuthenticationFailException(ex, StringX.IFormat("Desire2Learn Authentication Error (Code: Unknown) message: {0}", ex.Message));
                    else
                        Manager.ExceptionManager.OnAuthenticationFailException(ex, StringX.IFormat("Desire2Learn Authentication Error (Code: {0})", this.errorCode));
                }
            }
        }

        private static bool IsApplicationRelativePage(string page)
        {
            string path = page.StartsWith("~/") ? page.Substring(2) : page;
            string pathOnly = path.Split('?')[0];
            return path.Length > 0
                && path[0] != '/'
                && !path.Contains("\\")
                && !pathOnly.Contains("..")
                && !pathOnly.Contains(":");
        }

        /// <summary>
        /// Maps the config setting to a service: 1 legacy, 2 current, anything else Unknown.
        /// </summary>
        private WebServiceMethod ReturnWebServiceToUse()
        {
            // Determine if we should call legacy or new web service
            int methodConfigSetting = ConfigManager.GetDesireTwoLearnWebServiceMethod();

            WebServiceMethod targetMethod = WebServiceMethod.Unknown; // Set default method to unknown

            switch (methodConfigSetting)
            {
                case 1:
                    targetMethod = WebServiceMethod.Legacy;
                    break;
                case 2:
                    targetMethod = WebServiceMethod.Current;
                    break;
                default:
                    targetMethod = WebServiceMethod.Unknown;
                    break;
            }

            return targetMethod;
        }

        // Pages Variales
        private string guidUrlParam;
        private string UserNameUrlParam;
        private string pageUrlParam;
        private string vendorToken;
        private string startPage;

        // Error code was written to help with debugging
        private int errorCode = 0;

        private enum WebServiceMethod
        {
            Unknown = 0,
            Legacy = 1,
            Current = 2
        }
    }
}
