/*
 * Runs one SAML single sign-on round trip for the portal: it builds the outgoing login request,
 * then validates the posted response and resolves it to a portal user. The constructor reads SAML
 * settings from the session's portal config and creates the AuthenticationRequest, and SetUp works
 * out the return URL, relay state and landing page from the current request. Authenticate then
 * validates the response signature, applies the tenant for multi-tenant portals, reads the claim
 * value, and looks for exactly one matching user, which sets PortalUserID and the result flag.
 * Every failure goes through HandleAuthException, which logs it, stores the message and return URL
 * in session cache, and redirects to the logout page.
 */
using Renvivik.Common;
using Renvivik.Extensions;
using Renvivik.Manager;
using Renvivik.Model;
using Renvivik.Model.SAML;
using log4net;
using System;
using System.Web;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Reflection;

namespace Renvivik.CalnoNor.Manager
{
    public class SAMLAuthenticationObject
    {
        private readonly ILog l4net = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private string ssoTargetUrl        = string.Empty;
        private string claimAttributeValue = string.Empty;
        private int    userID              = 0;

        private string username    = string.Empty;
        private string returnUrl   = string.Empty;
        private string relayState  = string.Empty;
        private string tenantCode  = string.Empty;
        private bool   validUserIDFlag;
        /// <summary>
        /// Having the session index is required for the sign out
        /// </summary>
        public string sessionIndex
        {
            // The session model value takes priority, and the assertion's AuthnStatement is read
            // only when the session has none; that path needs responseObj, which
            // ValidateSAMLReponse creates.
            get
            {
                if (!SynComPortSessionManager.Model.SAML_SessionIndex.IIsNullOrEmpty())
                {
                    return SynComPortSessionManager.Model.SAML_SessionIndex;
                }
                else
                {
                    return responseObj.GetAttributeValue("/samlp:Response/saml:Assertion/saml:AuthnStatement", "SessionIndex").IToString();
                }

            }
            set { SynComPortSessionManager.Model.SAML_SessionIndex = value; }
        }

        public AuthenticationRequest AuthReq;
        private int _authMode;

        private string _SAMLResponse = string.Empty;
        private string certValidationMessage = string.Empty;
        #region Properties
        /// <summary>
        /// Loaded lazily from the posted form field "SAMLResponse" on first read and then kept for
        /// the lifetime of this object.
        /// </summary>
        private string SAMLResponse
        {
            get
            {
                if (_SAMLResponse.IIsNullOrEmpty())
                {
                    _SAMLResponse = HttpContext.Current.Request.Form["SAMLResponse"];
                }

                return _SAMLResponse;
            }
        }

        public bool SAMLResponseExistsFlag
        {
            get
            {
                // Reads the backing field rather than the SAMLResponse property, so this stays
                // false until something has read SAMLResponse and loaded it from the form.
                return !_SAMLResponse.IIsNullOrEmpty();
            }
        }

        public string ReturnUrl
        {
            get
            {
                return returnUrl;
            }
        }

        public string StartPage
        {
            get
            {
                // Empty unless SetUp or Authenticate has accepted a landing page that passed
                // IsLocalUrl.
                return PortallandingPage;
            }
        }

        public string SAMLLoginURL
        {
            get
            {
                return AuthReq.GetSAMLLoginURL();
            }
        }

        public string IdpSSOLogoutUrl
        {
            get
            {
                return accountSettings.IdpSSOLogoutUrl;
            }
        }

        public string ClaimAttributeValue
        {
            get
            {
                return claimAttributeValue;
            }
        }

        private string PortallandingPage = string.Empty;

        public bool RedirectToSSOLogin
        {
            get
            {
                // True only when no SAML response was posted and a login URL can be built, meaning
                // the browser still needs to go to the identity provider; reading SAMLResponse
                // here also loads it from the form.
                if (SAMLResponse.IIsNullOrEmpty() && !SAMLLoginURL.IIsNullOrEmpty())
                {
                    return true;
                }
                return false;
            }
        }

        public int PortalUserID
        {
            get
            {
                return userID;
            }
        }

        #endregion Properties

        private Response responseObj;
        private AccountSettings accountSettings;

