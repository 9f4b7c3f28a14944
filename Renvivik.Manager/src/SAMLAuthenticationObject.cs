/*
 * Runs a SAML single sign-on login for one web request. The constructor builds account settings
 * from the session's web config, creates an authentication request, then reads the query string
 * and RelayState to find a return URL and tenant code. Callers then either redirect to the
 * identity provider when RedirectToSSOLogin is true, or call Authenticate. Authenticate loads the
 * posted SAMLResponse, checks its signature, extracts a claim value, looks up one matching user
 * and writes the user into SessionManager.Model. Every failure goes through HandleAuthException,
 * which logs, caches the message and return URL in session scope and redirects to logout.aspx.
 */
using System;
using System.Collections.Specialized;
using System.Data;
using System.Reflection;
using System.Web;
using log4net;
using Renvivik.Common;
using Renvivik.Extensions;
using Renvivik.Model.SAML;

namespace Renvivik.Manager
{
  public class SAMLAuthenticationObject
  {
    // authd booleans
    private int mtUserID = 0;
    /// <summary>
    /// Set by LoginUser from the single matching row; it stays 0 until then, so exception logs
    /// written before a lookup carry 0.
    /// </summary>
    private int userID = 0;
    /// <summary>
    /// Value returned by Authenticate; LoginUser sets it true only after a single matching row with
    /// ID above 0 and a non-empty name.
    /// </summary>
    private bool validUserIDFlag = false;

    // sso variables
    private string ssoTargetUrl = string.Empty;
    /// <summary>
    /// Holds either the NameID or the configured claim attribute; in IdamGUID mode it must be in
    /// Guid format.
    /// </summary>
    private string claimAttributeValue = string.Empty;
    private string username = string.Empty;
    private string returnUrl = string.Empty;
    private string relayState = string.Empty;
    /// <summary>
    /// Comes first from the tc query value, and is overwritten by RelayState whenever the parsed
    /// RelayState has any keys.
    /// </summary>
    private string tenantCode = string.Empty;

    /// <summary>
    /// Built in the constructor; SetUp assigns its RelayState before the login URL is generated.
    /// </summary>
    public AuthenticationRequest AuthReq;

    private string SAMLResponse
    {
      get
      {
        // Reads the form field only while the cached value is empty, so later reads reuse the
        // first non-empty value.
        if (_SAMLResponse.IIsNullOrEmpty())
          _SAMLResponse = HttpContext.Current.Request.Form["SAMLResponse"];

        return _SAMLResponse;
      }
    }

    /// <summary>
    /// SetUp sets this only when both the tc and mtuserid query values are present; when it is
    /// true, RedirectToSSOLogin returns false and Authenticate skips loading and validating the
    /// response.
    /// </summary>
    private bool ignoreAuth = false; // keep this false - used for mocking SAML login journey

    private RenvivikCommon.AuthenticationMethodEnum _authMode;

    private Response responseObj;

    private string _SAMLResponse = string.Empty;

    private bool validResponseFlag = false;
    private string certValidationMessage = string.Empty;
    private AccountSettings accountSettings;
    /// <summary>
    /// Reads the backing field, not the SAMLResponse property, so it stays false until something
    /// such as RedirectToSSOLogin or Authenticate has read the form once.
    /// </summary>
    public bool SAMLResponseExsistsFlag => !_SAMLResponse.IIsNullOrEmpty();
    public string ReturnUrl => returnUrl;
    /// <summary>
    /// Calls GetSAMLLoginURL on each read, so the URL reflects AuthReq's current RelayState.
    /// </summary>
    public string SAMLLoginURL => AuthReq.GetSAMLLoginURL();
    public string IdpSSOLogoutUrl => accountSettings.IdpSSOLogoutUrl;
    public string ClaimAttributeValue => claimAttributeValue;

    private readonly ILog l4net;
    private bool multiTenantFlag;

    public bool RedirectToSSOLogin
    {
      get
      {
        if (ignoreAuth) return false;

        // True only when no response was posted and the request yields a non-empty login URL.
        if (SAMLResponse.IIsNullOrEmpty() && !SAMLLoginURL.IIsNullOrEmpty()) return true;

        return false;
      }
    }

