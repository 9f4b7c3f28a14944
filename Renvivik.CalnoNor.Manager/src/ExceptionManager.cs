using System;
using System.Data;
using Renvivik.Common.SynComPort;
using static Renvivik.Common.RenvivikCommon;
using Renvivik.Database;
using Renvivik.Extensions;

namespace Renvivik.CalnoNor.Manager
{
    /// <summary>
    /// A marker type: HandleException tests for it to send the user to the error page without
    /// logging.
    /// </summary>
    public class VendorAuthTokenExpiredException : Exception
    {

    }

    public class ExceptionManager
    {
        /// <summary>
        /// The message is saved to the session before anything else so the error page can show it
        /// after a redirect.
        /// </summary>
        public static void HandleException(Exception aException, string aMsg)
        {
            SynComPortSessionManager.Model.ExceptionMessage = aMsg;
            
            // An expired vendor token is never logged. There is no redirect on the login page, so
            // the login page does not redirect to itself.
            if (aException is VendorAuthTokenExpiredException)
            {
                if (PageManager.CurrentPageEnum != PortalGlobal.PortalTabsEnum.Login)
                    PageManager.Redirect("~\\error.aspx");
            }
            else
            {
                // Any other exception is logged, then handled through the shared redirect rules.
                HandleException(false, aMsg, aException);
            }
        }

        /// <summary>
        /// Stores the exception message, or aMsg when the exception is null, then redirects to the
        /// configured failure page.
        /// </summary>
        public static void OnAuthenticationFailException(Exception aException, string aMsg)
        {
            string redirectPage = ConfigManager.GetNonDBAuthenticationFailRedirectPage();

            SynComPortSessionManager.Model.ExceptionMessage = aException != null ? aException.Message : aMsg;

            var authMode = ConfigManager.GetAuthenticationMode();
            // For authentication modes 4 and 9, the config page is replaced by the login page with
            // er=1 and the current page as ReturnURL.
            if (authMode == PortalGlobal.LoginModeDatabaseAuthCommunityIDRequiresPassword4 ||
                authMode == PortalGlobal.LoginModeDatabaseAuthNetworkLoginNameRequiresPassword9)
            {
                redirectPage = StringX.IFormat("~\\login.aspx?er=1&ReturnURL={0}", PageManager.CurrentPageFileName);
            }

            PageManager.Redirect(redirectPage, true);
        }

        /// <summary>
        /// Returns an HTML notice for future, non and past students; for other member types it
        /// returns an empty string. pageName is not used.
        /// </summary>
        public static string StudentCFPErrorString(string pageName)
        {
            string message = string.Empty;

            switch (SynComPortSessionManager.Model.SelectedCommunityMemeberType)
            {
                case PortalGlobal.CommunityMemberTypes.FutureStudent:
                    message = "Please note that this page may not contain data for <strong>Future students</strong>.";
                    break;
                case PortalGlobal.CommunityMemberTypes.CommunityMemberOnlyFlag:
                    message = "Please note that this page may not contain data for <strong>Non students</strong>.";
                    break;
                case PortalGlobal.CommunityMemberTypes.PastStudent:
                    message = "Please note that this pagemay not contain data for <strong>Past students</strong>.";
                    break;
            }

            return message;
        }

        /// <summary>
        /// Needs a live HttpContext and session, because it reads the request URL, user agent and
        /// logged-in user ID.
        /// </summary>
        public static void AddLogMessage(string message)
        {
            string url = System.Web.HttpContext.Current.Request.Url.ToString();
            string userAgent = System.Web.HttpContext.Current.Request.UserAgent;
            int individualID = SynComPortSessionManager.Model.CurrentLoggedInUserID;

            AddExceptionLog(url, message, individualID, userAgent, false);
        }

        /// <summary>
        /// The callbackFlag is just an indicator for the page name, as we cannot get the page's name for callback purpose.
        /// </summary>
        /// <param name="url"></param>
        /// <param name="aException"></param>
        /// <param name="userID"></param>
        /// <param name="userAgent"></param>
        public static void AddExceptionLog(string url, Exception aException, int userID, string userAgent)
        {
            AddExceptionLog(url, aException, userID, userAgent, false);
        }

        public static void AddExceptionLog(string url, Exception aException, int userID, string userAgent, bool callbackFlag)
        {
            SynComPortDataAccessManager.AddExceptionLog(url, aException, userID, userAgent, callbackFlag);
        }

