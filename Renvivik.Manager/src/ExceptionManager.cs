using System;
using System.Data;
using System.Diagnostics;
using System.Runtime.Remoting.Contexts;
using System.Web;
using Renvivik.Common.PelnoVio;
using Renvivik.Database;
using Renvivik.Extensions;
using Renvivik.Interface;
using Renvivik.Common;
using Renvivik.Model;
using Renvivik.Model.ExceptionLogging;
using Renvivik.Utilities;
using static Renvivik.Common.RenvivikCommon;

namespace Renvivik.Manager
{
    public static class ExceptionManager
    {
        /// <summary>
        /// Debug Feature - Will Write Callstack into a table - Call PopMessage when OK
        /// </summary>
        public static int PushMessage()
        {
            // Single quotes are doubled because these values are interpolated straight into SQL
            // text.
            string loginName = SessionManager.Model.LoginName?.Replace("'", "''");
            string userName = SessionManager.Model.UserName?.Replace("'", "''");

            // The insert runs only when the debug log table exists; otherwise no rows come back
            // and -1 is returned.
            DataTable dt = DataAccessManager.RunGeneralQuery($@"
              IF OBJECT_ID('uStudentResultsMaintResultsLog') IS NOT NULL
              BEGIN
                INSERT
                    uStudentResultsMaintResultsLog (CreateFlag, PostFlag, PelnoVioDebugInfo)
                SELECT
                    CreateFlag = 1
                    , PostFlag = 1
                    , PelnoVioDebugInfo = 'PushMessage() - LoginName: {loginName} - Username: {userName} - UserID: {SessionManager.Model.UserID}'
        
                SELECT Seq = SCOPE_IDENTITY()
              END");

            int newSeq = -1;
            if (dt != null && dt.Rows.Count > 0)
            {
                // SCOPE_IDENTITY returns the new row's key, which PopMessage later uses to remove
                // that row.
                newSeq = dt.Rows[0]["Seq"].IToInt(0);
            }
            return newSeq;
        }

        /// <summary>
        /// Removes the PushMessage
        /// </summary>
        public static void PopMessage(int SeqToPop)
        {
            ///
            /// Abort Bogus Values.
            ///
            if (SeqToPop <= 0)
            {
                return;
            }

            DataAccessManager.RunGeneralNonQuery($@"
                IF OBJECT_ID('uStudentResultsMaintResultsLog') IS NOT NULL
                BEGIN
                    DELETE uStudentResultsMaintResultsLog WHERE uStudentResultsMaintResultsLogSeq = {SeqToPop}
                END");
        }

        /// <summary>
        /// Create the detailed error message after inserting username
        /// </summary>
        /// <param name="ErrorMessage">The Generic Error Message</param>
        /// <param name="Param">The Username</param>
        /// <returns>The detailed error message with the username inserted</returns>
        public static string ConstructErrorMessage(string ErrorMessage, string Param)
        {
            // The null check is by inequality only, so a null message is returned as null.
            if (ErrorMessage != "")
            {
                //change parameter %PARAM% to username
                ErrorMessage = ErrorMessage.Replace("%PARAM%", Param);
            }

            return ErrorMessage;
        }

        /// <summary>
        /// Construct Generic Error Page
        /// </summary>
        /// <param name="pperf"></param>
        /// <param name="aGeneralErrorStringName"></param>
        /// <param name="aDetailedErrorMessage"></param>
        /// <param name="aRedirectURL"></param>
        /// <param name="aShowHeaderFlag"></param>
        public static void ConstructErrorPage(string pperf, string aGeneralErrorStringName, string aDetailedErrorMessage, string aRedirectURL, bool aShowHeaderFlag)
        {
            string errMsg = aGeneralErrorStringName;
            //check if got detailed error message
            if (aDetailedErrorMessage != "")
            {
                // The detail goes on its own line beneath the general message text.
                errMsg += "\n" + aDetailedErrorMessage;
            }

            //display message in errorpage
            SessionManager.Model.ErrorMessage = errMsg;
            SessionManager.Model.ErrorRedirectUrl = aRedirectURL;

            // This always throws, so ConstructErrorPage never returns normally.
            OnGeneralException(errMsg);
        }

        /// <summary>
        /// Create error log when general exception occured
        /// </summary>
        /// <param name="aMessage">Exception message</param>
        public static void OnGeneralException(string aMessage)
        {
            // ApplicationException lets the global error handling tell these apart from runtime
            // faults.
            throw new ApplicationException(aMessage);
        }

        /// <summary>
        /// Handle Invalid Credentials Exception happened in data layer
        /// </summary>
        public static void HandleInvalidCredentialsException()
        {
            HandleInvalidCredentialsException(string.Empty);
        }

        /// <summary>
        /// Handle Invalid Credentials Exception happened in data layer
        /// </summary>
        /// <param name="returnUrl">url that system will redirect after user successfully logged in again</param>
        public static void HandleInvalidCredentialsException(string returnUrl)
        {
            // An expired session goes to login with a return URL; otherwise it is handled as a
            // real authentication failure.
            if (SessionManager.IsSessionExpired())
            {
                HandleSessionTimeOut(returnUrl);
            }
            else
            {
                HandleAuthenticationFailException();
            }
        }

        /// <summary>
        /// Handle Database Exception happened in data layer
        /// </summary>
        /// <param name="aException">Exception object</param>
        public static void HandleDatabaseException(Exception aException)
        {
            // No user name and no Windows authentication together mean the session holds no
            // identity, so it is handled as a credentials failure.
            if (string.IsNullOrEmpty(SessionManager.Model.UserName)
                && !SessionManager.Model.WindowsAuthenticationFlag)
            {
                //possible caused by database disconnected
                HandleInvalidCredentialsException();
            }
            else
            {
                //possible caused by session timed out
                SessionManager.Model.ErrorMessage = aException.Message;
                //we don't want to redirect to the silent logout page for certain applications
                PageManager.Redirect("~/error.aspx");
            }
        }

        public static void HandleSessionTimeOut(string returnUrl)
        {
            SessionManager.Model.ErrorMessage = RenvivikXMLUtils.ReadXMLString("ErrSessionTimeOut");

            // The return URL is encoded so that its own query string survives as one parameter.
            string sReturnUrl = string.Format("ReturnUrl={0}", HttpUtility.UrlEncode(returnUrl));

            string sRedirectUrl = string.Format("login.aspx?{0}", sReturnUrl);
            // If this is a callback it doesn't get here so we need to check the callback
            if (((HttpContext.Current?.CurrentHandler as System.Web.UI.Page)?.IsCallback) == true)
            {
                HttpContext.Current.Response.RedirectLocation = sRedirectUrl;
            }
            else
            {
                if (HttpContext.Current != null)
                {
                    // endResponse true ends the request, which in ASP.NET raises
                    // ThreadAbortException.
                    HttpContext.Current.Response.Redirect(sRedirectUrl, endResponse: true);
                }
            }
        }

        public static void HandleAuthenticationFailException()
        {
            SessionManager.Model.ErrorMessage = RenvivikXMLUtils.ReadXMLString("ErrAuthenticationFailed");
            //Ignore SAML authentication fail and it will be redirect to IdentityProvider pages
            if (((IConfigFileDatabaseCommon) SessionManager.Model.ConfigFileDatabase).AuthenticationMethod
                .IIsIn(new[] { AuthenticationMethodEnum.SingleSignOnWithoutAuthorisations, AuthenticationMethodEnum.SingleSignOnWithAuthorisations }))
            {
                // SSO users go to logout, which passes them back to the identity provider, rather
                // than to the local login page.
                PageManager.Redirect(string.Format("~/logout.aspx?error=Auth"),true);
            }

            // Reached only if the SSO redirect above returned instead of ending the request.
            PageManager.Redirect("~/login.aspx",true);
        }

        public static void HandleSessionTimeOutForSAML() 
        {
            // Only SSO without authorisations throws here, and only when no user name is held.
            if (((IConfigFileDatabaseCommon) SessionManager.Model.ConfigFileDatabase).AuthenticationMethod == AuthenticationMethodEnum.SingleSignOnWithoutAuthorisations
                && string.IsNullOrEmpty(SessionManager.Model.UserName))
            {
                throw new PelnovioSessionTimeOutException();
            }
        }

        /// <summary>
        /// Handle Renvivik Config Exception
        /// </summary>
        /// <param name="aException">Exception</param>
        /// <param name="aMissingKey">missing configuration keyname</param>
        public static void OnRenvivikConfigException(Exception aException, string aMissingKey)
        {
            // The missing key ends in <br/>, so this text is expected to be shown as HTML.
            throw new ApplicationException(RenvivikXMLUtils.ReadXMLString("ErrRenvivikConfigError") + "\n\n"
                                            + (string.IsNullOrEmpty(aMissingKey) ? ""
                                                                                 : "Missing Key is " + aMissingKey + "<br/>")
                                            + (aException == null ? ""
                                                                  : aException.Message));
        }

        public static void AddExceptionLog(string url, Exception aException, int userID = 0, string userAgent = "", bool callbackFlag = false)
        {
            DataAccessManager.AddExceptionLog(url, aException, userID, userAgent, callbackFlag);
        }

        public static void AddExceptionLog(JSClientLogModel m)
        {
            // Missing client fields are saved as "unknown"; client-side errors are never recorded
            // as callbacks.
            DataAccessManager.AddExceptionLog(
                m.URL.IToString("unknown"),
                m.Message.IToString("unknown"),
                m.StackTrace.IToString("unknown"),
                m.UserID,
                m.UserAgent.IToString("unknown"),
                false);
        }

        public static void AddExceptionLogOrMessage(ExceptionLog m)
        {
            DataAccessManager.AddExceptionLog(m.Url, m.Message, m.StackTrace, m.UserId, m.UserAgent, m.CallbackFlag);
        }

        public static void AddExceptionLog(string url, string message, string stackTrace, int userID, string userAgent, bool callbackFlag)
        {
            DataAccessManager.AddExceptionLog(url, message, stackTrace, userID, userAgent, callbackFlag);
        }

        /// <summary>
        /// Add SMTP Log request.
        /// </summary>
        /// <param name="m"></param>
        /// <returns></returns>
        public static int? AddSMTPLog(CreateSMTPLog m)
        {
            // With SMTP logging off, null stands for "no log row", and callers must allow for it.
            if (!ConfigManager.GetSMTPLogFlag())
            {
                return null;
            }

            return DataAccessManager.AddSMTPLog(m);
        }

        /// <summary>
        /// Update an SMTP Log
        /// </summary>
        /// <param name="m"></param>
        public static void UpdateSMTPLog(UpdateSMTPLog m)
        {
            // Updates are skipped when logging is off, so the null log IDs from AddSMTPLog are
            // never used.
            if (!ConfigManager.GetSMTPLogFlag())
            {
                return;
            }

            DataAccessManager.UpdateSMTPLog(m);
        }
    }
}