        private DataTable dtSchoolLogins;

        /// <summary>
        /// The order matters: accountSettings must exist before AuthReq is built from it, and SetUp
        /// runs last because it writes AuthReq.RelayState.
        /// </summary>
        public SAMLAuthenticationObject(int authMode, string authContext = "Password")
        {
            this._authMode = authMode;
            this.log($"SAML Mode: {_authMode}");
            multiTenantFlag = SynComPortSessionManager.Model.PortalConfigSettingsRecord.MultiTenantApplicationFlag;

            this.log("SAML Authentication Object created.");

            accountSettings = GetSAMLAccountSettings();
            AuthReq = GetSAMLAuthenticationRequest(accountSettings);

            // Only "Password" and "Windows" are mapped, and any other authContext makes the
            // dictionary indexer throw KeyNotFoundException.
            Dictionary<string, string> authContextsByID = new Dictionary<string, string>() { { "Password", "urn:oasis:names:tc:SAML:2.0:ac:classes:Password" }, { "Windows", "urn:federation:authentication:windows" } };
            AuthReq.AuthContext = authContextsByID[authContext];

            this.log("QueryString: " + PageManager.GetQueryString());
            this.log($"Multi Tenant Flag : {this.multiTenantFlag.IToString("false")}");
            this.log($"accountSettings.CertificatePath : {accountSettings.CertificatePath}");
            this.log($"accountSettings.SAMLClaimAttribute : {accountSettings.SAMLClaimAttribute}");
            this.log($"accountSettings.SAMLClaimAttributeString : {accountSettings.SAMLClaimAttributeString}");
            this.log($"accountSettings.SamlRequestFormat : {accountSettings.SamlRequestFormat}");
            this.log($"accountSettings.IdpSSOLoginUrl : {accountSettings.IdpSSOLoginUrl}");
            this.log($"accountSettings.IdpSSOLogoutUrl : {accountSettings.IdpSSOLogoutUrl}");
            this.log("accountSettings.SAMLComparisonMode : " + accountSettings.SAMLComparisonMode);

            SetUp();

        }

        private void SetUp()
        {
            // Set return URL
            if (!PageManager.GetQueryStringValue("ReturnUrl").IIsNullOrEmpty())
            {
                returnUrl = PageManager.GetQueryStringValue("ReturnUrl");
                this.log($"Return URL found ({returnUrl})");
            }

            // The combined Request collection is checked first and the query string second; either
            // value is URL-decoded before use.
            if (!HttpContext.Current.Request["RelayState"].IIsNullOrEmpty())
            {
                relayState = HttpUtility.UrlDecode(HttpContext.Current.Request["RelayState"]);
                this.log($"Request[\"RelayState\"] : {HttpContext.Current.Request["RelayState"]}");
            }
            else if (!HttpContext.Current.Request.QueryString["RelayState"].IIsNullOrEmpty())
            {
                relayState = HttpUtility.UrlDecode(HttpContext.Current.Request.QueryString["RelayState"]);
                this.log($"QueryString[\"RelayState\"] = {HttpContext.Current.Request.QueryString["RelayState"]}");
            }

            if (!string.IsNullOrEmpty(relayState) )
            {
                bool clearReturnURL = false;
                // Only a relay state that names a page other than login.aspx is split into a
                // landing page and a query part.
                if (relayState.ToLower().Contains(".aspx") && !relayState.ToLower().Contains("login.aspx") ) 
                {
                    clearReturnURL    = true;
                    // Adding 5 keeps ".aspx" itself, so "Home.aspx?tc=ABC" gives the landing page
                    // "Home.aspx".
                    string relayLandingPage = relayState.Substring(0, relayState.IndexOf(".aspx", StringComparison.OrdinalIgnoreCase) + 5);
                    if (IsLocalUrl(relayLandingPage))
                    {
                        PortallandingPage = relayLandingPage;
                        this.log($"Landing Page Updated to: {PortallandingPage}");
                    }
                    else
                    {
                        this.log($"Landing Page not updated, RelayState page is not local: {relayLandingPage}", RenvivikCommon.Log4NetTypeEnum.WARN);
                    }

                    // Keeps the text after the first "?", so "Home.aspx?tc=ABC" becomes "tc=ABC".
                    // When there is no "?", IndexOf returns -1, the substring starts at 0, and the
                    // whole string is kept.
                    relayState = relayState.Substring(relayState.IndexOf("?") + 1, (relayState.Length) - relayState.IndexOf("?") - 1);
                    this.log($"RelayState contained \".aspx\" and clearReturnURL was set to true.");                    

                }

                // When a relay state is present but names no page, the return URL is dropped; the
                // flag name means the opposite of what happens.
                if (!clearReturnURL)
                {
                    this.returnUrl = string.Empty;
                    
                    this.log($"returnUrl was cleared");
                }

            }
            // Keeps only what follows the last "/", then drops a leading "?". For example,
            // "/portal/?tc=ABC" becomes "?tc=ABC" and then "tc=ABC".
            string returnUrlTrimmed = this.ReturnUrl.Contains("/") ? this.ReturnUrl.Substring(this.ReturnUrl.LastIndexOf("/") + 1) : this.ReturnUrl;
            returnUrlTrimmed = returnUrlTrimmed.StartsWith("?") ? returnUrlTrimmed.Substring(returnUrlTrimmed.IndexOf("?")+1) : returnUrlTrimmed;
            this.log($"RelayState set to {returnUrlTrimmed}");

            // With no return URL, a "tc" query value is carried instead, so the tenant code comes
            // back in RelayState for SetMultTenantAttributes.
            if (returnUrlTrimmed.IIsNullOrEmpty() && !PageManager.GetQueryStringValue("tc").IIsNullOrEmpty())
            {
                returnUrlTrimmed = $"tc={PageManager.GetQueryStringValue("tc")}";
            }

            AuthReq.RelayState = returnUrlTrimmed;

            ssoTargetUrl = AuthReq.GetSAMLLoginURL();
            this.log($"ssoTargetUrl set to {ssoTargetUrl}");
             
        }

