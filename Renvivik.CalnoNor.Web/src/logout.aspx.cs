/*
 * Ends a portal session and shows a logout message, handling SAML single logout traffic when the
 * login mode is one of the two SAML modes. Page_Load renders the header, stores the login mode in
 * authMode and picks a path. The non-legacy SAML path classifies the request and exchanges logout
 * requests or responses with the identity provider through SamlLogoutManager. The legacy SAML path
 * reads SAMLResponse or SAMLRequest from the form or query string. Other modes simply clear the
 * session's cache entries. Message text builds up in displayMessage and in LiteralUserMessage
 * along the way, and the finally block appends any session exception text before writing
 * displayMessage out. ClearSessionScope is shared by every path that logs the user out locally.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Renvivik.Common;
using static Renvivik.Common.SynComPort.PortalGlobal;
using Renvivik.Extensions;
using Renvivik.Manager.Saml;
using Renvivik.Model;
using Renvivik.Model.SAML;
using Renvivik.CalnoNor.Manager;
using Renvivik.CalnoNor.Web.userControls;
using Renvivik.Utilities;

namespace Renvivik.CalnoNor.Web
{
    #region Class: logout

    /// <summary>
    /// logout
    /// </summary>
    public partial class logout : System.Web.UI.Page
    {
        /// <summary>
        /// Used only for Debug traces of cached fail messages, return URLs and the legacy postback
        /// URL.
        /// </summary>
        private static readonly log4net.ILog _logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        #region Event Handlers

        protected void Page_Load(object sender, EventArgs e)
        {
            // Built up across all branches. It is written out in the finally block, so text
            // gathered before an exception still reaches the page.
            string displayMessage = "";
            // Rendered before the try block so the header is in place even if the logout
            // processing below throws.
            RenderHeader(ref HeaderDiv);
            try
            {
                authMode = ConfigManager.GetAuthenticationMode();
                PageManager.InsertDefaultCSS(Page.Header);
                string displayMessageID = "";

                // A multi-tenant session with no tenant code and no logged-in user (ID 0) is
                // treated as timed out, except under SAML. The non-SAML branch below still clears
                // the session afterwards.
                if (SynComPortSessionManager.Model.PortalConfigSettingsRecord.MultiTenantApplicationFlag
                    && SynComPortSessionManager.Model.TenantCode.IIsNullOrEmpty()
                    && SynComPortSessionManager.Model.CurrentLoggedInUserID == 0
                    && !authMode.IIsIn(LoginModeSAMLBasedSSO14, LoginModeSAMLBasedSSOAAD15))
                {
                    const string sessionTimeout =
                        "Your session has timed out. Please log in again using the specific Tenant Code URL";
                    displayMessage = sessionTimeout;
                }

                // Both SAML modes take the same path. UseSAMLLegacyFlag chooses between the
                // SamlLogoutManager flow and the older hand-parsed flow.
                if (authMode.IIsIn(LoginModeSAMLBasedSSO14, LoginModeSAMLBasedSSOAAD15))
                {
                    var currentSession = SynComPortSessionManager.Model;

                    if(!SynComPortSessionManager.Model.PortalConfigSettingsRecord.UseSAMLLegacyFlag)
                    {
                        // When no logout certificate path is configured, default values are
                        // written into the session's config record. This must happen before
                        // BuildSAMLConfigModel reads that record two lines later.
                        if(currentSession.PortalConfigSettingsRecord.SAMLLogoutX509CertificatePath.IIsNullOrEmpty())
                        {
                            currentSession.PortalConfigSettingsRecord.SAMLLogoutX509CertificatePrivateKeyPassword =
                                "<certificate-private-key-password>";
                            currentSession.PortalConfigSettingsRecord.SAMLLogoutX509CertificatePath =
                                "~/Site/Certificates/RenvivikSAMLSigning.pfx";
                        }

                        var sessionSAMLModel = SamlHelper.BuildSAMLSessionModel(currentSession);
                        var configSAMLModel =
                            SamlHelper.BuildSAMLConfigModel(currentSession.PortalConfigSettingsRecord);

                        // Classifies the incoming request by binding and message type. The switch
                        // below acts on that classification alone.
                        var requestType = SamlSPManager.UnbindRequest(Request.IToISynHttpRequest());

                        switch (requestType)
                        {
                            // This is the identity provider's answer to a logout this portal
                            // started. HandleLogoutResponse turns its status into the page
                            // message.
                            case SAMLUnboundRequestType.LogoutResponse_Post:
                                displayMessage = HandleLogoutResponse(new SamlLogoutManager(currentSession.PortalConfigSettingsRecord, currentSession).ResponseFromIDP(Request.IToISynHttpRequest(), RenvivikCommon.SamlBinding.Post, currentSession.PortalConfigSettingsRecord));
                                break;
                            case SAMLUnboundRequestType.LogoutResponse_Redirect:
                                displayMessage = HandleLogoutResponse(new SamlLogoutManager(currentSession.PortalConfigSettingsRecord, currentSession).ResponseFromIDP(Request.IToISynHttpRequest(), RenvivikCommon.SamlBinding.HttpRedirect, currentSession.PortalConfigSettingsRecord));
                                break;
                            case SAMLUnboundRequestType.Artifact:
                                // The exception is caught below and shown as a System Message.
                                throw new Exception("Error SAML204: SAML request via Artifact Binding not supported.");
                            // For a logout that the identity provider started, the session is
                            // cleared only if the request's status is Success. The reply is sent
                            // to the provider whatever HandleLogoutRequest returns.
                            case SAMLUnboundRequestType.LogoutRequest_Post:
                                var logoutRequest1 = new SamlLogoutManager(currentSession.PortalConfigSettingsRecord, currentSession).RequestFromIDP(Request.IToISynHttpRequest(), RenvivikCommon.SamlBinding.Post);
                                HandleLogoutRequest(logoutRequest1);
                                new SamlLogoutManager(configSAMLModel, sessionSAMLModel).ResponseToIDP(logoutRequest1);
                                break;
                            case SAMLUnboundRequestType.LogoutRequest_Redirect:
                                var logoutRequest = new SamlLogoutManager(currentSession.PortalConfigSettingsRecord, currentSession).RequestFromIDP(Request.IToISynHttpRequest(), RenvivikCommon.SamlBinding.HttpRedirect);
                                HandleLogoutRequest(logoutRequest);
                                new SamlLogoutManager(configSAMLModel, sessionSAMLModel).ResponseToIDP(logoutRequest);
                                break;
                            // For a user-started logout, the local session cache is cleared first,
                            // and then a logout request is sent to the identity provider.
                            case SAMLUnboundRequestType.NoRequest:
                                ClearSessionScope();
                                new SamlLogoutManager(configSAMLModel, sessionSAMLModel).RequestToIDP();
                                break;
                        }
                    }
                    else
                    {
                        // Read here but used only in the Debug log on the branch with no SAML
                        // message.
                        string postBackURL = SynComPortSessionManager.Model.PortalConfigSettingsRecord.SAMLLogoutDestination;
                        if (ConfigManager.IsMultiTenantPreSchoolLogin &&
                            SynComPortSessionManager.Model.TenantCode.IIsNullOrEmpty())
                        {
                            displayMessage = "<h1>You have been logged out</h1>" +
                                             "<p>Your session has ended because you have either logged out or your session has timed out. </p>";
                        }
                        else
                        {
                            displayMessage = ConfigManager.GetStandardLogoutScreenHTML();
                        }
                        // The only place displayMessageID is set. Other paths leave it empty, so
                        // the switch near the end adds nothing for them.
                        displayMessageID = CacheManager.Get(CacheManager.GenerateKey("Logout", "Message")).IToString();
                        string cacheKey = CacheManager.GenerateKey("Authentication", "fail");
                        string returnURLKey = CacheManager.GenerateKey("Authentication", "fail", "ReturnURL");
                        // "-" is the marker the checks below treat as no cached value, for both
                        // the fail message and the return URL.
                        string failMessage = CacheManager.Get<string>(cacheKey).IToString("-");
                        string returnURL = CacheManager.Get<string>(returnURLKey).IToString("-");
                        hrefToLoginPage.Visible = false; /// Default Hide 
                        // Example: with a cached fail message "X" and no manuallogout=1, the whole
                        // message becomes "System Message: X". With manuallogout=1, "X" is
                        // appended to the standard text instead. With no fail message, a cached
                        // return URL is appended.
                        if (!failMessage.IIsNullOrEmpty() && failMessage != "-" && PageManager.GetQueryStringValue("manuallogout") != "1")
                        {
                            displayMessage = "<strong class='systemMessages'>System Message: #^fm^# </strong>".Replace("#^fm^#", failMessage);
                        }
                        else if (failMessage != "-")
                        {
                            displayMessage += "Fail Message: #^fm^# <br />".Replace("#^fm^#", failMessage);
                            _logger.Debug("FailMessage : {0}.".IFormat(failMessage));
                        }
                        else if (returnURL != "-")
                        {
                            displayMessage += "Fail Return URL: #^ru^# <br />".Replace("#^ru^#", returnURL);
                            _logger.Debug("ReturnURL : {0}.".IFormat(returnURL));
                        }
                        // These four flags record whether a SAML response or request arrived by
                        // form post or in the query string.
                        bool formPostSAMLResponse = !HttpContext.Current.Request.Form["SAMLResponse"].IToString("").IIsNullOrEmpty();
                        bool getSAMLResponse = !PageManager.GetQueryStringValue("SAMLResponse").IToString("").IIsNullOrEmpty();
                        bool formPostSAMLRequest = !HttpContext.Current.Request.Form["SAMLRequest"].IToString("").IIsNullOrEmpty();
                        bool getSAMLRequest = !PageManager.GetQueryStringValue("SAMLRequest").IToString("").IIsNullOrEmpty();

                        // SAML messages are processed only when no authentication failure is
                        // cached.
                        if (failMessage == "-")
                        {
                            SAMLAuthenticationObject authObj = new SAMLAuthenticationObject(authMode, "Password");
                            // A response that arrives by form post is base64-decoded and its
                            // signature is checked, throwing if it fails. One from the query
                            // string is decoded with AuthenticationRequest.DeSerialize.
                            if (formPostSAMLResponse || getSAMLResponse)
                            {
                                Response response = new Response(authObj.GetSAMLAccountSettings());

                                string responseData;
                                string responseStatus;
                                if (formPostSAMLResponse)
                                {
                                    authObj.log("LogoutResponse From IDP is in Post format.", RenvivikCommon.Log4NetTypeEnum.Debug);
                                    responseData = HttpContext.Current.Request.Form["SAMLResponse"].IToString("");
                                    response.LoadXmlFromBase64(responseData);
                                    string signatureMessage = "";
                                    if (!response.ValidateSignatureWithCertificate(ref signatureMessage))
                                        throw new Exception("Error SAML: Signature of logout response could not be verified.");
                                    // The status comes from the Value attribute of StatusCode. The
                                    // Contains("Success") test further down therefore matches a
                                    // full status URN such as the SAML 2.0 ...:status:Success
                                    // value.
                                    responseStatus =
                                        response.GetAttributeValue(
                                            "/samlp:LogoutResponse/samlp:Status/samlp:StatusCode",
                                            "Value");
                                }
                                else
                                {
                                    authObj.log("LogoutResponse From IDP is in Get format.", RenvivikCommon.Log4NetTypeEnum.Debug);
                                    responseData =
                                        Model.SAML.AuthenticationRequest.DeSerialize(
                                            PageManager.GetQueryStringValue("SAMLResponse").IToString(""));
                                    response.LoadXml(responseData);
                                    responseStatus =
                                        response.GetAttributeValue(
                                            "/samlp:LogoutResponse/samlp:Status/samlp:StatusCode",
                                            "Value");
                                }

                                // The session is cleared only on a success status. Any other
                                // status replaces the message with the HTML-encoded status and a
                                // link to the identity provider's home page.
                                if (!responseData.IIsNullOrEmpty())
                                {
                                    authObj.log("LogoutResponse From IDP: " + responseStatus, RenvivikCommon.Log4NetTypeEnum.Debug);
                                    if (responseStatus.Contains("Success"))
                                    {
                                        ClearSessionScope();
                                    }
                                    else
                                        displayMessage = "SAML Fail Message: {0} <br /> <a href='{1}'>{1}</a>"
                                            .IFormat(HttpUtility.HtmlEncode(responseStatus), authObj.GetSAMLAccountSettings().IDPUserHomePageUrl);
                                }
                            }
                            else if (formPostSAMLRequest || getSAMLRequest)
                            {
                                // Here the identity provider has sent a logout request. The
                                // Response class is reused only to parse its XML.
                                Response response = new Response(authObj.GetSAMLAccountSettings());

                                string postRequest = string.Empty;
                                if (formPostSAMLRequest)
                                {
                                    postRequest = HttpContext.Current.Request.Form["SAMLRequest"].IToString("");
                                    response.LoadXmlFromBase64(postRequest);
                                }
                                else
                                {
                                    postRequest = PageManager.GetQueryStringValue("SAMLRequest").IToString("");
                                    response.LoadXml(Model.SAML.AuthenticationRequest.DeSerialize(postRequest));
                                }

                                // The request's ID is passed to GetSAMLLogoutResponse so that the
                                // reply refers to this request.
                                string responseToID =
                                    response.GetAttributeValue("/*[local-name()='LogoutRequest']", "ID");
                                
                                // ValidateLogoutRequest clears the session when the request
                                // matches it. Redirect with endResponse true stops the page by
                                // aborting the thread; the catch records that abort, and the
                                // finally block filters it out.
                                if (ValidateLogoutRequest(response))
                                {
                                    Response.Redirect(authObj.AuthReq.GetSAMLLogoutResponse(true, responseToID), true);
                                }
                                else
                                {
                                    Response.Redirect(authObj.AuthReq.GetSAMLLogoutResponse(false, responseToID), true);
                                }
                            }
                            else
                            {
                                // With no SAML message present, this legacy path only logs. The
                                // session is not cleared here.
                                _logger.Debug("Posting to {0}".IFormat(postBackURL));
                            }
                        }
                    }
                }
                else
                {
                    // Applies only to single-tenant setups: a 50px header area when the header is
                    // neither shown nor hidden, and a fully hidden area when HideHeaderFlag is
                    // set.
                    if (!SynComPortSessionManager.Model.PortalConfigSettingsRecord.MultiTenantApplicationFlag
                        && (!ConfigManager.GetShowHeaderMode() && !SynComPortSessionManager.Model.HideHeaderFlag))
                    {
                        UpperBody.Style.Add("height", "50px;");
                    }

                    if (!SynComPortSessionManager.Model.PortalConfigSettingsRecord.MultiTenantApplicationFlag
                        && SynComPortSessionManager.Model.HideHeaderFlag)
                    {
                        UpperBody.Style.Add("display", "none");
                    }
                    ClearSessionScope(); // Clear Session Scope
                }

                // The maintenance note is added under every login mode.
                if (SystemManager.InMaintenanceMode())
                {
                    LiteralUserMessage.InnerHtml +=
                        "<p><strong>Note</strong>: The system is currently in maintenance mode and currently unavailable.</p>";
                }

                // IDs are compared in lowercase, and an unknown or empty ID adds no text.
                switch (displayMessageID.ToLower())
                {
                    case "auth":
                        LiteralUserMessage.InnerHtml +=
                            "<p>You have been logged out due to an Authentication Error. Please try logging in again.</p>";
                        break;
                    case "maintenancelogin":
                        LiteralUserMessage.InnerHtml +=
                            "<p>You are not permitted to login due to a system maintenance in progress. Please try logging in again later.</p>";
                        break;
                    case "maintenancelogout":
                        LiteralUserMessage.InnerHtml +=
                            "<p>You have been logged out due to a system maintenance in progress. Please login again later.</p>";
                        break;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are stored on the session model rather than rethrown, so the logout
                // page still renders with the error text.
                SynComPortSessionManager.Model.ExceptionMessage = ex.Message;
            }
            finally
            {
                // A Redirect with endResponse true raises a thread abort carrying this exact
                // message. Excluding it keeps a successful redirect from showing up as an error.
                if (!SynComPortSessionManager.Model.ExceptionMessage.IIsNullOrEmpty() && !SynComPortSessionManager.Model.ExceptionMessage.Equals("Thread was being aborted."))
                {
                    displayMessage +=
                        string.Format(
                            "<strong class='systemMessages'>System Message: {0} </strong>",
                            SynComPortSessionManager.Model.ExceptionMessage);
                }

                if (!displayMessage.IIsNullOrEmpty())
                {
                    // Every accumulated message is wrapped in one paragraph and appended after any
                    // notes already added above.
                    LiteralUserMessage.InnerHtml += string.Format("<p>{0}</p>", displayMessage);
                }
            }
        }

        /// <summary>
        /// This method handles the responses from the Identity Provider (IDP) from a sent logout request. The logout request originates and ends internally, 
        /// the originating and ending is not relevant to this method.
        /// </summary>
        /// <param name="logoutResponse">The response from the IDP being handled.</param>
        /// <returns>True if logout request was successful. False if logout request failed.</returns>
        private bool HandleLogoutRequest(Model.Saml2Response logoutResponse)
        {
            // On a Success status the local session is cleared and true is returned. Any other
            // status is logged as SAML211 with the current user ID, and false is returned.
            if (logoutResponse.StatusValue == SamlStatusCode.Success)
            {
                ClearSessionScope();
                return true;
            }
            ExceptionManager.AddExceptionLog("", new Exception("Renvivik Community Portal Logout.aspx", new Exception("SAML211: IDP triggered logout not successful. Response status was: {0}".IFormat(logoutResponse.StatusValue.ToString()))), SynComPortSessionManager.Model.CurrentLoggedInUserID, "", false);
            return false;
        }
        
        /// <summary>
        /// This method handles the responses from the Identity Provider (IDP) after sending a logout request. The response will be redirected to the login page at the 
        /// end of this method.
        /// </summary>
        /// <param name="logoutResponse">The response from the IDP as a Saml2Response Object being handled.</param>
        private string HandleLogoutResponse(Model.Saml2Response logoutResponse)
        {
            // Returns the HTML shown for the identity provider's logout response. This method
            // never clears the session. On failure it shows a partial-logout message linking to
            // the provider's home page and logs SAML207.
            string response = string.Empty;
            if (logoutResponse.StatusValue == SamlStatusCode.Success)
            {
                 response = ConfigManager.GetStandardLogoutScreenHTML();
            }
            else
            {
                response =
                    "<h1>You have been partially logged out</h1> <p>SAML Logout was not successful from identity provider, go to <a href=\"{0}\">{0}</a> to complete the logout process. Error Code SAML207</p>"
                        .IFormat(SynComPortSessionManager.Model.PortalConfigSettingsRecord.SAMLIDPUserHomePageUrl);
                ExceptionManager.AddExceptionLog("logout.aspx", new Exception("Error SAML207: Logout response not successful. Response status was: {0}"
                        .IFormat(logoutResponse.StatusValue.ToString()), new Exception()), SynComPortSessionManager.Model.CurrentLoggedInUserID, "", false);
            }
            return response;
        }

        // Get value of SessionIndex and validate for SP triggered logout response. 
        // If not the case then it is IDP triggered logout response.
        private bool ValidateLogoutRequest(Response logoutRequest)
        {
            // NameID and SessionIndex are compared with the values stored when the session was
            // created. Issuer is read, but it plays no part in the result.
            string userNameID = logoutRequest.GetAttributeValue("/*[local-name()='LogoutRequest']/*[local-name()='NameID']", "");
            string sessionIndex = logoutRequest.GetAttributeValue("/*[local-name()='LogoutRequest']/*[local-name()='SessionIndex']", "");
            string issuer = logoutRequest.GetAttributeValue("/*[local-name()='LogoutRequest']/*[local-name()='Issuer']", "");
            bool isValid = false;
            
            // If the session holds no stored SAML index or claim value, the request is accepted
            // without clearing anything. Otherwise the index must be absent or equal, and the
            // NameID must equal the claim value. For example, a stored index "s1" with a request
            // index of "s2" gives false.
            if (!SynComPortSessionManager.Model.SAML_SessionIndex.IIsNullOrEmpty()
                && !SynComPortSessionManager.Model.SAML_ClaimAttributeValue.IIsNullOrEmpty())
            {
                if (sessionIndex.IIsNullOrEmpty() || SynComPortSessionManager.Model.SAML_SessionIndex == sessionIndex)
                {
                    if (SynComPortSessionManager.Model.SAML_ClaimAttributeValue == userNameID)
                    {
                        ClearSessionScope(); // Clear Session Scope
                        isValid = true;
                    }
                }
            }
            else
                isValid = true;

                return isValid;
        }

        /// <summary>
        /// Example: with a scope string S and user 42, the keys "S.42" and "S.42.x" are removed,
        /// but "S.420" is not, because a dot must follow the user ID. ToList takes a snapshot of
        /// the matching keys before any removal. SynComPortSessionManager.Reload then runs even
        /// when there is no HttpContext.
        /// </summary>
        private void ClearSessionScope()
        {
            string clearString = CacheScope.Session.GetStringValue().ToLower();
            clearString = clearString + "." + SynComPortSessionManager.Model.CurrentLoggedInUserID.IToString();

            if (HttpContext.Current != null && HttpContext.Current.Cache != null)
            {
                lock (HttpContext.Current.Cache)
                {
                    foreach (
                        var kvp in
                            HttpContext.Current.Cache.Cast
                                <DictionaryEntry>().Select(dict => new { dict, Key = dict.Key.ToString() })
                                .Where(@t => @t.Key == clearString || @t.Key.StartsWith(clearString + "."))
                                .ToList().Select(@t => @t.Key))
                    {
                        HttpContext.Current.Cache.Remove(kvp);
                    }
                }
            }
            SynComPortSessionManager.Reload();
        }

        private void ClearApplicationScope()
        {
            if (HttpContext.Current != null && HttpContext.Current.Cache != null)
            {
                lock (HttpContext.Current.Cache)
                {
                    System.Collections.IDictionaryEnumerator myEnum = HttpContext.Current.Cache.GetEnumerator();
                    while (myEnum.MoveNext())
                    {
                        HttpContext.Current.Cache.Remove(myEnum.Key.ToString());
                    }
                }
            }
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// Handles the PreRender event of the Page control.
        /// </summary>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected override void OnPreRender(EventArgs e)
        {
            // Runs after Page_Load's InsertDefaultCSS, so the override stylesheet is registered
            // after the defaults.
            base.OnPreRender(e);
            PageManager.RegisterOverrideCSS(Page.Header);
        }

        #endregion

        #region Render Page Header

        /// <summary>
        /// A CommunityPortalHeader user form is loaded when UserFromExists finds one. Otherwise the
        /// HTML-file header is built once and cached at application scope under fixed keys, so
        /// every user shares it.
        /// </summary>
        private void RenderHeader(ref HtmlGenericControl HeaderDiv)
        {
            string UserFormRawUrl = "~/site/UserForm/CommunityPortalHeader.ascx";

            if (UserFormsManager.UserFromExists(UserFormRawUrl, ref UserFormRawUrl))
            {
                HeaderDiv.Controls.Add(LoadControl("~/site/UserForm/CommunityPortalHeader.ascx"));
            }
            else
            {
                var com = CacheManager.CacheMethodResult(() => VisualManager.RenderHtmlFileToHeader(), CacheScope.Application, false,
                    new[] { "VisualManager", "RenderHeader", "RenderHtmlFileToHeader" });
                HeaderDiv.Controls.Add(com);
            }

            HeaderDiv.Visible = true;
        }
        #endregion

        /// <summary>
        /// Stays -1 until Page_Load reads the configured login mode, and only Page_Load compares
        /// it.
        /// </summary>
        private int authMode = -1;
    }
    #endregion
}
