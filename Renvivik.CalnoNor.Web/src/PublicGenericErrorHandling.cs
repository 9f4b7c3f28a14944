using System;
using System.Web;
using Renvivik.Common.SynComPort;
using Renvivik.Extensions;
using Renvivik.CalnoNor.Manager;

namespace Renvivik.CalnoNor.Web
{
	/// <summary>
	/// Handles Web exceptions
	/// </summary>
	public class PublicGenericErrorHandling
    {
        /// <summary>
        /// Processes the system error from exception
        /// </summary>
        /// <param name="exception">The exception.</param>
        public static void ProcessSystemError(Exception exception)
        {
            string stackTrace = exception.StackTrace;
            string message    = exception.Message;

            if (exception.InnerException != null)
            {
                // The "<br />" tags suggest the text is rendered as HTML. Only one level of inner
                // exception is appended.
                stackTrace = stackTrace + Environment.NewLine + "<br /> Inner Exception: " + exception.InnerException.StackTrace;
                message    = message + Environment.NewLine + "<br /> Inner Exception: " +   exception.InnerException.Message;
            }
            ProcessSystemError(message, stackTrace);
            
        }

        /// <summary>
        /// Processes the system error from exception message
        /// </summary>
        /// <param name="errorMessage">The error message.</param>
        public static void ProcessSystemError(string errorMessage)
        {
            ProcessSystemError(errorMessage, string.Empty);
        }

        /// <summary>
        /// Processes the user error which is loged
        /// </summary>
        /// <param name="errorMessage">The error message.</param>
        /// <param name="stackTrace">The stack trace.</param>
		public static void ProcessSystemError(string errorMessage, string stackTrace)
		{
            ProcessSystemError(errorMessage, stackTrace, true);
		}
        
        /// <summary>
        /// Processes the system error.
        /// </summary>
        /// <param name="errorMessage">The error message.</param>
        /// <param name="stackTrace">The stack trace.</param>
        /// <param name="logMessage">if set to <c>true</c> [log message].</param>
        public static void ProcessSystemError(string errorMessage, string stackTrace, bool logMessage)
        {

            // Reads the current handler as a Page and its Master. Outside a Web Forms page request
            // with a master page, or without an error control on the master, there is nowhere to
            // show the message, and nothing is logged.
            var page = System.Web.HttpContext.Current == null ? null : System.Web.HttpContext.Current.Handler as System.Web.UI.Page;
            if (page == null || page.Master == null) return;
            var ectrl = (UCtrlError)page.Master.FindControl("UCtrlError");
            if (ectrl == null) return;
            //store the original exception
            if (SynComPortSessionManager.Model.ExcpetionOfendingPage.IIsNullOrEmpty(true) || !PageManager.CurrentPageEnum.IIsIn(PortalGlobal.PortalTabsEnum.Logout,PortalGlobal.PortalTabsEnum.ErrorPage) )
            {
                SynComPortSessionManager.Model.ExcpetionOfendingPage = ExceptionManager.ReturnPageExDetails();
            }

            // The panel div is shown before the message is set; if "portalErrorMessage" is missing
            // from the master, this cast result is null and setting Visible throws.
            var div = (System.Web.UI.HtmlControls.HtmlControl)((System.Web.UI.Page)System.Web.HttpContext.Current.Handler).Master.FindControl("portalErrorMessage");
            div.Visible = true;
            ectrl.SetErrorMessage(errorMessage, stackTrace, logMessage);
            
        }

        /// <summary>
        /// User errors go through the same path with logging turned off.
        /// </summary>
        public static void ProcessUserError(string errorMessage)
        {
            ProcessSystemError(errorMessage, string.Empty, false);
        }

        public static void ProcessUserError(string errorMessage, string stackTrace)
        {
            ProcessSystemError(errorMessage, stackTrace, false);
        }
    }

}
