/*
 * Logs users in and fills the shared SessionManager.Model with their ID, login name, database and
 * report credentials, and session timeout. The public login overloads, the mobile and web-service
 * entry points and DoWebServiceLogin each settle the authentication mode or user name, then call
 * the seven-argument LogInUser. That method does the real work and reports failure through a ref
 * error string and a false return instead of throwing. Tenant and single-database setters
 * overwrite the session's connection credentials from decrypted database rows during login, before
 * the user ID is read. Per-user defaults are read lazily from a cached ConfigUsers table and
 * reached through GetUserID.
 */
#region Using Directives

using System;
using System.Configuration;
using System.Reflection;
using System.Collections.Generic;
using System.Collections; 
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Diagnostics;
using System.Net.Http;
using System.Net;
using System.Web;
using System.Web.Security;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using System.DirectoryServices.AccountManagement;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

using Renvivik.Model;
using Renvivik.Common;
using Renvivik.Common.PelnoVio;
using Renvivik.Database;
using Renvivik.Extensions;
using Renvivik.Utilities;
using Renvivik.Interface;

using Ext = Renvivik.Extensions;
using QUATAVIOApplication = Renvivik.Common.RenvivikCommon.QUATAVIOApplication;
using Newtonsoft.Json;
using static Renvivik.Model.SecurityModel;

#endregion

namespace Renvivik.Manager
{
    /// <summary>
    /// <para>Business logic to manage login and security.</para>
    /// </summary>
    public class LoginManager
    {
        /// <summary>
        /// Class-level log4net logger. The main LogInUser writes its trace lines here only when the
        /// caller passes no log callback.
        /// </summary>
        private static readonly log4net.ILog _logger = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Pass-through; the message text itself is built by DataAccessManager.
        /// </summary>
        public static string GenerateInitialLoginMessage()
        {
            return DataAccessManager.GenerateInitialLoginMessage();
        }

        /// <summary>
        /// Pass-through to DataAccessManager; a null conn is handed on unchanged.
        /// </summary>
        public static void InsertMessage(string aProgramCode, string aMessage, string aResponse, string traceType, string aSpecialId, ConnectionProperties conn = null)
        {
            DataAccessManager.InsertMessage(aProgramCode, aMessage, aResponse, traceType, aSpecialId, conn);
        }

        /// <summary>
        /// Gets current logged in SessionModel's user ID.  Throws an exception if ID <= 0.
        /// </summary>
        /// <returns>userID</returns>
        public static int GetUserID()
        {
            int userID = SessionManager.Model.UserID;

            // A user ID of zero or less means the session has no logged-in user. The user name
            // "sa" is exempt and gets the raw session ID back even when it is not positive.
            if (userID <= 0 && SessionManager.Model.UserName != "sa")
            {
                bool sessionOpenFlag = true;

                // Under WindowsAD the Windows identity can log in silently. If the database
                // accepts the connection, LogInUser runs with an empty name and the Windows flag.
                // sessionOpenFlag works as a failure flag here: it ends true when the login fails,
                // or when it leaves no positive ID.
                if (SessionManager.Model.ConfigFileDatabase.AuthenticationMethod == RenvivikCommon.AuthenticationMethodEnum.WindowsAD)
                {
                    SessionManager.Model.WindowsAuthenticationFlag = true;
                    if (DataAccessManager.UserCanConnect())
                    {
                        sessionOpenFlag = false;

                        //Log the user in as they are allowed to login
                        string errMessage = "";
                        // userID is refreshed from the session so a successful silent login
                        // returns the newly stored ID.
                        sessionOpenFlag = !LogInUser("", "", true, ref errMessage) || SessionManager.Model.UserID <= 0;
                        userID = SessionManager.Model.UserID;
                    }
                    else
                        sessionOpenFlag = true;

                }
                // Reached for every non-WindowsAD configuration and for failed silent logins. A
                // named user whose SQL connection works is given a message that they lack
                // community membership. Unless the request carries a logout query value, a
                // session-timeout exception is then thrown, so the redirect below is only reached
                // during logout.
                if (sessionOpenFlag)
                {
                    if (!string.IsNullOrEmpty(SessionManager.Model.UserName) && DataAccessManager.UserCanConnect())
                    {
                        SessionManager.Model.ErrorMessage = "This user has a SQL Account but is not a Community member";
                    }

                    if (string.IsNullOrEmpty(PageManager.GetQueryStringValue("logout")))
                        throw new PelnovioSessionTimeOutException();

                    //Go to login to allow registration users to be redirected to register page correctly.
                    PageManager.Redirect("~/login.aspx", true);
                }
            }

            return userID;
        }