        /// <summary>
        /// Returns false unless LoginUser found exactly one user with a positive ID; relayState
        /// here is the value SetUp already cut down to its query part.
        /// </summary>
        public bool Authenticate()
        {

            NameValueCollection relaystateValues = HttpUtility.ParseQueryString(relayState);
            this.log($"RelayStateValues: {relaystateValues}");
            // detect SSO Login Response
            if (ValidateSAMLReponse())
            {
                if (multiTenantFlag)
                {
                    // Handle multi tenanted updates
                    SetMultTenantAttributes(relaystateValues);
                }

                if (SetUserLoginData())
                {
                    LoginUser();
                }
                else
                {
                    this.HandleAuthException(4, new Exception("ClaimAttribute was not found in SAML response"));
                }

                // Handle Landing page logic
                if (!relaystateValues["landingpage"].IIsNullOrEmpty())
                {
                    string relayLandingPage = relaystateValues["landingpage"].IToString();
                    if (IsLocalUrl(relayLandingPage))
                    {
                        PortallandingPage = relayLandingPage;
                        this.log($"(relaystate landingpage parameter) Landing Page Updated: {PortallandingPage}");
                    }
                    else
                    {
                        this.log($"(relaystate landingpage parameter) Landing Page not updated, page is not local: {relayLandingPage}", RenvivikCommon.Log4NetTypeEnum.WARN);
                    }
                }

            }
            
            return validUserIDFlag;

        }

        /// <summary>
        /// Rejects empty input and anything starting with "//", "/\" or "\", which browsers can
        /// resolve to another host. Absolute URLs pass only with an http or https scheme and the
        /// current request's host, so an absolute URL on another host returns false. Relative paths
        /// such as "Home.aspx" return true.
        /// </summary>
        private static bool IsLocalUrl(string url)
        {
            if (url.IIsNullOrEmpty())
            {
                return false;
            }
            string trimmed = url.Trim();
            if (trimmed.StartsWith("//") || trimmed.StartsWith("/\\") || trimmed.StartsWith("\\"))
            {
                return false;
            }
            Uri absolute;
            if (Uri.TryCreate(trimmed, UriKind.Absolute, out absolute))
            {
                Uri current = HttpContext.Current.Request.Url;
                return (absolute.Scheme == Uri.UriSchemeHttp || absolute.Scheme == Uri.UriSchemeHttps)
                    && string.Equals(absolute.Host, current.Host, StringComparison.OrdinalIgnoreCase);
            }
            return true;
        }