    public string sessionIndex
    {
      get
      {
        // A value already stored in the session takes priority; otherwise the SessionIndex
        // attribute is read from the loaded response, which exists only after Authenticate has
        // run.
        if (!SessionManager.Model.SAML_SessionIndex.IIsNullOrEmpty()) return SessionManager.Model.SAML_SessionIndex;
        return responseObj.GetAttributeValue("/samlp:Response/saml:Assertion/saml:AuthnStatement", "SessionIndex").IToString();
      }
      set
      {
        SessionManager.Model.SAML_SessionIndex = value;
      }
    }

    public SAMLAuthenticationObject(RenvivikCommon.AuthenticationMethodEnum authMode)
    {
      l4net = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

      _authMode = authMode;
      
      Log($"SAML Mode: {_authMode}", RenvivikCommon.Log4NetTypeEnum.Debug);

      // The flag is read from the current session model before Reload, and Reload runs only when
      // that flag is set.
      multiTenantFlag = SessionManager.Model.MultiTenantApplicationFlag;

      if (multiTenantFlag)
      {
        SessionManager.Reload();
      }

      // Settings come first because the request is built from them, and
      // GetSAMLAuthenticationRequest also sets their 24-hour issue-instant flag.
      accountSettings = GetSAMLAccountSettings();
      AuthReq = GetSAMLAuthenticationRequest(accountSettings);


      Log("SAML Authentication Object created.", RenvivikCommon.Log4NetTypeEnum.Debug);
      Log($"QueryString: {PageManager.GetQueryString()}", RenvivikCommon.Log4NetTypeEnum.Debug);
      Log($"Multi Tenant Flag : {multiTenantFlag.IToString("false")}", RenvivikCommon.Log4NetTypeEnum.Debug);
      Log($"accountSettings.CertificatePath : {accountSettings.CertificatePath}", RenvivikCommon.Log4NetTypeEnum.Debug);
      Log($"accountSettings.SAMLClaimAttribute : {accountSettings.SAMLClaimAttribute}", RenvivikCommon.Log4NetTypeEnum.Debug);
      Log($"accountSettings.SAMLClaimAttributeString : {accountSettings.SAMLClaimAttributeString}", RenvivikCommon.Log4NetTypeEnum.Debug);
      Log($"accountSettings.SamlRequestFormat : {accountSettings.SamlRequestFormat}", RenvivikCommon.Log4NetTypeEnum.Debug);
      Log($"accountSettings.IdpSSOLoginUrl : {accountSettings.IdpSSOLoginUrl}", RenvivikCommon.Log4NetTypeEnum.Debug);
      Log($"accountSettings.IdpSSOLogoutUrl : {accountSettings.IdpSSOLogoutUrl}", RenvivikCommon.Log4NetTypeEnum.Debug);
      Log($"accountSettings.SAMLComparisonMode : {accountSettings.SAMLComparisonMode}", RenvivikCommon.Log4NetTypeEnum.Debug);
      Log($"accountSettings.SAMLRequestedAuthnContexts : {accountSettings.SAMLRequestedAuthnContexts}", RenvivikCommon.Log4NetTypeEnum.Debug);

      // Runs last because it writes AuthReq.RelayState and needs AuthReq to exist.
      SetUp();
    }