        public static void AddExceptionLog(string url, string message, string stackTrace, int userID, string userAgent, bool callbackFlag, bool isSAML = false)
        {
            SynComPortDataAccessManager.AddExceptionLog(url, message, stackTrace, userID, userAgent, callbackFlag, QUATAVIOApplication.NonApplicable.ToString(), QUATAVIOApplication.NonApplicable, isSAML: isSAML);
        }

        /// <summary>
        /// The callbackFlag is just an indicator for the page name, as we cannot get the page's name for callback purpose.
        /// </summary>
        /// <param name="url"></param>
        /// <param name="message"></param>
        /// <param name="userID"></param>
        /// <param name="userAgent"></param>
        public static void AddExceptionLog(string url, string message, int userID, string userAgent, bool callbackFlag)
        {
            SynComPortDataAccessManager.AddExceptionLog(url, message, userID, userAgent, callbackFlag, QUATAVIOApplication.NonApplicable.ToString(), QUATAVIOApplication.NonApplicable);
        }

        public static DataTable GetPortalExceptionLog(string url, string message, string stackTrace, int userID, string userAgent, bool callbackFlag)
        {
            return SynComPortDataAccessManager.GetPortalExceptionLog(url, message, stackTrace, userID, userAgent, callbackFlag);
        }

        public static string ReturnPageExDetails()
        {
            return StringX.IFormat("Page Name: {0}<br /> Page Url: {1}<br /> Date: {2}", PageManager.CurrentPageEnum.ToString(),
                                                                            StringX.IFormat("{0}?{1}", PageManager.CurrentPageFileName, PageManager.GetQueryString()),
                                                                            DateTime.Now.ToString());
        }