        /// <summary>
        /// Despite its name, certError ends true only when a signature check succeeds, and that
        /// value is returned as the validation result.
        /// </summary>
        private bool ValidateSAMLReponse()
        {
            this.log("Validating SAML Response.");
            bool certError = false;

            if (SAMLResponse.IIsNullOrEmpty())
            {
                this.HandleAuthException(1, new Exception("No SAML response found."));
            }
            else
            {
                this.log($"SAML Response found {SAMLResponse}");
            }

            try
            {
                this.log("Creating response object");
                this.responseObj = new Response(accountSettings);
                this.log("Loading SAMLResponse");
                // A response that is not valid base64, or that fails to load, lands in the catch
                // below and is reported with code 2.
                this.responseObj.LoadXmlFromBase64(SAMLResponse);
                var encoding = new System.Text.ASCIIEncoding();
                this.log("Decoded SAML response" + encoding.GetString(Convert.FromBase64String(SAMLResponse)));
            }
            catch (Exception ex)
            {
                // A missing certificate file is reported with a fixed message rather than the raw
                // exception text.
                if (ex.Message.ToLower().Contains("the system cannot find the path specified"))
                {
                    this.HandleAuthException(2, new Exception("Certificate Error,The system cannot find the path specified"));
                }
                else
                {
                    this.HandleAuthException(2, ex); // can't really go any further from here
                }

            }

            // Validate
            if (this._authMode == Common.SynComPort.PortalGlobal.LoginModeSAMLBasedSSO14)
            {
                if (responseObj.ValidateSignatureWithCertificate(ref certValidationMessage))
                {
                    certError = true;
                    this.log("SAML/Mode 14 response SUCCESSFULLY validated with SP certificate.");
                }
            }
            else
            {
                if (ConfigManager.GetAuthenticationMode() == Common.SynComPort.PortalGlobal.LoginModeSAMLBasedSSOAAD15 && responseObj.ValidateSignature(ref certValidationMessage))
                {
                    certError = true;
                    this.log($"SAMLAAD/Mode 15 response SUCCESSFULLY validated with SP certificate.");
                }
            }


            if (!certError)
            {
                this.log("Certificate validation FAILED.", RenvivikCommon.Log4NetTypeEnum.ERROR);
                if (!this.certValidationMessage.IIsNullOrEmpty())
                {
                    this.log("Cert failed message: " + certValidationMessage + " ", RenvivikCommon.Log4NetTypeEnum.ERROR);
                }
            }

            if (!certError)
            {
                this.log($"Validation of signature failed. Mode:  {SynComPortSessionManager.Model.PortalConfigSettingsRecord.AuthenticationMode} ", RenvivikCommon.Log4NetTypeEnum.ERROR);
            }
            return certError;
        }
        private bool multiTenantFlag;
        /// <summary>
        /// The "tc" claim in the response takes priority over the RelayState "tc". If neither is
        /// present, the request fails with code 3.
        /// </summary>
        private void SetMultTenantAttributes(NameValueCollection queryStringValues)
        {           
            // The claim is read first, so a "tc" value in the relay state is used only when the
            // response carries none.
            tenantCode = responseObj.GetClaimAttributeValue("tc");

            if (tenantCode.IIsNullOrEmpty() && queryStringValues.HasKeys() && !queryStringValues["tc"].IIsNullOrEmpty())
            {
                tenantCode = queryStringValues["tc"].IToString();
                log($"(relaystate tc parameter) Tenant Code updated: {tenantCode}");
            }

            if (tenantCode.IIsNullOrEmpty())
            {
                this.HandleAuthException(3, new Exception("No Tenant code was passed."));
            }

            SetSessionModelValues();
        }