    #region functions
    /// <summary>
    /// Resolves returnUrl, tenantCode, relayState and ignoreAuth from the request, then regenerates
    /// the login URL with the final relay state.
    /// </summary>
    private void SetUp()
    {
      // check for a return URL
      if (!PageManager.GetQueryStringValue("ReturnUrl").IIsNullOrEmpty())
      {
        returnUrl = PageManager.GetQueryStringValue("ReturnUrl");
        Log($"Return URL found ({returnUrl})", RenvivikCommon.Log4NetTypeEnum.Debug);
      }

      // check for tenant ID
      if (!PageManager.GetQueryStringValue("tc").IIsNullOrEmpty())
      {
        tenantCode = PageManager.GetQueryStringValue("tc");
        // Appends the tenant code with the right separator. For example, "/home.aspx?x=1" with tc
        // "abc" gives "/home.aspx?x=1&tc=abc", while an empty returnUrl gives just "tc=abc".
        returnUrl = $"{returnUrl}{(string.IsNullOrEmpty(returnUrl) ? string.Empty : returnUrl.Contains("?") ? "&" : "?")}tc={tenantCode}";
        Log($"(querySting) Tenant Code updated: {tenantCode}", RenvivikCommon.Log4NetTypeEnum.Debug);

        // Checked only inside the tc branch, so mtuserid without tc leaves ignoreAuth false.
        ignoreAuth = !PageManager.GetQueryStringValue("mtuserid").IIsNullOrEmpty();
        mtUserID = PageManager.GetQueryStringValue("mtuserid").IToInt();

        if (ignoreAuth)
          Log($"Ignore Authentication has been enabled via mtuserid = {mtUserID.IToString()}", RenvivikCommon.Log4NetTypeEnum.Debug);
      }

      // RelayState is sometimes sent via Request Form also, IIS cahnges it to txt, convert it back to a string
      if (!HttpContext.Current.Request["RelayState"].IIsNullOrEmpty())
      {
        // The HttpRequest indexer searches the query string, form, cookies and server variables,
        // so the QueryString branch below runs only when this lookup is empty.
        relayState = HttpUtility.UrlDecode(HttpContext.Current.Request["RelayState"]);
        Log($"Request[\"RelayState\"] : {HttpContext.Current.Request["RelayState"].IToString()}", RenvivikCommon.Log4NetTypeEnum.Debug);
      }
      else if (!HttpContext.Current.Request.QueryString["RelayState"].IIsNullOrEmpty())
      {
        relayState = HttpUtility.UrlDecode(HttpContext.Current.Request.QueryString["RelayState"]);
        Log($"QueryString[\"RelayState\"] = {HttpContext.Current.Request.QueryString["RelayState"].IToString()}", RenvivikCommon.Log4NetTypeEnum.Debug);
      }

      if (!string.IsNullOrEmpty(relayState))
      {
        bool clearReturnURL = false;
        returnUrl = relayState;

        string queryString = returnUrl;

        AuthReq.RelayState = returnUrl;

        // Only a RelayState containing ".aspx" is kept as the return URL; any other value is
        // treated purely as query data.
        if (returnUrl.ToLower().Contains(".aspx"))
        {
          clearReturnURL = true;
          // Takes the part after the first "?". For "/p.aspx?tc=abc" this gives "tc=abc"; with no
          // "?", IndexOf returns -1, so Substring(0, Length) keeps the whole string.
          queryString = returnUrl.Substring(returnUrl.IndexOf("?") + 1, returnUrl.Length - returnUrl.IndexOf("?") - 1);
          Log($"RelayState contained \".aspx\" and clearReturnURL was set to true.", RenvivikCommon.Log4NetTypeEnum.Debug);
        }

        // Without ".aspx", the whole RelayState is parsed. For example, "tc=abc" yields tenant
        // "abc", and returnUrl is then cleared below.
        NameValueCollection queryStringValues = HttpUtility.ParseQueryString(queryString);

        Log($"queryStringValues: {queryStringValues.ToString()}", RenvivikCommon.Log4NetTypeEnum.Debug);
        if (queryStringValues.HasKeys())
        {
          // Runs when any key is present, so a RelayState without a tc key still overwrites
          // tenantCode with the converted missing value.
          tenantCode = queryStringValues["tc"].IToString();
          Log($"(RelayState) Tenant Code updated: {tenantCode}", RenvivikCommon.Log4NetTypeEnum.Debug);
        }

        if (!clearReturnURL)
        {
          returnUrl = string.Empty;
          Log($"returnUrl was cleared", RenvivikCommon.Log4NetTypeEnum.Debug);
        }
      }

      // add the returnURL to the object
      AuthReq.RelayState = returnUrl;

      // create a targetURL to SSO redirect to
      ssoTargetUrl = AuthReq.GetSAMLLoginURL();

      Log($"ssoTargetUrl set to {ssoTargetUrl}", RenvivikCommon.Log4NetTypeEnum.Debug);
    }