        /// <summary>
        /// Handle simple exception if any errors occur in the page. The exception message are just simple string.
        /// This method will automatically log for the exception msg, and redirect to different web pages according
        /// to the page request enum.
        /// </summary>
        /// <param name="errorMessage">Just a simple message to give user some description</param>
        public static void HandleException(string errorMessage)
        {
            _HandleException(false, errorMessage);
        }
        /// <summary>
        /// Handle exception in the code behind. This can give a description first, then provide exception information.
        /// This method will automatically log for the exception msg, and redirect to different web pages according
        /// to the page request enum.
        /// </summary>
        /// <param name="customMessage">Just a description message to give exception some detail</param>
        /// <param name="exception">Exception to be logged</param>
        public static void HandleException(string customMessage, Exception exception)
        {
            _HandleException(customMessage, exception, false);
        }
        /// <summary>
        /// Handle exception in the code behind. This can give a description first, then provide exception information.
        /// This method will automatically log for the exception msg, and redirect to different web pages according
        /// to the page request enum.
        /// </summary>
        /// <param name="ignoreLogFlag">Whether we should ignore logging</param>
        /// <param name="customMessage">Just a description message to give exception some detail</param>
        /// <param name="exception">Exception to be logged</param>
        public static void HandleException(bool ignoreLogFlag, string customMessage, Exception exception)
        {
            _HandleException(customMessage, exception, ignoreLogFlag);
        }
        /// <summary>
        /// Handle simple exception if any errors occur in the page. The exception message are just simple string.
        /// This method will automatically log for the exception msg, and redirect to different web pages according
        /// to the page request enum.
        /// </summary>
        /// <param name="ignoreLogFlag">Whether we should ignore logging</param>
        /// <param name="errorMessage">Just a simple message to give user some description</param>
        public static void HandleException(bool ignoreLogFlag, string errorMessage)
        {
            _HandleException(ignoreLogFlag, errorMessage);
        }
        /// <summary>
        /// Handle several simple exception messages into one.
        /// This method will automatically log for the exception msg, and redirect to different web pages according
        /// to the page request enum.
        /// </summary>
        /// <param name="errorMessages">Params of exception messages. You can include multiple messages here.</param>
        public static void HandleException(params string[] errorMessages)
        {
            // Messages are joined with a newline plus a br tag, so both plain text and HTML views
            // show them on separate lines.
            string result = errorMessages.IJoinString<string>(Environment.NewLine + "<br />");
            _HandleException(false, result);
        }
        /// <summary>
        /// Handle several simple exception messages into one.
        /// This method will automatically log for the exception msg, and redirect to different web pages according
        /// to the page request enum.
        /// </summary>
        /// <param name="ignoreLogFlag">Whether we should ignore logging</param>
        /// <param name="errorMessages">Params of exception messages. You can include multiple messages here.</param>
        public static void HandleException(bool ignoreLogFlag, params string[] errorMessages)
        {
            string result = errorMessages.IJoinString<string>(Environment.NewLine + "<br />");
            _HandleException(ignoreLogFlag, result);
        }
        /// <summary>
        /// Handle exception message, log it and redirec to different pages according to current PageRequestEnum.
        /// </summary>
        /// <param name="exception">Exception to be handled.</param>
        public static void HandleException(Exception exception)
        {
            _HandleException(exception.Message, exception, false);
        }
        /// <summary>
        /// Handle exception message, log it and redirec to different pages according to current PageRequestEnum.
        /// </summary>
        /// <param name="ignoreLogFlag">Whether we should ignore logging</param>
        /// <param name="exception">Exception to be handled.</param>
        public static void HandleException(bool ignoreLogFlag, Exception exception)
        {
            _HandleException(exception.Message, exception, ignoreLogFlag);
        }
        /// <summary>
        /// Handle exceptions in pages.
        /// </summary>
        /// <param name="ignoreLogFlag">Whether we should ignore logging</param>
        /// <param name="errorMessage">Description message for this exception/error</param>
        private static void _HandleException(bool ignoreLogFlag, string errorMessage)
        {
            SynComPortSessionManager.Model.ExceptionMessage = errorMessage;

            if (ignoreLogFlag == false)
            {
                // The log entry has no callback flag, so it is written as a normal page request.
                AddExceptionLog(PageManager.GetCurrentPageUrl(),
                                errorMessage,
                                new Exception(errorMessage).StackTrace.IToString(),
                                SynComPortSessionManager.Model.CurrentLoggedInUserID,
                                System.Web.HttpContext.Current.Request.UserAgent,
                                false
                                );
            }

            // Re-routed for debugging report
            DebugMananger.AddErrorMessage(new Exception(errorMessage), "Caught Exception");
            // Every path ends in a redirect, so code after a HandleException call in a page may
            // not run.
            _HandleExceptionRedirect();
        }
        /// <summary>
        /// Handle both custom description message and exception message in pages.
        /// </summary>
        /// <param name="ignoreLogFlag">Whether we should ignore logging</param>
        /// <param name="exception">Exception to handle</param>
        /// <param name="errorMessage">Description message for this exception/error</param>
        private static void _HandleException(string errorMessage, Exception exception, bool ignoreLogFlag)
        {
            // The custom message and the exception message are joined with a newline plus a br
            // tag. Only one level of inner exception is added; deeper inner exceptions are left
            // out.
            string finalError = exception != null ? errorMessage + Environment.NewLine + "<br />" + exception.Message : errorMessage;

            if (exception != null && exception.InnerException != null)
                finalError = finalError + Environment.NewLine + "<br />  Inner exception message:" + exception.InnerException.Message;

            // The session message is set before the log write and the redirect, so the error page
            // shows the combined text even when logging is skipped.
            SynComPortSessionManager.Model.ExceptionMessage = finalError;

            if (exception != null)
            {
                SynComPortSessionManager.Model.ExceptionForErrorPage = exception;

                // Re-routed for debugging report
                DebugMananger.AddErrorMessage(exception, "Caught Exception");
            }


            // The stack trace is built on the same lines as the message, with the first inner
            // exception's trace added after a br tag.
            var stackTrace = exception != null ? exception.StackTrace : string.Empty;
            if (exception != null && exception.InnerException != null)
            {
                stackTrace = stackTrace + Environment.NewLine + "<br /> Inner stack trace:: " + exception.InnerException.StackTrace;
            }

            if (ignoreLogFlag == false)
            {
                AddExceptionLog(PageManager.GetCurrentPageUrl(),
                                finalError,
                                stackTrace,
                                SynComPortSessionManager.Model.CurrentLoggedInUserID,
                                System.Web.HttpContext.Current.Request.UserAgent,
                                false
                                );
            }


            _HandleExceptionRedirect();
        }
        /// <summary>
        /// Redirect to different pages according to current PageRequestEnum when exception happened.
        /// In all other cases, it will redirect to error page.
        /// </summary>
        private static void _HandleExceptionRedirect()
        {
            // The Default page and the login page send the user to the login page, with the second
            // flag true only on the login page. Every other page goes to error.aspx.
            switch (PageManager.CurrentPageEnum)
            {
                case PortalGlobal.PortalTabsEnum.Default:
                    PageManager.RedirectToLogInPage(false, false);
                    break;
                case PortalGlobal.PortalTabsEnum.Login:
                    PageManager.RedirectToLogInPage(false, true);
                    break;
                default:
                    PageManager.Redirect("~\\error.aspx", true);
                    break;

            }
        }
    }
}