        private void SetSessionModelValues()
        {
            // Set All Session manager values.
            this.log($"Updating Session model values by logging out of schools only login into current tenant.");
            // The school login table is fetched once per object and reused on later calls.
            if (dtSchoolLogins == null)
            {
                dtSchoolLogins = LoginManager.GetSchoolLogins(tenantCode);
            }
            if (dtSchoolLogins.Rows.Count > 0)
            {
                // update session model
                LoginManager.PortalSetMTSessionModelValuesForThisTenantRecord(dtSchoolLogins.Rows[0], tenantCode);
                log("Session manager values updated.");
            }
            else
            {
                this.HandleAuthException(3, new Exception("School code could not be found."));
            }
        }

        private bool SetUserLoginData()
        {
            this.log("Getting User Login Data from Claim Attribute");
            string errorMessage = string.Empty;

            // The configured claim setting decides whether the NameID or a named attribute
            // identifies the user.
            if (this.accountSettings.SAMLClaimAttribute == AccountSettings.ClaimAttribute.NameId)
            {
                this.claimAttributeValue = responseObj.GetNameID(ref errorMessage);
            }
            else
            {
                this.claimAttributeValue = responseObj.GetClaimAttributeValue(ref errorMessage);
            }

            // A reported error raises code 4 even when a value was also returned.
            if (!errorMessage.IIsNullOrEmpty())
            {
                this.HandleAuthException(4, new Exception("SAMLClaimAttribute failure" + errorMessage));
            }

            if (!claimAttributeValue.IIsNullOrEmpty())
            {
                return true;
            }
            else
            {
                return false;
            }
            
        }

        private void LoginUser()
        {
            //if config setting values indicate IdamGUID then attempt to load user based on IdamGUID
            if (this.accountSettings.SAMLClaimAttribute == AccountSettings.ClaimAttribute.IdamGUID)
            {
                this.log("Fetch user data using AccountSettings.ClaimAttribute.IdamGUID");
                DataTable dtIdamGUIDloginData = CommunityManager.GetCommunityByIdamGUID(new Guid(this.claimAttributeValue));

                // there should only be one record returned
                if (dtIdamGUIDloginData.Rows.Count == 1)
                {
                    // wallah login
                    this.userID = dtIdamGUIDloginData.Rows[0]["ID"].IToInt();
                    this.username = dtIdamGUIDloginData.Rows[0]["LoginName"].IToString();
                }
                else if (dtIdamGUIDloginData.Rows.Count > 1)
                {
                    this.log("GetCommunityByIdamGUID method returned too many users via CommunityManager.GetCommunityByIdamGUID((new Guid({0}))".IFormat(this.claimAttributeValue), RenvivikCommon.Log4NetTypeEnum.ERROR);
                }
                else
                {
                    this.log("AccountSettings.ClaimAttribute.IdamGUID returned no data via CommunityManager.GetCommunityByIdamGUID({0})".IFormat(this.claimAttributeValue), RenvivikCommon.Log4NetTypeEnum.ERROR);
                }
            }
            else
            {
                DataTable dtUserLoginData = LoginManager.GetUserloginData(claimAttributeValue);
                if (dtUserLoginData.Rows.Count == 1) // there should only be one record returned
                {
                    userID = dtUserLoginData.Rows[0]["ID"].IToInt();
                    username = dtUserLoginData.Rows[0]["ConfigUsersLoginName"].IToString();
                    this.log("Valid user found. UserName: {0}".IFormat(username));
                }
                else if (dtUserLoginData.Rows.Count > 1)
                {
                    this.log("GetUserloginData method returned too many users via LoginManager.GetUserloginData({0})".IFormat(this.claimAttributeValue), RenvivikCommon.Log4NetTypeEnum.ERROR);
                }
                else
                {
                    this.log("GetUserloginData method returned no data via LoginManager.GetUserloginData({0})".IFormat(this.claimAttributeValue), RenvivikCommon.Log4NetTypeEnum.ERROR);
                }
            }

            // Zero or several matching rows leave userID at 0, so both cases end here with code 5.
            if (this.userID > 0)
            {
                this.validUserIDFlag = true;
            }
            else
            {
                this.HandleAuthException(5, new Exception("Authentication failed, could not locate a user to load."));
                this.validUserIDFlag = false;
            }
        }