    /// <summary>
    /// Returns true only when the response loaded, its signature was validated and exactly one user
    /// was found. Under ignoreAuth, validResponseFlag is never set, so it returns false.
    /// </summary>
    public bool Authenticate()
    {
      #region validate inputs
      // This reads the SAMLResponse property, which pulls the form field into the cache.
      if (ignoreAuth == false && SAMLResponse.IIsNullOrEmpty())
        HandleAuthException(1, new Exception("No SAML response found."));
      else if (ignoreAuth)
        Log($"SAML Response found {"SAML response is being mocked."}", RenvivikCommon.Log4NetTypeEnum.Debug);
      else
        Log("SAML Response found", RenvivikCommon.Log4NetTypeEnum.Debug);

      // A multi-tenant session needs a tenant code from either the tc query value or RelayState.
      if (multiTenantFlag && tenantCode.IIsNullOrEmpty())
        HandleAuthException(2, new Exception("No Tenant code was passed."));
      #endregion

      #region getting response
      if (!ignoreAuth)
      {
        try
        {
          Log("Creating response object", RenvivikCommon.Log4NetTypeEnum.Debug);
          responseObj = new Response(accountSettings);

          Log("Loading SAMLResponse", RenvivikCommon.Log4NetTypeEnum.Debug);
          responseObj.LoadXmlFromBase64(SAMLResponse);
        }
        catch (Exception e)
        {
          Log("Unable to create response object, check certificate file.", RenvivikCommon.Log4NetTypeEnum.Debug);
          HandleAuthException(3, e);
        }

        // Validation runs only for a real response, and its result gates the user lookup below.
        GetValidResponseFlag();
      }
      #endregion

      // if the response us good, find the user
      if (validResponseFlag)
        OnValidResponse();

      return validUserIDFlag;
    }

    /// <summary>
    /// Debug, Info and Warn go to log4net; Error and Fatal go only to ExceptionManager with the
    /// current userID and request details.
    /// </summary>
    public void Log(string message, RenvivikCommon.Log4NetTypeEnum messageType = RenvivikCommon.Log4NetTypeEnum.Debug, int errorCode = 0)
    {
      switch (messageType)
      {
        case RenvivikCommon.Log4NetTypeEnum.Debug:
          l4net.Debug(message);
          break;

        case RenvivikCommon.Log4NetTypeEnum.Info:
          l4net.Info(message);
          break;

        case RenvivikCommon.Log4NetTypeEnum.Warn:
          l4net.Warn(message);
          break;

        case RenvivikCommon.Log4NetTypeEnum.Error:
          ExceptionManager.AddExceptionLog(HttpContext.Current.Request.Url.AbsoluteUri, message, $"SAML Model logging object", userID, HttpContext.Current.Request.UserAgent, true);
          break;

        case RenvivikCommon.Log4NetTypeEnum.Fatal:
          ExceptionManager.AddExceptionLog(HttpContext.Current.Request.Url.AbsoluteUri, message, $"SAML Model logging object", userID, HttpContext.Current.Request.UserAgent, true);
          break;

        default:
          break;
      }
    }