        /// <summary>
        /// Authenticate user with either AD or structured login
        /// </summary>
        /// <param name="aUserName"></param>
        /// <param name="aPassword"></param>
        /// <param name="errorMessage"></param>
        /// <returns></returns>
        public static bool AuthenticateUser(string aUserName, string aPassword, ref string errorMessage)
        {
            bool returnFlag = false;

            // A backslash after the first character (index greater than zero) marks a domain-style
            // name. A leading backslash, or none at all, counts as a structured login. For example
            // "SCHOOL\jsmith" is checked against Active Directory first, while "jsmith" goes
            // straight to the database check.
            if (aUserName.IndexOf(@"\") > 0) //treat as AD
            {
                returnFlag = ActiveDirectoryManager.Authenticate(aUserName, aPassword, ref errorMessage);
            }

            // The database check runs for structured logins, and for domain names only after AD
            // accepted them. An AD rejection therefore returns false and keeps AD's error text.
            // The third argument tells the database check whether the name was domain-style.
            if ((aUserName.IndexOf(@"\") <= 0) || // treat as structured login
                        ((aUserName.IndexOf(@"\") > 0) && returnFlag))
            {
                returnFlag = DataAccessManager.UserCanConnect(aUserName, aPassword, aUserName.IndexOf(@"\") > 0);

                //Set the error message from reading the AD error message.
                if (!returnFlag && String.IsNullOrEmpty(errorMessage))  
                    errorMessage = string.Format("Login failed for user '{0}'", aUserName);
            }

            return returnFlag;
        }

        /// <summary>
        /// Logs the user into the Renvivik QUATAVIO application
        /// </summary>
        /// <param name="aUserName"></param>
        /// <param name="aPassword"></param>
        /// <param name="aErrorMsg"></param>
        /// <returns></returns>
        public static bool LogInUser(string aUserName, string aPassword, ref string aErrorMsg, AuthenticationMode Mode = AuthenticationMode.Default)
        {
            // Windows mode is chosen purely from the shape of the name. The same test is passed on
            // as the Windows flag, so for a domain-style name a missing community ID later fails
            // the login instead of continuing.
            return LogInUser(aUserName, aPassword, (aUserName.IndexOf(@"\") > 0), ref aErrorMsg, null, Mode);
        }

        /// <summary>
        /// Logs the user into the Renvivik QUATAVIO application
        /// </summary>
        /// <param name="aUserName"></param>
        /// <param name="aPassword"></param>
        /// <param name="aErrorMsg"></param>
        /// <param name="tenantCode">
        /// school code </param>
        /// <returns></returns>
        public static bool LogInUser(string aUserName, string aPassword, ref string aErrorMsg, Action<string> aLog, AuthenticationMode Mode = AuthenticationMode.Default, string tenantCode = "")
        {

            // A domain-style name, or any configured domain prefix, forces Windows mode whatever
            // Mode the caller gave. The Windows flag passed on stays false, so the main overload
            // does not raise its AD-specific "not a Community member" error here.
            if (aUserName.IndexOf(@"\") > 0)
            {
                Mode = AuthenticationMode.Windows;
            }
            if (!SessionManager.Model.ConfigFileDatabase.DomainNamePrefix.IIsNullOrEmpty(true)) {  
                Mode = AuthenticationMode.Windows;
            }

            return LogInUser(aUserName, aPassword, false, ref aErrorMsg, aLog, Mode, tenantCode);
        }

        /// <summary>
        /// Student login with password credential.
        /// </summary>
        /// <param name="aUserName"></param>
        /// <param name="aPassword"></param>
        /// <param name="aErrorMsg"></param>
        /// <param name="aLog"></param>
        /// <param name="mode"></param>
        /// <returns></returns>
        public static bool LoginUserMobile(string aUserName, string aPassword, ref string aErrorMsg, Action<string> aLog,
           AuthenticationMode mode = AuthenticationMode.Default, string tenantCode = "")
        {
            // Mobile logins take exactly the web-service path with the same arguments.
            return LogInUserWebService(aUserName, aPassword, ref aErrorMsg, aLog, mode, tenantCode);
        }
        public static bool LogInUserWebService(string aUserName, string aPassword, ref string aErrorMsg, Action<string> aLog, AuthenticationMode Mode = AuthenticationMode.Default, string tenantCode = "")
        {
            // Same mode rules as the tenant-code LogInUser overload. In addition, an ADLookup
            // configuration forces Windows mode even when no domain prefix is set.
            if (aUserName.IndexOf(@"\") > 0)
            {
                Mode = AuthenticationMode.Windows;
            }
            if(!SessionManager.Model.ConfigFileDatabase.DomainNamePrefix.IIsNullOrEmpty(true) || SessionManager.Model.ConfigFileDatabase.AuthenticationMethod == RenvivikCommon.AuthenticationMethodEnum.ADLookup)
            {
                Mode = AuthenticationMode.Windows;
            }

            //set correct username for AD login
            if (SessionManager.Model.ConfigFileDatabase.AuthenticationMethod == RenvivikCommon.AuthenticationMethodEnum.AD
                || SessionManager.Model.ConfigFileDatabase.AuthenticationMethod == RenvivikCommon.AuthenticationMethodEnum.ADNoPassword
                || SessionManager.Model.ConfigFileDatabase.AuthenticationMethod == RenvivikCommon.AuthenticationMethodEnum.ADLookup)
            {
                //////check to see if it contain the domain name in the aUserName or not
                if ((!aUserName.Contains(@"\")) && (!string.IsNullOrEmpty(SessionManager.Model.ConfigFileDatabase.DomainNamePrefix)))
                {
                    //complete a userName for a AD authentication
                    string configDomainPrefix = SessionManager.Model.ConfigFileDatabase.DomainNamePrefix;
                    if (!configDomainPrefix.EndsWith(@"\"))
                        configDomainPrefix = configDomainPrefix + @"\";    //if no \, put \ on the end
                    aUserName = string.Format("{0}{1}", configDomainPrefix, aUserName);
                }
            }

            // The Windows flag stays false, so a user without a community ID is not rejected by
            // the AD-specific check in the main overload.
            return LogInUser(aUserName, aPassword, false, ref aErrorMsg, aLog, Mode, tenantCode);
        }

        /// <summary>
        /// Logs the user into the Renvivik QUATAVIO application
        /// </summary>
        /// <param name="aUserName"></param>
        /// <param name="aPassword"></param>
        /// <param name="aErrorMsg"></param>
        /// <returns></returns>
        public static bool LogInUser(string aUserName, string aPassword, bool aWindowsAuthFlag, ref string aErrorMsg)
        {
            // The flag both selects Windows mode and is passed on. A Windows login whose user has
            // no community ID is therefore rejected instead of continuing with a negative ID.
            AuthenticationMode Mode = AuthenticationMode.Default;

            if(aWindowsAuthFlag)
            {
                Mode = AuthenticationMode.Windows;
            }
            return LogInUser(aUserName, aPassword, aWindowsAuthFlag, ref aErrorMsg, null, Mode);
        }
         /// <summary>
        /// Logs the user into the Renvivik QUATAVIO application
        /// </summary>
        /// <param name="aUserName"></param>
        /// <param name="aPassword"></param>
        /// <param name="aWindowsAuthFlag"></param>
        /// <param name="aErrorMsg"></param>
        /// <returns></returns>
        public static bool LogInUser(string aUserName, string aPassword, bool aWindowsAuthFlag, ref string aErrorMsg, Action<string> aLog, AuthenticationMode Mode, string tenantCode = "")
        {
            string errorMessage = "";
            string errMessage = "";

            // Trace lines go to the caller's callback when one is given, otherwise to the class
            // logger at Debug level, never to both.
            Action<string> log = str =>
            {
                if (aLog != null)
                {
                    aLog(str);
                }
                else
                {
                	if (_logger != null)
                		_logger.Debug(str);
                }
            };

            // Every exception raised in the login steps is caught below and becomes aErrorMsg plus
            // a false return. By then the session model may already hold changes from earlier
            // steps, such as the user name, password, Windows flag or switched connection
            // credentials.
            try
            {
                log("LogInUser > username: {0} window auth: {1} Auth method: {2}".IFormat(aUserName, aWindowsAuthFlag, SessionManager.Model.ConfigFileDatabase.AuthenticationMethod));
                
                // Default and Windows modes go through the AD branch. Any other mode, such as AAD,
                // only clears the Windows flag.
                if (Mode == AuthenticationMode.Default || Mode == AuthenticationMode.Windows)
                {
                    // An AD bind is attempted for the ADNoPassword, TenantADLookup, AD and
                    // ADLookup methods, and for the MobileSave application whatever the configured
                    // method.
                    if (SessionManager.Model.ConfigFileDatabase.AuthenticationMethod == RenvivikCommon.AuthenticationMethodEnum.ADNoPassword
                        //allow AD Authentication with structured login (not Windows) for website logins
                        || SessionManager.Model.ConfigFileDatabase.AuthenticationMethod == RenvivikCommon.AuthenticationMethodEnum.TenantADLookup
                        || SessionManager.Model.ConfigFileDatabase.AuthenticationMethod == RenvivikCommon.AuthenticationMethodEnum.AD
                        || SessionManager.Model.ConfigFileDatabase.AuthenticationMethod == RenvivikCommon.AuthenticationMethodEnum.ADLookup
                        || SessionManager.Model.QUATAVIOApp.IIsIn(QUATAVIOApplication.MobileSave))
                    {
                        // The check starts from the authenticated HTTP identity. Under
                        // ADNoPassword, and for MobileSave with methods other than those named
                        // below, it is this identity, not the typed name, that AD checks.
                        string currentUserName = ((HttpContext.Current.User.Identity.Name));
                        log("LogInUser > EnviromentUsername: {0} ".IFormat(currentUserName));
                        
                        if(SessionManager.Model.ConfigFileDatabase.AuthenticationMethod == RenvivikCommon.AuthenticationMethodEnum.AD
                        || SessionManager.Model.ConfigFileDatabase.AuthenticationMethod == RenvivikCommon.AuthenticationMethodEnum.TenantADLookup
                        || SessionManager.Model.ConfigFileDatabase.AuthenticationMethod == RenvivikCommon.AuthenticationMethodEnum.ADLookup)
                        {
                            currentUserName = aUserName; // overrides with what is passed in as where is entered may be different
                            log("LogInUser >  EnviromentUsernameUPDATE: {0} ".IFormat(currentUserName));
                        }

                        // grabs the ad window domain from the username instead of taking from the identity name
                        string domainName = string.Empty; 
                        // The domain is the text before the first backslash, so "SCHOOL\jsmith"
                        // gives "SCHOOL". A bare name leaves the domain empty.
                        if (currentUserName.Contains(@"\"))
                        {
                            domainName = currentUserName.Substring(0, currentUserName.IndexOf(@"\"));
                            log("LogInUser >  domainName (substring value): {0} ".IFormat(domainName));
                        }

                        string adErrMessage = "";
                        // After a first AD failure, one retry is made with the configured domain
                        // prefix. Every bail-out inside this try throws a plain exception, which
                        // the catch turns into a single "AD Authentication failed" message. No
                        // retry happens when no prefix is configured, or when the prefix equals
                        // the domain already tried.
                        if (!ActiveDirectoryManager.Authenticate(currentUserName, aPassword, domainName, ref adErrMessage))
                        {
                            try
                            {
                                // Backslashes are stripped from the configured prefix so it
                                // compares with the bare domain taken from the name. For example
                                // "SCHOOL\" becomes "SCHOOL".
                                string configDomainPrefix = SessionManager.Model.ConfigFileDatabase.DomainNamePrefix.Replace(@"\", "").Trim();
                                if (configDomainPrefix.IIsNullOrEmpty(true))
                                    throw new Exception();
                                if (configDomainPrefix == domainName)
                                    throw new Exception();
                                // A name with a backslash is rebuilt as the prefix, a backslash
                                // and IRightStr's result. A bare name such as "jsmith" simply
                                // becomes "SCHOOL\jsmith".
                                if (currentUserName.Contains(@"\"))
                                {
                                    currentUserName = configDomainPrefix + @"\" + currentUserName.IRightStr(@"\");
                                    log("LogInUser >  currentUserName(Contains(@\\)): {0} ".IFormat(currentUserName));
                                }
                                else
                                {
                                    currentUserName = configDomainPrefix + @"\" + currentUserName;
                                    log("LogInUser >  currentUserName(configDomainPrefix): {0} ".IFormat(currentUserName));
                                }
                                // The rewritten name replaces aUserName, so the database steps and
                                // any later error text use the prefixed name.
                                aUserName = currentUserName;
                                domainName = configDomainPrefix;
                                if (!ActiveDirectoryManager.Authenticate(currentUserName, aPassword, domainName, ref adErrMessage))
                                {
                                    log("LogInUser > fail:00 -> (aUserName):{0} ".IFormat(aUserName));
                                    log("LogInUser > fail:00 -> (domainName):{0} ".IFormat(domainName));
                                    throw new Exception();
                                }
                            }
                            catch 
                            {
                                // Every retry failure, whether from the guards or a second AD
                                // rejection, collapses into one exception carrying the last AD
                                // error text. The outer catch turns it into aErrorMsg.
                                log("LogInUser > fail:01 -> (aUserName):{0} ".IFormat(aUserName));
                                log("LogInUser > fail:01 -> (domainName):{0} ".IFormat(domainName));
                                log("LogInUser >  {0} ".IFormat(string.Format("AD Authentication failed for {0}. {1}", aUserName, adErrMessage)));
                                throw new Exception(string.Format("AD Authentication failed for {0}. {1}", aUserName, adErrMessage));
                            }
                        }
                    }

                    // Set for every Default or Windows mode login that got this far, even when no
                    // AD bind was attempted. ADLookup clears it again, so those sessions get the
                    // standard timeout and the password-expiry checks below.
                    SessionManager.Model.WindowsAuthenticationFlag = true;

                    if (SessionManager.Model.ConfigFileDatabase.AuthenticationMethod == RenvivikCommon.AuthenticationMethodEnum.ADLookup)
                    {
                        SessionManager.Model.WindowsAuthenticationFlag = false;
                    }

                    // WindowsAD always, and SQLAndAD when no name was typed, log in as the
                    // session's Windows user with an empty password.
                    if(SessionManager.Model.ConfigFileDatabase.AuthenticationMethod == RenvivikCommon.AuthenticationMethodEnum.WindowsAD  
                        || (string.IsNullOrEmpty(aUserName) 
                             && (SessionManager.Model.ConfigFileDatabase.AuthenticationMethod == RenvivikCommon.AuthenticationMethodEnum.SQLAndAD)))
                    {
                        aUserName = SessionManager.Model.WindowsUserName;
                        aPassword = "";
                    }
                }
                else
                {
                    SessionManager.Model.WindowsAuthenticationFlag = false;
                }

                // AAD logins and ADLookup skip this step and leave the session's stored user name
                // and password as they were. Every other path stores the credentials, then runs
                // the connection check. Its errorMessage is kept for the "not a Community member"
                // error, and its errMessage for the optional connection-string text in the catch.
                if (Mode != AuthenticationMode.AAD && SessionManager.Model.ConfigFileDatabase.AuthenticationMethod != RenvivikCommon.AuthenticationMethodEnum.ADLookup)
                {
                    SessionManager.Model.UserName = aUserName;
                    SessionManager.Model.UserPassword = aPassword;

                    //Validate the username and password w/ no check on the return.
                    DataAccessManager.UserCanConnect(ref errMessage, ref errorMessage);

                    if (!errorMessage.IIsNullOrEmpty(true))
                    {
                        log("LogInUser > " + errorMessage);
                    }
                }
                // With ADLookup no user name is stored in the session. The AD name settled above
                // becomes the login name, and SetBAUUserSessionModelValues then looks the user up
                // by it.
                if (SessionManager.Model.ConfigFileDatabase.AuthenticationMethod == RenvivikCommon.AuthenticationMethodEnum.ADLookup)
                {
                    SessionManager.Model.LoginName = aUserName;
                }

                // In single-database setups the session's database credentials are switched here,
                // before GetCurrentUserID runs below.
                if (SessionManager.Model.SingleDatabaseFlag)
                {
                    // Multi-tenant website logins need a tc query value naming the tenant. This
                    // excludes ADAndSQL and ADThenSQL, and the MobileSave and WebService apps. The
                    // tenant's credentials are loaded first, and SetBAUUserSessionModelValues then
                    // applies the per-user ones.
                    if (!SessionManager.Model.ConfigFileDatabase.AuthenticationMethod.IIsIn(RenvivikCommon.AuthenticationMethodEnum.ADAndSQL,RenvivikCommon.AuthenticationMethodEnum.ADThenSQL) 
                        && SessionManager.Model.MultiTenantApplicationFlag 
                        && (!SessionManager.Model.QUATAVIOApp.IIsIn(QUATAVIOApplication.MobileSave, QUATAVIOApplication.WebService)
                        
                        ))
                    {
                        //Check that a tenant code was passed
                        if (PageManager.GetQueryStringValue("tc").IIsNullOrEmpty(true))
                        {
                            throw new Exception("No Tenant code was passed.");
                        }

                        SetMTSessionModelValues(PageManager.GetQueryStringValue("tc"), false);
                    }
                    SetBAUUserSessionModelValues(SessionManager.Model.ConfigFileDatabase.AuthenticationMethod);
                }

                // The ID is read from the database. Cached session values for that ID are cleared
                // so nothing from an earlier login of the same user is reused.
                int currentUserID = DataAccessManager.GetCurrentUserID();
                CacheManager.ClearCachedSessionValuesForUser(currentUserID);

                SessionManager.Model.UserID = currentUserID;

                // An ID of -1 or less fails the login only for Windows-flagged or ADLookup logins,
                // where the connection check's error text is preferred over the generic message.
                // Otherwise login goes on with that ID stored.
                if (currentUserID <= -1)
                {
                    if (aWindowsAuthFlag || SessionManager.Model.ConfigFileDatabase.AuthenticationMethod == RenvivikCommon.AuthenticationMethodEnum.ADLookup)
                    {
                        string msg = String.Format("This user {0} has a valid AD login but is not a Community member", SessionManager.Model.UserName);
                        if (errorMessage.Length > 0)
                        {
                            msg = errorMessage;
                        }
                        throw new Exception(msg);
                    }
                }

                // LoginName is overwritten with the name the database returns for the tenant code.
                // The last-login update below and the API token calls use this name.
                SessionManager.Model.LoginName = DataAccessManager.GetCurrentUserName(tenantCode);

                // Windows logins use the Windows timeout setting and skip the password checks;
                // other logins use the standard setting. A configured value of zero or less keeps
                // the session's current timeout. For example a setting of 30 sets 30 minutes,
                // while 0 leaves the timeout unchanged.
                if (SessionManager.Model.WindowsAuthenticationFlag)
                {
                    HttpContext.Current.Session.Timeout = ConfigManager.GetPelnoVioSessionTimeoutMinutesWindowsAuth() > 0 ? ConfigManager.GetPelnoVioSessionTimeoutMinutesWindowsAuth() : HttpContext.Current.Session.Timeout; // session timeout
                }
                else
                {
                    HttpContext.Current.Session.Timeout = ConfigManager.GetPelnoVioSessionTimeoutMinutes() > 0 ? ConfigManager.GetPelnoVioSessionTimeoutMinutes() : HttpContext.Current.Session.Timeout; // session timeout

                    // Password rules apply only when the user has a ConfigUsers row. An expiry
                    // date earlier than now fails the login unless PasswordNeverExpiresFlag is
                    // set: an expiry of yesterday with the flag false throws "Your password
                    // expired on ...". A null expiry date never fails.
                    DataTable configUsersTable = GetConfigUser(currentUserID);
                    if (configUsersTable.Rows.Count > 0)
                    {
                        DateTime? expireDate = null;
                        if (configUsersTable.Rows[0]["PasswordExpiryDate"] != DBNull.Value)
                        {
                            // The expiry date is copied to the session even when the never-expires
                            // flag is set.
                            expireDate = SessionManager.Model.UserPasswordExpiryDate = (DateTime)configUsersTable.Rows[0]["PasswordExpiryDate"];
                        }

                        if (!Convert.ToBoolean(configUsersTable.Rows[0]["PasswordNeverExpiresFlag"])
                            && expireDate.HasValue
                            && expireDate.Value < DateTime.Now)//user password has expired
                        {
                            throw new ApplicationException(string.Format("Your password expired on {0}<br />", expireDate.Value.ToString("dd/MM/yyyy")));
                        }
                        // This method only records the change-next-login flag in the session; it
                        // does not act on it.
                        SessionManager.Model.UserPasswordChangeNextLoginFlag = (bool)configUsersTable.Rows[0]["PasswordChangeNextLoginFlag"];
                    }
                }

                //also updates the config users table
                try
                {
                    DataAccessManager.UpdateConfigUsersLastLogin(SessionManager.Model.LoginName);
                }
                catch (Exception ex)
                {
                    log("LogInUser > UpdateConfigUsersLastLogin > Exception {0} Trace: {1}".IFormat(ex.Message, ex.StackTrace));
                }

            }
            catch (Exception ex)
            {
                log("LogInUser > Exception > {0} Trace: {1}".IFormat(ex.Message, ex.StackTrace));
                
                HttpContext oCurrContext = HttpContext.Current;
                string strErrMsgsDesc = "<br>Offending URL: " + oCurrContext.Request.Url.ToString() + "<br>Source: " + ex.Source + "<br>Message: " + ex.Message + "<br>Stack trace: " + ex.StackTrace;

                aErrorMsg = ex.Message;
                // Authentication-fail exceptions get their own text. For Windows logins it names
                // the session's Windows user. Otherwise it names the typed user, and the exception
                // message is appended only when a password was supplied.
                if (ex is PelnovioAuthenticationFailException)
                {
                    if (aWindowsAuthFlag)
                        aErrorMsg = "<br>Windows Authentication failed for " + SessionManager.Model.WindowsUserName + "<br>" + ex.Message + "<br>";
                    else
                        aErrorMsg = "<br>Invalid Username of " + aUserName + (string.IsNullOrEmpty(aPassword) ? "<br>" : " and password.<br>" + ex.Message + "<br>");
                }

                // Debug settings control extra detail. Stack-trace or detailed-DB flags append the
                // URL, source, message and stack trace. The loaded-modules flag appends every
                // module path and file version. The last setting appends errMessage from the
                // connection check, labelled as the connection string.
                if (SessionManager.Model.ConfigFileDebug.ShowExceptionStackTraceFlag || SessionManager.Model.ConfigFileDebug.ShowDetailedDBErrorsFlag)
                {
                    aErrorMsg = aErrorMsg + "<br>" + strErrMsgsDesc;
                } 

                if (SessionManager.Model.ConfigFileDebug.ShowExceptionLoadedModulesFlag)
                {
                    aErrorMsg = aErrorMsg + Environment.NewLine + "Loaded Modules:-----------------------------";
                    foreach (ProcessModule mods in Process.GetCurrentProcess().Modules)
                    {
                        aErrorMsg = String.Format("{0}{1}{2} {3}", aErrorMsg, Environment.NewLine, mods.FileName, mods.FileVersionInfo.FileVersion);
                    }
                }
                if (ConfigManager.GetShowConnectionStringIfLoginErrorFlag())
                {
                    aErrorMsg = aErrorMsg + "<br/>ConnectionString: " + errMessage + "<br/>";
                }
                // The final text is also stored in the session's ErrorMessage, and login reports
                // false.
                SessionManager.Model.ErrorMessage = aErrorMsg;
                return false;
            }

            // The success event fires only on the success path, before the API token is requested.
            GlobalObservables.LoginSuccess.Trigger(SessionManager.Model, true);   

            // Only sessions whose QUATAVIOApplication is NotSet get an API token. A token failure
            // is logged, but login still returns true.
            try
            {
                if (SessionManager.Model.QUATAVIOApplication == QUATAVIOApplication.NotSet)
                {
                    SetAPITokenToSession(SessionManager.Model);
                }
            }
            catch (Exception ex)
            {
                ExceptionManager.AddExceptionLog("PelnoVio/LoginManager/GetAPIToken", ex, SessionManager.Model.UserID, HttpContext.Current.Request.UserAgent, false);
            }
            return true;
        }

        /// <summary>
        /// Overwrites the session's token and expiry with whatever GetAPIToken returns. After a
        /// failed token call these are the defaults of a new APIToken.
        /// </summary>
        public static void SetAPITokenToSession (SessionModel sessionModel)
        {
            var accessToken = GetAPIToken(sessionModel);
            sessionModel.APIToken = accessToken.AccessToken;
            sessionModel.TokenExpiry = accessToken.Expiry;
        }

        /// <summary>
        /// Builds the core API's Authorize URL for an authorization-code request. As in
        /// GetAPIToken, the user's token key is encrypted with the common key and stored on the
        /// session first. It then travels with the tenant code as JSON in the additional parameter.
        /// The scope is the roles joined by spaces, so ["read","write"] gives "read write".
        /// </summary>
        public static string BuildAuthCodeURL(SessionModel sessionModel, string redirectUri, string client, List<string> roles)
        {
            var key = DataAccessManager.GetCurrentUserTokenKey();
            sessionModel.TokenKey = RenvivikEncryptUtils.EncryptEx(key, RenvivikCommon.CommonEncryptionKey);
            
            var URL = ConfigManager.GetCoreAPIURL() + "Authorize";
            var additional = new { ServerKey = sessionModel.TokenKey, TenantCode = sessionModel.TenantCode };
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add("response_type", "code");
            parameters.Add("grant_type", "authorization_code");
            parameters.Add("client_id", client);
            parameters.Add("scope", string.Join(" ", roles));
            parameters.Add("username", sessionModel.LoginName);
            parameters.Add("redirect_uri", redirectUri);
            parameters.Add("additional", additional.IToJSON());

            return UriX.AddUrlQueryParams(URL, parameters);
        }

        /// <summary>
        /// Requests a password-grant token from the core API's Token endpoint for the session's
        /// LoginName. No password is sent; the encrypted token key goes inside the additional JSON,
        /// and the session's TokenKey is updated as a side effect.
        /// </summary>
        public static APIToken GetAPIToken(SessionModel sessionModel, List<string> roles = null)
        {
            APIToken aPIToken = new APIToken();

            var key = DataAccessManager.GetCurrentUserTokenKey();
            sessionModel.TokenKey = RenvivikEncryptUtils.EncryptEx(key, RenvivikCommon.CommonEncryptionKey);

            string address = ConfigManager.GetCoreAPIURL();
            // This replaces the process-wide ServicePointManager callback for all later HTTPS
            // calls. From then on, certificates are accepted only when there are no SSL policy
            // errors.
            ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback((sender, cert, chain, sslPolicyErrors) => sslPolicyErrors == SslPolicyErrors.None);
            using (HttpClient client = new HttpClient())
            {
                client.BaseAddress = new Uri(address);

                //setup client token request
                var request = new HttpRequestMessage(HttpMethod.Post, "Token");
                var nvc = new List<KeyValuePair<string, string>>();
                nvc.Add(new KeyValuePair<string, string>("grant_type", "password"));
                nvc.Add(new KeyValuePair<string, string>("Username", sessionModel.LoginName));
                // Multi-tenant sessions add the tenant code to the additional JSON. Roles is
                // serialized as null unless the caller passes a list.
                if (sessionModel.MultiTenantApplicationFlag)
                {
                    var additional = new { ServerKey = sessionModel.TokenKey, TenantCode = sessionModel.TenantCode, Roles = roles };
                    nvc.Add(new KeyValuePair<string, string>("additional", additional.IToJSON()));
                }
                else
                {
                    var additional = new { ServerKey = sessionModel.TokenKey, Roles = roles };
                    nvc.Add(new KeyValuePair<string, string>("additional", additional.IToJSON()));
                }
                var req = new FormUrlEncodedContent(nvc);
                request.Content = req;

                // Blocks on the async send and read through .Result. A non-success status returns
                // an empty APIToken rather than throwing.
                var response = client.SendAsync(request).Result;
                if (response.IsSuccessStatusCode)
                {
                    //deserialize response
                    var key2 = JsonConvert.DeserializeObject<Dictionary<string, object>>(response.Content.ReadAsStringAsync().Result);
                    aPIToken.AccessToken = key2["access_token"].IToString("");
                    // expires_in counts seconds from now, so 3600 gives an expiry one hour after
                    // this line runs.
                    aPIToken.Expiry = DateTime.Now.AddSeconds(key2["expires_in"].IToInt());
                    aPIToken.Type = key2["token_type"].IToString("");
                }
            }
            return aPIToken;
        }

        /// <summary>
        /// Gets the Session Impersonated Windows User
        /// Warning - call from within the impersonated section!
        /// </summary>
        /// <returns>Renvivik.Interface.IRenvivikImpersonatedWindowsUser</returns>
        public static IRenvivikImpersonatedWindowsUser GetImpersonatedWindowsUser()
        {
            return DataAccessManager.GetSessionRenvivikImpersonatedWindowsUser();
        }

        /// <summary>
        /// Logs out the current user and discards the session, keeping the config file name.
        /// </summary>
        public static void LogOutUser()
        {
            // GetUserID can throw or redirect before any cleanup happens when the session has no
            // valid user. Result locks held by the user are released and the user's cached values
            // cleared before the session is dropped.
            int userID = GetUserID();
            string errMessage;
            AssessmentManager.SubjectClassesResultLockReleaseAll(userID, out errMessage);
            CacheManager.ClearCachedSessionValuesForUser(userID);

            // The config file name is read before the session is abandoned and set again
            // afterwards. The next request therefore keeps the same configuration file.
            string configFileName = SessionManager.Model.ConfigFileSettings.FileName;

            HttpSessionState sess = HttpContext.Current.Session;

            if (sess != null)
            {
                // The impersonated Windows user is disposed before the session goes, and the
                // session entry under the fixed key is removed.
                IRenvivikImpersonatedWindowsUser windowsUser = DataAccessManager.GetSessionRenvivikImpersonatedWindowsUser();

                if (windowsUser != null)
                    windowsUser.Dispose();

                sess.Remove("9D1D0BEB-CF85-4D4E-B3EB-834E52D09507");
            }

            SessionManager.Abandon();
            ConfigManager.SetConfigFileName(configFileName);

        }

        public static bool GetUserIsStaff()
        {
            int userID = GetUserID();
            // Constituencies are a comma-separated string cached per user in session scope. The
            // user is staff when any item, trimmed and lower-cased, equals "stf". For example "
            // Stf ,par" counts as staff, while an empty string gives false.
            string key = CacheManager.GenerateApplicationKey("LoginManager", "GetUserIsStaff", userID.ToString());

            string constituencies = (string)CacheManager.Get(key, true);
            if (constituencies == null)
            {
                constituencies = DataAccessManager.GetConstituencies(userID);
                CacheManager.Add(key, constituencies, CacheScope.Session);
            }

            if (string.IsNullOrEmpty(constituencies))
                return false;

            foreach (string constituency in constituencies.Split(','))
            {
                if (constituency.Trim().ToLower() == "stf")
                    return true;
            }

            return false;
        }

        public static bool GetUserIsTeacher()
        {
            int userID = GetUserID();
            // The user is a teacher when the count of Staff rows with this ID is above zero,
            // counting only rows whose Category matches a luStaffCategory code with SynergyMeaning
            // TEACHER. The boolean is cached per user in session scope. The ID is an int formatted
            // directly into the SQL.
            string key = CacheManager.GenerateApplicationKey("LoginManager", "GetUserIsTeacher", userID.ToString());

            object isTeacherObj = CacheManager.Get(key, true);
            if (isTeacherObj != null)
                return (bool)isTeacherObj;

            isTeacherObj = Convert.ToInt32(DataAccessManager.RunGeneralQuery(
                String.Format(@"
                    SELECT
                      COUNT (*)
                    FROM
                      dbo.Staff s
                    WHERE s.ID = {0}
                      AND EXISTS(SELECT * FROM dbo.luStaffCategory lsc WHERE lsc.Code = s.Category AND lsc.SynergyMeaning = 'TEACHER')", userID)).Rows[0][0]) > 0;

            CacheManager.Add(key, isTeacherObj, CacheScope.Session);
            return (bool)isTeacherObj;
        }

        /// <summary>
        /// Gets the trusted computer details.
        /// </summary>
        /// <returns>DataTable with ID, At Credential, Duration and Last Entered in it</returns>
        public static DataTable GetTrustedComputerDetails()
        {
            string aMessage = string.Empty;
            return GetTrustedComputerDetails(out aMessage);
        }

        /// <summary>
        /// Gets the trusted computer details.
        /// </summary>
        /// <param name="aMessage">out message</param>
        /// <returns></returns>
        public static DataTable GetTrustedComputerDetails(out string aMessage)
        {
            //
            //Get current Computer
            //
            var clientMachineName = string.Empty;
            // A failure reading the client machine name is logged, and the lookup goes on with an
            // empty name.
            try
            {
                clientMachineName = SessionManager.Model.ClientMachineName;
            }
            catch (Exception ex)
            {
                ExceptionManager.AddExceptionLog("StudyPeriodSignIn.aspx", ex, LoginManager.GetUserID(), HttpContext.Current.Request.UserAgent);
            }

            return DataAccessManager.GetTrustedComputerDetails(clientMachineName, out aMessage);
        }



        #region TOTP

        /// <summary>
        /// Gets the ConfigUsersTOTP for the current user
        /// </summary>
        /// <returns>ConfigUsersTOTP</returns>
        public static ConfigUsersTOTP GetConfigUsersTOTP(IEnumerable<KeyValuePair<string, object>> inputParams = null, IConnectionPropertiesReadOnly conn = null, bool forceReload = false)
        {
            // The cache key is a fixed prefix plus the user ID. The enable and verify setters
            // below remove the same key, so the next read reloads.
            string key = "B0103D8B3F9C4B3FA07E4929FD3CF8C9" + GetUserID().ToString();
            var obj = CacheManager.Get(key, true);
            // Reloads when nothing is cached, when the cached value has another type, or when
            // forceReload is set. The first row, or null, is cached; a null entry is queried again
            // on the next call.
            if (obj == null || !(obj is ConfigUsersTOTP) || forceReload)
            {
                obj = DataAccessManager.Query<ConfigUsersTOTP>("dbo.spgConfigUsersTOTP", conn, inputParams).FirstOrDefault();
                CacheManager.Add(key, obj, CacheScope.Session);
            }
            return obj as ConfigUsersTOTP;
        }
        public static void SetConfigUsersTOTPEnable(Dictionary<string, object> inputParams, IConnectionPropertiesReadOnly conn = null)
        {
                // After the update, the cache entry removed is the one for @ID from the
                // parameters. It falls back to the current user when @ID is missing, null or
                // blank.
                DataAccessManager.RunGeneralNonQuery("dbo.spuConfigUsersEnableTOTP", inputParams, conn);
                object ID = "";
                if (!inputParams.TryGetValue("@ID", out ID) || ID == null || ID.ToString().IIsNullOrEmpty(true))
                {
                    ID = GetUserID().ToString();
                }
                CacheManager.Remove("B0103D8B3F9C4B3FA07E4929FD3CF8C9" + ID);
        }

        public static void SetConfigUsersTOTPVerified(Dictionary<string, object> inputParams, IConnectionPropertiesReadOnly conn = null)
        {               
                // Same as the enable setter, except a null parameter dictionary is also treated as
                // "use the current user" when choosing the cache key.
                DataAccessManager.RunGeneralNonQuery("dbo.spuConfigUsersVerifyTOTP", inputParams, conn);
                object ID = "";
                if (inputParams == null || !inputParams.TryGetValue("@ID", out ID)  || ID == null || ID.ToString().IIsNullOrEmpty(true))
                {
                    ID = GetUserID().ToString();
                }
                CacheManager.Remove("B0103D8B3F9C4B3FA07E4929FD3CF8C9" + ID);  
        }

        #endregion TOTP
        public static bool GetAnyUserPermission(string loginName)
        {
            return DataAccessManager.GetAnyUserPermission(loginName);
        }

        /// <summary>
        /// Get a users start page stored in configuser or default system setting values
        /// </summary>
        /// <returns></returns>
        public static string GetStartPage()
        {

           // The start page is resolved once per session. The order is the session value, then the
           // user's PelnoVioStartPage, then the configured AfterAuthentication start page,
           // defaulting to ~/welcome.aspx. The result is stored in the session.
           if(!SessionManager.Model.StartPage.IIsNullOrEmpty(true))
           {
               return SessionManager.Model.StartPage;
             
           }

           DataTable configUsersTable = GetConfigUser(GetUserID());
           string startPage = string.Empty;
           if (configUsersTable.IGotRows())
           {
               startPage = configUsersTable.Rows[0]["PelnoVioStartPage"].IToString();
           }

           if(startPage.IIsNullOrEmpty(true))
           {
               startPage = ConfigManager.GetConfigValue("PelnoVio|AfterAuthentication|StartPage", "~/welcome.aspx").IToString("~/welcome.aspx");
           }
                   
           SessionManager.Model.StartPage = startPage;
           return startPage;

        }

        public static bool GetDefaultStudentCriteriaActiveFlag()
        {
            // Null in the session means not yet loaded. After one database read the value stays in
            // the session for later calls.
            bool? retVal = SessionManager.Model.DefaultStudentCriteriaActiveFlag;
            if (retVal == null)
            {
                retVal = DataAccessManager.GetDefaultStudentCriteriaActiveFlag(GetUserID()); 
                SessionManager.Model.DefaultStudentCriteriaActiveFlag = retVal;
            }
            return retVal.Value;
        }

        /// <summary>
        /// Compares the SessionModel's User Preferences with the selected token.
        /// </summary>
        /// <returns>If the preferences match, or [Y]</returns>
        public static string GetIsUserPreferencesMatch()
        {
            return DataAccessManager.GetIsUserPreferencesMatch(GetUserID());
        }

        /// <summary>
        /// Updates the configuration users.
        /// </summary>
        /// <param name="aFileYear">The file year.</param>
        /// <param name="aFileSemester">The file semester.</param>
        /// <param name="aFileType">Type of the file.</param>
        /// <param name="aDefaultCampus">The default campus.</param>
        public static void UpdateConfigUsers(int aFileYear, int aFileSemester, string aFileType, string aDefaultCampus, bool aStudentSearchDefaultActiveFlag, string aStartPage)
        {
            // The cached ConfigUsers row is dropped after the write so GetConfigUser rereads it.
            // Session copies such as SelectedFileYear or StartPage are not reset here.
            DataAccessManager.UpdateConfigUsers(GetUserID(), aFileYear, aFileSemester, aFileType, aDefaultCampus, aStudentSearchDefaultActiveFlag, aStartPage );
            ClearConfigUserCacheValue();
        }

        /// <summary>
        /// Changes the password.
        /// </summary>
        /// <param name="aUsername">The username.</param>
        /// <param name="aNewPassword">The new password.</param>
        /// <param name="aRequireChangeAtNextLoginFlat">if set to <c>True</c> then a login force a change password.</param>
        /// <returns></returns>
        public static string ChangePassword(string aUsername, string aNewPassword, bool aRequireChangeAtNextLoginFlat)
        {
            // Changes the password without checking the current one. An empty result counts as
            // success, and only then is the password date updated with the requested
            // change-at-next-login flag.
            string result = DataAccessManager.ChangePassword(aUsername, aNewPassword, false, "");
            if (String.IsNullOrEmpty(result))
            {
                // update last changed
                DataAccessManager.UpdateConfigUsersPasswordDate(aUsername, aRequireChangeAtNextLoginFlat);
            }
            return result;
        }

        public static string ChangePassword(string aUsername, string aNewPassword, string aCurrentPassword)
        {
            // Changes the password after checking the current one. On an empty result the session
            // password is updated, the change-next-login flag is cleared in the database and
            // session, and the cached ConfigUsers row is dropped.
            string result = DataAccessManager.ChangePassword(aUsername, aNewPassword, true, aCurrentPassword);
            if (String.IsNullOrEmpty(result))
            {
                SessionManager.Model.UserPassword = aNewPassword;

                // update last changed
                DataAccessManager.UpdateConfigUsersPasswordDate(aUsername, false);
                SessionManager.Model.UserPasswordChangeNextLoginFlag = false;
                ClearConfigUserCacheValue();
            }
            return result;
        }

        public static void ClearConfigUserCacheValue()
        {
            // Same key shape as GetConfigUser, for the current user only; other users' cached rows
            // stay.
            string key = CacheManager.GenerateApplicationKey("LoginManager", "GetConfigUser", GetUserID().ToString());
            CacheManager.Remove(key);
        }

        /// <summary>
        /// Returns if Current Login is a Renvivik Super User.
        /// </summary>
        /// <returns>True or False</returns>
        public static bool IsSynSuperUser()
        {
            return DataAccessManager.IsSynSuperUser(SessionManager.Model.UserName);
        }

        /// <summary>
        /// Returns if aUserName is a Renvivik Super User.
        /// </summary>
        /// <param name="username">The username.</param>
        /// <returns>True or False</returns>
        public static bool IsSynSuperUser(string username)
        {
            return DataAccessManager.IsSynSuperUser(username);
        }

        /// <summary>
        /// Returns a Datatable of the GetConfigUsers according to the given login name by calling <see cref="DataAccessManager.GetZUser"/>
        /// </summary>
        /// <param name="financeSchema">The finance schema.</param>
        /// <param name="userName">Name of the user.</param>
        /// <returns>a Datatable of the GetConfigUsers according to the given login name by calling <see cref="DataAccessManager.GetZUser"/></returns>
        public static DataTable GetZUser(string financeSchema, string appName, bool multiTenantFlag, string userName = "")
        {
            return DataAccessManager.GetZUser(financeSchema, appName, multiTenantFlag, userName);
        }

        /// <summary>
        /// Gets the GetConfigUsers for all users via cache.
        /// </summary>
        /// <returns></returns>
        public static DataTable GetConfigUsers()
        {
            // The table of all users is cached in application scope and shared by every session.
            // No method here removes this key.
            string key = CacheManager.GenerateApplicationKey("LoginManager", "GetConfigUsers");
            DataTable result = (DataTable)CacheManager.Get(key, true);
            if (result == null)
            {
                result = DataAccessManager.GetConfigUsers();
                CacheManager.Add(key, result, CacheScope.Application);
            }
            return result;
        }

        /// <summary>
        /// Gets the GetConfigUsers for the given ID via cache.
        /// </summary>
        /// <param name="aID">ID</param>
        /// <returns></returns>
        public static DataTable GetConfigUser(int aID)
        {
            // The row set for each ID is cached in application scope, so all sessions share it
            // until ClearConfigUserCacheValue drops the current user's entry. The Guid overload
            // below always reads the database.
            string key = CacheManager.GenerateApplicationKey("LoginManager", "GetConfigUser", aID.ToString());
            DataTable result = (DataTable)CacheManager.Get(key, true);
            if (result == null)
            {
                result = DataAccessManager.GetConfigUsers(aID);
                CacheManager.Add(key, result, CacheScope.Application);
            }
            return result;
        }

        /// <summary>
        /// Gets the GetConfigUsers for the given GUID without cache
        /// </summary>
        /// <param name="idamGUID">GUID</param>
        /// <returns></returns>
        public static DataTable GetConfigUser(Guid idamGUID)
        {
            return DataAccessManager.GetConfigUsers(idamGUID);
        }

        /// <summary>
        /// Gets the GetConfigUsers for the given login name
        /// </summary>
        /// <param name="selectByValue">login name</param>
        /// <returns>datatable</returns>
        public static DataTable GetUserloginData(string selectByValue)
        {
            return DataAccessManager.GetUserloginData(selectByValue);
        }

        /// <summary>
        /// Gets the GetConfigUsers for the given login name via GUID and Unique: ServerName,DatabseName,LoginName
        /// </summary>
        /// <param name="guid">The idam GUID.</param>
        /// <returns></returns>
        public static DataTable GetUserloginData(Guid guid)
        {
            return DataAccessManager.GetUserloginData(guid);
        }

        /// <summary>
        /// Gets the GetConfigUsers for the user who is logged in.
        /// </summary>
        /// <returns></returns>
        public static DataTable GetLoggedInConfigUser()
        {
            return GetConfigUser(GetUserID());
        }
        /// <summary>
        /// Gets the GetConfigUsers ID from the login name.
        /// </summary>
        /// <param name="overrideLoginName">Name of the override login.</param>
        /// <returns></returns>
        public static int GetConfigUserID(string overrideLoginName)
        {
            return DataAccessManager.GetConfigUserID(overrideLoginName); 
        }

        /// <summary>
        /// Gets the first configUsers ID from a community network login name
        /// </summary>
        /// <param name="networkLoginName">community network login name</param>
        public static int GetIDFromCommunityNetworkLoginName(string networkLoginName)
        {
            return DataAccessManager.GetIDFromCommunityNetworkLoginName(networkLoginName);
        }

        /// <summary>
        /// Returns an empty schema name.
        /// </summary>
        /// <param name="conn">Connection properties</param>
        /// <returns>An empty string</returns>
        public static string GetCurrentSchemaNameRename(IConnectionPropertiesReadOnly conn = null)
        {
            return ("");
        }
        public static string GetCurrentSchoolCode()
        {
           return SessionManager.Model.TenantCode;
        }

        /// <summary>
        /// Validates a web service login.  Handles using the Standard Web Service Account where appropriate.  Assumes that the calling code will return any error message to the appropriate location.
        /// </summary>
        /// <param name="aInputParamObj">The input param obj.</param>
        /// <param name="aOutputParamObj">The output param obj.</param>
        /// <returns><c>true</c> if validation was successful</returns>
        public static bool DoWebServiceLogin(RenvivikWebServiceModel.WebServiceInputParam aInputParamObj, ref RenvivikWebServiceModel.WebServiceOutputParam aOutputParamObj)
        {
            //
            // Determine Configuration File (should already be set)
            //
            string configFileNode = RenvivikXMLUtils.GetNodeValue(aInputParamObj.XMLInput, "ConfigFile");
            // An explicit ConfigFile node switches the configuration before any settings are read
            // below.
            if (!string.IsNullOrEmpty(configFileNode))
                ConfigManager.SetConfigFileName(configFileNode);

            try
            {
                // The forwarded-for header wins over the session's client IP. A failure while
                // reading either is written into SourceIPAddress instead of stopping the login.
                string sourceIP = HttpContext.Current.Request.ServerVariables["HTTP_X_FORWARDED_FOR"];
                if (String.IsNullOrEmpty(sourceIP))
                    sourceIP = SessionManager.Model.ClientIPAddress;
                aOutputParamObj.SourceIPAddress = sourceIP;
            }
            catch (Exception ex)
            {
                aOutputParamObj.SourceIPAddress = "ErrorGettingSourceIP: " + ex.Message;
            }

            // Marking the app as WebService exempts this login from the tc query check in
            // LogInUser. WebService is also one of the apps SetBAUUserSessionModelValues accepts.
            SessionManager.Model.QUATAVIOApp = QUATAVIOApplication.WebService;

            //
            // Log into Renvivik
            //
            IConfigFileWebService configFileWebService = SessionManager.Model.ConfigFileWebService; // Needed for Web Service - Username / Password
            // When a TenantCode node is present, the tenant's web-service credentials are loaded.
            // An unknown code throws from SetMTSessionModelValues, and that exception is not
            // caught here.
            if (SessionManager.Model.MultiTenantApplicationFlag)
            {
                //Check that user is valid
                string tenantCode = RenvivikXMLUtils.GetNodeValue(aInputParamObj.XMLInput, "TenantCode");
                if (!string.IsNullOrEmpty(tenantCode))
                    SetMTSessionModelValues(tenantCode, true);
            }

            string errMessage = "";
            // Logs in with the web-service SQL account from the configuration's web-service
            // settings. The Windows flag is true only for WindowsAD configurations, and on failure
            // the error text is passed back to the caller.
            if (LogInUser(configFileWebService.WebServiceSQLUserName,
                    configFileWebService.WebServiceSQLPasswordDecrypted,
                    SessionManager.Model.ConfigFileDatabase.AuthenticationMethod == RenvivikCommon.AuthenticationMethodEnum.WindowsAD,
                    ref errMessage))
            {
                return true;
            }
            else
            {
                aOutputParamObj.ErrorMessage = errMessage;
                return false;
            }
        }

        /// <summary>
        /// Gets the renvivik hand over URL DataTable
        /// It auto detects what parameters are supplied and uses those values, otherwise some are generated
        /// </summary>
        /// <param name="m">The hand over URL model.</param>
        /// <returns></returns>
        public static DataTable GetRenvivikHandOverURL(RenvivikWebServiceModel.RenvivikHandoverURL m)
        {
            //
            // Get a handover URL
            //
            return DataAccessManager.GetRenvivikHandOverURL(m);
        }

        /// <summary>
        /// Gets handover URL DataTable
        /// It auto detects what parameters are supplied and uses those values, otherwise some are generated
        /// </summary>
        /// <param name="xmlDocument">The XML document.</param>
        /// <returns></returns>
        public static DataTable GetRenvivikHandOverURL(System.Xml.XmlDocument xmlDocument)
        {
            return DataAccessManager.GetRenvivikHandOverURL(xmlDocument);
        }

        /// <summary>
        /// Gets a list of all login names for a school
        /// </summary>
        /// <param name="schoolCode"></param>
        /// <returns></returns>
        public static DataTable GetSchoolLogins(string schoolCode)
        {
            return DataAccessManager.GetSchoolLogins(schoolCode);
        }

        #region Methods primarily for Core.ManageDatabase.Utilities

        /// <summary>
        /// Gets the current system file year (not the session value).
        /// </summary>
        /// <returns></returns>
        public static int GetCurrentSystemFileYear()
        {
            // Cached application-wide. A cached or stored value of zero or less counts as missing,
            // so the query runs again until it yields a positive year. The query reads the
            // FileSemesters row marked as system current.
            string key = CacheManager.GenerateApplicationKey("LoginManager", "GetCurrentFileYear");
            int retVal = CacheManager.Get(key, true).IToInt();
            if (retVal <= 0)
            {
                retVal = (DataAccessManager.ReturnSingleField("SELECT FileYear FROM dbo.FileSemesters WHERE SystemCurrentFlag != 0")).IToInt();
                CacheManager.Add(key, retVal, CacheScope.Application);
            }
            return retVal;
        }

        /// <summary>
        /// Gets the current system file semester (not the session value).
        /// </summary>
        /// <returns></returns>
        public static int GetCurrentSystemFileSemester()
        {
            // Same caching rule as the year: a semester of zero or less is re-queried on the next
            // call.
            string key = CacheManager.GenerateApplicationKey("LoginManager", "GetCurrentFileSemester");
            int retVal = CacheManager.Get(key, true).IToInt();
            if (retVal <= 0)
            {
                retVal = (DataAccessManager.ReturnSingleField("SELECT FileSemester FROM dbo.FileSemesters WHERE SystemCurrentFlag != 0")).IToInt();
                CacheManager.Add(key, retVal, CacheScope.Application);
            }
            return retVal;
        }

        /// <summary>
        /// Gets the default file year.
        /// </summary>
        /// <returns></returns>
        public static int GetDefaultFileYear()
        {
            // A positive session value wins. Otherwise the user's ConfigUsers FileYear is used;
            // when no row exists, zero is stored, so the next call looks again.
            if (SessionManager.Model.SelectedFileYear > 0)
                return SessionManager.Model.SelectedFileYear;

            int retVal = 0;

            DataTable dt = GetConfigUser(GetUserID());
            if (dt.IGotRows())
            {
                retVal = dt.Rows[0]["FileYear"].IToInt();
            }
            SessionManager.Model.SelectedFileYear = retVal;
            return retVal;
        }

        /// <summary>
        /// Gets the default file semester.
        /// </summary>
        /// <returns></returns>
        public static int GetDefaultFileSemester()
        {
            // Same rule as the default year, reading the FileSemester column.
            if (SessionManager.Model.SelectedFileSemester > 0)
                return SessionManager.Model.SelectedFileSemester;

            int retVal = 0;
            DataTable dt = GetConfigUser(GetUserID());
            if (dt.IGotRows())
            {
                retVal = dt.Rows[0]["FileSemester"].IToInt();
            }       
            SessionManager.Model.SelectedFileSemester = retVal;
            return retVal;
        }

        /// <summary>
        /// Gets the type of the default file.
        /// </summary>
        /// <returns></returns>
        public static string GetDefaultFileType()
        {
            // A non-empty session value wins. An empty string is stored when no row exists, so the
            // next call reads again.
            if (!SessionManager.Model.SelectedFileType.IIsNullOrEmpty(true))
                return SessionManager.Model.SelectedFileType;

            DataTable dt = GetConfigUser(GetUserID());
            string retVal = string.Empty;
            if (dt.IGotRows())
            {
                retVal = dt.Rows[0]["FileType"].IToString();
            }  
            SessionManager.Model.SelectedFileType = retVal;
            return retVal;
        }

        public static string GetDefaultCampus()
        {
            // Null alone marks the campus as unloaded, so an empty campus read from a row stays in
            // the session. When no ConfigUsers row exists, null is stored and the next call reads
            // again.
            string retVal = SessionManager.Model.DefaultCampus;
            if (retVal == null)
            {
                //will be null if it hasn't been set
                DataTable dt = GetConfigUser(GetUserID());
                if (dt.IGotRows())
                {
                    retVal = dt.Rows[0]["DefaultCampus"].IToString();
                }
                SessionManager.Model.DefaultCampus = retVal;
            }
            return retVal;
        }

        public static bool GetDefaultCampusEnforcedFlag()
        {
            // Not kept in the session: each call reads the cached ConfigUsers row, and returns
            // false when there is none.
            bool retVal = false;
            DataTable dt = GetConfigUser(GetUserID());
            if (dt.IGotRows())
            {
                retVal = dt.Rows[0]["DefaultCampusEnforcedFlag"].IToBool();
            }
            return retVal;
        }

        /// <summary>
        ///  Retrieve session variables from ConfigUsers and ZDatabases (for the logged in user)
        /// </summary>
        /// <param name="mode">authentication mode</param>
        public static bool SetBAUUserSessionModelValues(RenvivikCommon.AuthenticationMethodEnum mode)
        {
            // Only the NotSet, WebService and MobileSave applications get per-user credentials,
            // and never under ClientOffline. A false return tells the caller nothing was changed.
            if (!SessionManager.Model.QUATAVIOApplication.IIsIn(QUATAVIOApplication.NotSet, QUATAVIOApplication.WebService, QUATAVIOApplication.MobileSave))
            {
                return false;
            }
            if (SessionManager.Model.ConfigFileDatabase.AuthenticationMethod == RenvivikCommon.AuthenticationMethodEnum.ClientOffline)
            {
                return false;
            }

            // Single-tenant setups that are not ADAndSQL or ADThenSQL first wipe the main and
            // finance database logins. Only credentials loaded below are then in place.
            if(!SessionManager.Model.MultiTenantApplicationFlag)
            {
                if (!mode.IIsIn(RenvivikCommon.AuthenticationMethodEnum.ADAndSQL,RenvivikCommon.AuthenticationMethodEnum.ADThenSQL))
                {
                    //clear out the connection information
                    SessionManager.Model.ConfigFileDatabase.DatabaseUserName = "";
                    SessionManager.Model.ConfigFileDatabase.DatabasePassword = "";
                    SessionManager.Model.ConfigFileDatabase.DatabaseUserNameFin = "";
                    SessionManager.Model.ConfigFileDatabase.DatabasePasswordFin = "";
                }

                // ADLookup needs a working connection before the user row can be read. Website
                // sessions borrow the Override account, and web-service and mobile sessions borrow
                // the web-service SQL account. A blank name or password in the chosen pair throws.
                if (SessionManager.Model.ConfigFileDatabase.AuthenticationMethod == RenvivikCommon.AuthenticationMethodEnum.ADLookup)
                {
                    if (SessionManager.Model.QUATAVIOApplication == QUATAVIOApplication.NotSet)
                    {
                        //The override_username and ovveride_password is the association credentials.
                        if(SessionManager.Model.ConfigFileDatabase.OverrideUserName.IIsNullOrEmpty(true) || SessionManager.Model.ConfigFileDatabase.OverridePasswordDecrypted.IIsNullOrEmpty(true))
                        {
                            throw new Exception("ADLookup Authentication not fully configured. Please check the Override credentials");
                        }

                        SessionManager.Model.ConfigFileDatabase.DatabaseUserName = SessionManager.Model.ConfigFileDatabase.OverrideUserName;
                        SessionManager.Model.ConfigFileDatabase.DatabasePassword = SessionManager.Model.ConfigFileDatabase.OverridePasswordDecrypted;
                    }
                    else if (SessionManager.Model.QUATAVIOApplication.IIsIn(QUATAVIOApplication.NotSet, QUATAVIOApplication.WebService, QUATAVIOApplication.MobileSave))
                    {
                        if (SessionManager.Model.ConfigFileWebService.WebServiceSQLUserName.IIsNullOrEmpty(true) || SessionManager.Model.ConfigFileWebService.WebServiceSQLPasswordDecrypted.IIsNullOrEmpty(true))
                        {
                            throw new Exception("ADLookup Authentication not fully configured. Please check the WebServiceSql credentials");
                        }
                        SessionManager.Model.ConfigFileDatabase.DatabaseUserName = SessionManager.Model.ConfigFileWebService.WebServiceSQLUserName;
                        SessionManager.Model.ConfigFileDatabase.DatabasePassword = SessionManager.Model.ConfigFileWebService.WebServiceSQLPasswordDecrypted;
                    }
                }
            }

            // The user's row is found by LoginName, finance schema and app name. Its dbo login and
            // decrypted password become the session's database credentials.
            DataTable zUsersTable = GetZUser(SessionManager.Model.DatabaseSchemaFinance, SessionManager.Model.QUATAVIOApplication.ToString(), SessionManager.Model.MultiTenantApplicationFlag, SessionManager.Model.LoginName);

            string userNameDatabase = zUsersTable.Rows[0]["dboUserName"].ToString();
            string passwordDatabase = RenvivikEncryptUtils.SynDecrypt(zUsersTable.Rows[0]["dboPassword"].ToString());
   
            SessionManager.Model.ConfigFileDatabase.DatabaseUserName = userNameDatabase;
            SessionManager.Model.ConfigFileDatabase.DatabasePassword = passwordDatabase;

            // and for the session model.
            SessionInfo<MySession>.Current.Model.ConfigFileDatabase.DatabaseUserName = userNameDatabase;
            SessionInfo<MySession>.Current.Model.ConfigFileDatabase.DatabasePassword = passwordDatabase;
            
            // Finance credentials are loaded only when the row grants finance permission.
            // Otherwise the finance login keeps its previous value, which is blank if the wipe
            // above ran. A missing description defaults to "Finance".
            SessionManager.Model.ConfigFileDatabase.FinancePermissionFlag = zUsersTable.Rows[0]["FinancePermissionFlag"].IToBool();
            SessionManager.Model.ConfigFileDatabase.FinanceEntityDescription = zUsersTable.Rows[0]["FinanceEntityDescription"].IToString("Finance");

            if (SessionManager.Model.ConfigFileDatabase.FinancePermissionFlag)
            {
                string userNameFM = zUsersTable.Rows[0]["FinanceUserName"].IToString();
                string passwordFM = RenvivikEncryptUtils.SynDecrypt(zUsersTable.Rows[0]["FinancePassword"].ToString());

                SessionManager.Model.ConfigFileDatabase.DatabaseUserNameFin = userNameFM;
                SessionManager.Model.ConfigFileDatabase.DatabasePasswordFin = passwordFM;

                // and for the session model.
                SessionInfo<MySession>.Current.Model.ConfigFileDatabase.DatabaseUserNameFin = userNameFM;
                SessionInfo<MySession>.Current.Model.ConfigFileDatabase.DatabasePasswordFin = passwordFM;
            }
                        
            // Report credentials are refreshed last; they change only in single-database mode.
            SetSessionReportCredentials();
            return true;
        }

        /// <summary>
        /// Sets the session model values for the relevant tenant code.
        /// </summary>
        /// <param name="tenantCode">The tenant code.</param>
        public static void SetMTSessionModelValues(string tenantCode, bool standardWebServiceFlag)
        {
            //Get the login information for the tenant code
            DataTable dt = GetSchoolLogins(tenantCode);
            // The first login row for the tenant is used. Its main and report passwords are
            // decrypted in place in the DataTable before the row is handed on, and an unknown
            // tenant code throws.
            if (dt.Rows.Count > 0)
            {

                //Now decrypt the password fields
                dt.Rows[0]["Password"] = RenvivikEncryptUtils.SynDecrypt(dt.Rows[0]["Password"].ToString());
                dt.Rows[0]["PasswordReports"] = RenvivikEncryptUtils.SynDecrypt(dt.Rows[0]["PasswordReports"].IToString());

                SetMTSessionModelValuesForThisTenantRecord(dt.Rows[0], tenantCode, standardWebServiceFlag);
            }
            else
            {
                throw new ApplicationException(String.Format("Tenant Code {0} not found in xreplSchoolLogins", tenantCode));
            }
        }

        public static void SetMTSessionModelValuesForThisTenantRecord(DataRow xreplSchoolLoginDataRow, string tenantCode, bool standardWebServiceFlag)
        {
            var row = xreplSchoolLoginDataRow;

            // Expects Password and PasswordReports already decrypted, as SetMTSessionModelValues
            // does. The web-service password is decrypted here.
            string databaseSchema = row["SchemaName"].IToString();
            string databaseServer = row["ServerName"].IToString();// always set database server name from the xreplSchoolLogins record
            string databaseLogin = row["UserName"].IToString();
            string databaseReportServer = row["ReportServerName"].IToString();
            string databasePassword = row["Password"].ToString();
            string databasePasswordReports = row["PasswordReports"].IToString();
            string databasePasswordWebService = "";

            // Web-service logins swap the tenant's web-service login and password in as the main
            // database credentials.
            if (standardWebServiceFlag)
            {
                databaseLogin = row["UserNameWebService"].IToString();
                databasePassword = RenvivikEncryptUtils.SynDecrypt(row["PasswordWebService"].IToString());
                databasePasswordWebService = RenvivikEncryptUtils.SynDecrypt(row["PasswordWebService"].IToString());
            }

            SessionManager.Model.TenantCode = tenantCode;
            SessionManager.Model.CurrentSchemaName = string.Empty; //Remove the cached schema.
            SessionManager.Model.Template = (row["TemplateSchoolCode"].IToString());

            SessionManager.Model.ConfigFileDatabase.DatabaseUserName = databaseLogin;
            SessionManager.Model.ConfigFileDatabase.DatabasePassword = databasePassword;
           
            // The configured server is remembered before the tenant's server replaces it, for the
            // one-time backup below.
            string oriDatabaseServer = SessionManager.Model.ConfigFileDatabase.DatabaseServer;
            SessionManager.Model.ConfigFileDatabase.DatabaseServer = databaseServer;  

            SessionManager.Model.ConfigFileReport.ReportUserName =  row["UsernameReports"].IToString();
            SessionManager.Model.ConfigFileReport.ReportPasswordDecrypted = databasePasswordReports;
            SessionManager.Model.SchoolName = row["SchoolName"].IToString();

            //Cache the report server name, and set the sql report server to the cross database.
            SessionManager.Model.ConfigFileDatabase.ReportDatabaseServer = databaseReportServer;
            if (standardWebServiceFlag)
            {
                // The original web-service account and server are saved only once. Switching
                // tenants repeatedly therefore keeps the configured values instead of the previous
                // tenant's.
                if (SessionManager.Model.ConfigFileWebService.OriginalWebServiceSQLUserName.IIsNullOrEmpty(true))
                {
                    SessionManager.Model.ConfigFileWebService.OriginalWebServiceSQLUserName = SessionManager.Model.ConfigFileWebService.WebServiceSQLUserName;
                    SessionManager.Model.ConfigFileWebService.OriginalWebServiceSQLPasswordDecrypted = SessionManager.Model.ConfigFileWebService.WebServiceSQLPasswordDecrypted;
                    SessionManager.Model.ConfigFileWebService.OriginalWebServiceSQLServerName = oriDatabaseServer;
                }
                SessionManager.Model.ConfigFileWebService.WebServiceSQLUserName = row["UserNameWebService"].IToString();
                SessionManager.Model.ConfigFileWebService.WebServiceSQLPasswordDecrypted = databasePasswordWebService;
            }

            string databaseName = row["DatabaseName"].IToString();

            SessionManager.Model.ConfigFileDatabase.DatabaseName = databaseName;
                       
            // LogInUser calls this after its AD branch, so clearing the flag here gives tenant
            // website logins the standard timeout and the password-expiry checks.
            SessionManager.Model.WindowsAuthenticationFlag = false;

            // Web-service tenant logins skip the report credential lookup.
            if(!standardWebServiceFlag)
            {
                //Get the Report credentials
                SetSessionReportCredentials();
            }
        }

        /// <summary>
        /// Retrieve session variables synDatabases
        /// </summary>
        /// <returns></returns>
        public static void SetSessionReportCredentials()
        {
            // Only single-database setups read report credentials. Both Crystal passwords are
            // decrypted in place before the row is applied.
            if (SessionManager.Model.SingleDatabaseFlag)
            {
                #region Set Crystal Report user

                DataTable dt = DataAccessManager.GetReportCredentials(SessionManager.Model.DatabaseSchemaFinance);

                if (dt.Rows.Count > 0)
                {
                    dt.Rows[0]["CrystaldboSchemaPassword"] = RenvivikEncryptUtils.SynDecrypt(dt.Rows[0]["CrystaldboSchemaPassword"].ToString());
                    dt.Rows[0]["CrystalFinanceSchemaPassword"] = RenvivikEncryptUtils.SynDecrypt(dt.Rows[0]["CrystalFinanceSchemaPassword"].ToString());

                    SetSessionReportCredentialsForThisSingleDatabaseRecord(dt.Rows[0]);
                }
                #endregion
            }
        }

        /// <summary>
        /// Sets the session and config file crystal report credentials from the synDatabases table row.
        /// </summary>
        /// <param name="synDatabasesDataRow">The syn databases data row.</param>
        public static void SetSessionReportCredentialsForThisSingleDatabaseRecord(DataRow synDatabasesDataRow)
        {
            // The decrypted password goes into both the plain and the Decrypted report fields, and
            // the same is done for finance. The flag check is repeated so direct callers change
            // nothing outside single-database mode.
            if (SessionManager.Model.SingleDatabaseFlag) // not available in multitenant - pick up from xreplschoolLogins
            {
                SessionManager.Model.ConfigFileReport.ReportUserName = synDatabasesDataRow["CrystaldboSchemaUserName"].ToString();
                SessionManager.Model.ConfigFileReport.ReportPassword = synDatabasesDataRow["CrystaldboSchemaPassword"].ToString();
                SessionManager.Model.ConfigFileReport.ReportPasswordDecrypted = synDatabasesDataRow["CrystaldboSchemaPassword"].ToString();

                SessionManager.Model.ConfigFileReport.ReportFinanceUserName = synDatabasesDataRow["CrystalFinanceSchemaUserName"].ToString();
                SessionManager.Model.ConfigFileReport.ReportFinancePassword = synDatabasesDataRow["CrystalFinanceSchemaPassword"].ToString();
                SessionManager.Model.ConfigFileReport.ReportFinancePasswordDecrypted = synDatabasesDataRow["CrystalFinanceSchemaPassword"].ToString();
            }
        }

        public static Dictionary<string, PermissionType> GetAllSecurityStrings()
        {
            // Pass-through to SecurityManager.SecurityStringsPermission.
            return SecurityManager.SecurityStringsPermission();
        }
        #endregion
    }
}