        /// <summary>
        /// DEBUG, INFO and WARN go to log4net and are passed as format strings. ERROR and FATAL are
        /// not sent to log4net; they are written through ExceptionManager.AddExceptionLog with the
        /// request URL, user ID and user agent.
        /// </summary>
        public void log(string message, RenvivikCommon.Log4NetTypeEnum messageType = RenvivikCommon.Log4NetTypeEnum.DEBUG)
        {
            switch (messageType)
            {
                case RenvivikCommon.Log4NetTypeEnum.DEBUG:
                    l4net.DebugFormat(message);
                    break;
                case RenvivikCommon.Log4NetTypeEnum.INFO:
                    l4net.InfoFormat(message);
                    break;
                case RenvivikCommon.Log4NetTypeEnum.WARN:
                    l4net.WarnFormat(message);
                    break;
                case RenvivikCommon.Log4NetTypeEnum.ERROR:
                    //update PelnoVio database log file
                    ExceptionManager.AddExceptionLog(HttpContext.Current.Request.Url.AbsoluteUri, message, "SAML Model logging object", userID, HttpContext.Current.Request.UserAgent, true, false);
                    break;
                case RenvivikCommon.Log4NetTypeEnum.FATAL:
                    ExceptionManager.AddExceptionLog(HttpContext.Current.Request.Url.AbsoluteUri, message, "SAML Model logging object", userID, HttpContext.Current.Request.UserAgent, true, false);
                    break;
                default:
                    break;
            }
        }

        public AccountSettings GetSAMLAccountSettings()
        {
            PortalConfigSettingsRecord Settings = SynComPortSessionManager.Model.PortalConfigSettingsRecord;
            return new AccountSettings(Settings.SAMLLoginX509CertificatePath,
                                                Settings.SAMLLoginDestination,
                                                Settings.SAMLLogoutDestination,
                                                Settings.SAMLClaimAttributeName,
                                                Settings.SAMLRequestFormat,
                                                Settings.SAMLLogoutX509CertificatePath,
                                                Settings.SAMLLogoutX509CertificatePrivateKeyPasswordDecrypted,
                                                Settings.SAMLIDPUserHomePageUrl,
                                                Settings.SAMLRequestedAuthnContexts,
                                                Settings.SAMLComparisonModeEnum);
        }

        public AuthenticationRequest GetSAMLAuthenticationRequest(AccountSettings accountSettings)
        {
            // This also changes the AccountSettings instance passed in, setting its 24-hour
            // IssueInstant option from a feature toggle that defaults to false.
            accountSettings.IssueInstant24hrFormat = ConfigManager.GetConfigValue("FeatureToggle|SAML|24hrIssueInstant|Enabled", false);
            return new AuthenticationRequest(new AppSettings(SynComPortSessionManager.Model.PortalConfigSettingsRecord.SAMLSPIssuer, "PelnoVio"), accountSettings);
        }

        public void RediectToSSOLogin()
        {
            PageManager.Redirect(SAMLLoginURL, true);
        }

        /// <summary>
        /// Error codes: 1 is no response, 2 is a load or certificate failure, 3 is a tenant or
        /// school problem, 4 is a claim problem, and 5 is no user. The message and the current
        /// returnUrl are cached in session scope under "Authentication"/"fail" keys before the
        /// redirect to logout.aspx.
        /// </summary>
        private void HandleAuthException(int errorCode, Exception ex)
        {
            this.log("SAML Auth Exception:ID {0} Message: {1} ".IFormat(errorCode.IToString(), ex.Message), RenvivikCommon.Log4NetTypeEnum.ERROR);
            // Build new exception / Cache contents
            CacheManager.Insert(CacheManager.GenerateKey("Authentication", "fail"), ex.Message, CacheScope.Session);
            CacheManager.Insert(CacheManager.GenerateKey("Authentication", "fail", "ReturnURL"), returnUrl, CacheScope.Session);

            // We should log all exceptions here
            ExceptionManager.AddExceptionLog(HttpContext.Current.Request.Url.AbsoluteUri, ex.Message, ex.StackTrace.IToString(), userID, HttpContext.Current.Request.UserAgent, false, true);

            PageManager.Redirect("logout.aspx?error=Auth", true);

        }
    }
}