    private void GetValidResponseFlag()
    {
      // The mode is taken from the session's config database setting, not from the constructor's
      // authMode. SAML uses certificate validation, SAMLAAD uses ValidateSignature, and any other
      // mode leaves the flag false.
      if (SessionManager.Model.ConfigFileDatabase.AuthenticationMethod == RenvivikCommon.AuthenticationMethodEnum.SAML)
      {
        if (responseObj.ValidateSignatureWithCertificate(ref certValidationMessage))
        {
          validResponseFlag = true;
          Log("SAML response SUCCESSFULLY validated with SP certificate.", RenvivikCommon.Log4NetTypeEnum.Debug);
        }
      }
      else if (SessionManager.Model.ConfigFileDatabase.AuthenticationMethod == RenvivikCommon.AuthenticationMethodEnum.SAMLAAD && responseObj.ValidateSignature(ref certValidationMessage))
      {
        validResponseFlag = true;
        Log("SAMLAAD response SUCCESSFULLY validated with SP certificate.", RenvivikCommon.Log4NetTypeEnum.Debug);
      }

      if (!validResponseFlag)
      {
        Log("Certificate validation FAILED.", RenvivikCommon.Log4NetTypeEnum.Error);
        if (!certValidationMessage.IIsNullOrEmpty())
          Log($"Cert failed message: {certValidationMessage} ", RenvivikCommon.Log4NetTypeEnum.Error);
      }

      // Logged on every failed validation, including when the mode matched neither branch.
      if (!validResponseFlag)
      {
        Log($"Validation of signature failed. Mode:  {SessionManager.Model.ConfigFileDatabase.AuthenticationMethod} ", RenvivikCommon.Log4NetTypeEnum.Error);
      }
    }

    private void OnValidResponse()
    {
      Log("SAML response valid. Attempting to login user with claim attribute.", RenvivikCommon.Log4NetTypeEnum.Debug);
      string claimException = string.Empty;

      if (ignoreAuth)
        return;

      // NameID mode reads the subject NameID; every other mode reads the configured claim
      // attribute. Either call reports problems through claimException instead of throwing.
      if (accountSettings.SAMLClaimAttribute == AccountSettings.ClaimAttribute.NameID)
        claimAttributeValue = responseObj.GetNameID(ref claimException);
      else
        claimAttributeValue = responseObj.GetClaimAttributeValue(ref claimException);

      if (!claimException.IIsNullOrEmpty())
        HandleAuthException(4, new Exception($"SAMLClaimAttribute failure: {claimException}"));

      // Tenant session values are set before LoginUser, which reads the session model afterwards.
      if (multiTenantFlag)
      {
        LoginManager.SetMTSessionModelValues(tenantCode, false);
        Log($"Updated Session model values from xreplschoolLogins.", RenvivikCommon.Log4NetTypeEnum.Debug);
      }

      LoginUser();
    }

    private void LoginUser()
    {
      DataTable userData;

      if (accountSettings.SAMLClaimAttribute == AccountSettings.ClaimAttribute.IdamGUID)
      {
        Log($"Fetch user data using AccountSettings.ClaimAttribute.IdamGUID", RenvivikCommon.Log4NetTypeEnum.Debug);

        // The Guid constructor throws a FormatException when the claim is not in Guid format; this
        // call is not wrapped in a try block.
        userData = LoginManager.GetConfigUser(new Guid(claimAttributeValue));

        if (userData.Rows.Count == 1)
        {
          userID = userData.Rows[0]["ID"].IToInt();
          // The GUID lookup returns the login name in LoginName, while the claim lookup returns it
          // in ConfigUsersLoginName.
          username = userData.Rows[0]["LoginName"].IToString();
        }
        else if (userData.Rows.Count > 1)
        {
          HandleAuthException(5, new Exception($"Multiple community member accounts found when attempting to login with IDAM GUID"));
        }
        else
          HandleAuthException(5, new Exception("Authentication failed, no matching user GUID found in system."));
      }
      else
      {
        Log($"Fetching user data using {claimAttributeValue}", RenvivikCommon.Log4NetTypeEnum.Debug);
        userData = LoginManager.GetUserloginData(claimAttributeValue);

        if (userData.Rows.Count == 1)
        {
          userID = userData.Rows[0]["ID"].IToInt();
          username = userData.Rows[0]["ConfigUsersLoginName"].IToString();
          Log($"Valid user found. UserName: {username}, ID:{userID}", RenvivikCommon.Log4NetTypeEnum.Debug);
        }
        else if (userData.Rows.Count > 1)
        {
          HandleAuthException(5, new Exception($"Multiple community member accounts found when attempting to login with ({claimAttributeValue})"));
        }
        else
          HandleAuthException(5, new Exception("Authentication failed, no matching user found in system."));
      }

      // Both conditions must hold, so a row with ID 0 or an empty name still fails here.
      if (userID > 0 && username != "")
      {
        SessionManager.Model.UserID = userID;
        SessionManager.Model.UserName = username;
        SessionManager.Model.LoginName = username;
        validUserIDFlag = true;

        // The user ID and names are written first because the token and user session values are
        // built from SessionManager.Model.
        LoginManager.SetAPITokenToSession(SessionManager.Model);

        LoginManager.SetBAUUserSessionModelValues(SessionManager.Model.ConfigFileDatabase.AuthenticationMethod);
      }
      else
      {
        HandleAuthException(5, new Exception("Authentication failed, no matching user found in system or you do not have any permission assigned."));
        validUserIDFlag = false;
      }
    }

    public AccountSettings GetSAMLAccountSettings()
    {
      Interface.IConfigFileWeb configFileWeb = SessionManager.Model.ConfigFileWeb;

      // Arguments are passed by position, so they must stay in the order of AccountSettings'
      // constructor parameters.
      return new AccountSettings(configFileWeb.SAMLLoginX509CertificatePath,
                                 configFileWeb.SAMLLoginDestination,
                                 configFileWeb.SAMLLogoutDestination,
                                 configFileWeb.SAMLClaimAttributeName,
                                 configFileWeb.SAMLRequestFormat,
                                 configFileWeb.SAMLLogoutX509CertificatePath,
                                 configFileWeb.SAMLLogoutX509CertificatePrivateKeyPasswordDecrypted,
                                 configFileWeb.SAMLIDPUserHomePageUrl,
                                 configFileWeb.SAMLRequestedAuthnContexts,
                                 configFileWeb.SAMLComparisonModeEnum);
    }

    public AuthenticationRequest GetSAMLAuthenticationRequest(AccountSettings accountSettings)
    {
      string syn_UserNameSession = SessionManager.Model.UserName;

      try
      {
        // havge to temporarilt change the username value to avoid bugs caused by the feature toggle check when webconfig is not loaded
        SessionManager.Model.UserName = "System User";
        // The flag defaults to false when the key has no value.
        accountSettings.IssueInstant24hrFormat = ConfigManager.GetConfigValue("FeatureToggle|SAML|24hrIssueInstant|Enabled", false);
      }
      finally
      {
        SessionManager.Model.UserName = syn_UserNameSession;
      }

      return new AuthenticationRequest(new AppSettings(SessionManager.Model.ConfigFileWeb.SAMLSPIssuer, "PelnoVio"), accountSettings);
    }

    public void RediectToSSOLogin()
    {
      // The login URL is regenerated at call time, so it uses whatever RelayState SetUp left on
      // AuthReq.
      PageManager.Redirect(SAMLLoginURL, true);
    }

    #endregion

    #region exceptions for redirects
    /// <summary>
    /// Logs through both Log and ExceptionManager, and stores the message and current returnUrl
    /// under session-scoped cache keys before redirecting to the logout page.
    /// </summary>
    private void HandleAuthException(int errorCode, Exception ex)
    {
      Log($"SAML Auth Exception:ID {errorCode.IToString()} Message: {ex.Message} ", RenvivikCommon.Log4NetTypeEnum.Error);
      // Two keys, "fail" and "fail" plus "ReturnURL", keep the message and the return URL apart in
      // the session cache.
      CacheManager.Add(CacheManager.GenerateApplicationKey("Authentication", "fail"), ex.Message, CacheScope.Session);
      CacheManager.Add(CacheManager.GenerateApplicationKey("Authentication", "fail", "ReturnURL"), returnUrl, CacheScope.Session);

      ExceptionManager.AddExceptionLog(HttpContext.Current.Request.Url.AbsoluteUri, ex, userID, HttpContext.Current.Request.UserAgent, false);
      PageManager.Redirect("logout.aspx?error=Auth", true);
    }

    #endregion
  }
}
