/*
 * Displays an error message and, for administrators, a formatted stack trace, and can write the
 * error to the exception log. Both SetErrorMessage overloads feed UpdateErrorDisplayControls, the
 * shorter one with an empty trace. Logging sits in a finally block, so it runs even if building
 * the display throws.
 */
namespace Renvivik.CalnoNor.Web
{
    using System;
    using System.Text.RegularExpressions;
    using System.Web.UI.HtmlControls;
    using QUATAVIO.WebControls;

    using Extensions;
    using Manager;
    using Model;

    public class UCtrlError : System.Web.UI.UserControl
    {
        #region FIELDS

        protected HtmlGenericControl portalErrorMessage;
        protected HtmlGenericControl portalErrorStackTraceText;
        protected QUATAVIOButton ShowStackTraceButton;

        #endregion

        #region PAGE EVENTS

        protected void Page_Load(object sender, EventArgs e)
        {

        }

        #endregion


        #region METHODS

        public void SetErrorMessage(string message, bool logMessage)
        {
            UpdateErrorDisplayControls(message, string.Empty, logMessage);
        }
        public void SetErrorMessage(string message, string stackTrace, bool logMessage)
        {
            UpdateErrorDisplayControls(message, stackTrace, logMessage);
        }

        private void UpdateErrorDisplayControls(string message, string stackTrace, bool logMessage)
        {
            try
            {
                portalErrorMessage.InnerHtml = StringX.IFormat("<p>{0}</p>", message);
                portalErrorMessage.Visible = true;

                // The trace is shown only to administrators and only when it is non-blank;
                // otherwise the trace area and its button keep their existing state.
                if (SynComPortSessionManager.Model.IsCurrentUserAnAdmin &&
                    !stackTrace.IIsNullOrEmpty(true))
                {
                    // When an offending page is recorded, the trace is marked up with spans and
                    // the page name is printed above it; otherwise the trace is shown plain.
                    if (!SynComPortSessionManager.Model.ExcpetionOfendingPage.IIsNullOrEmpty(true))
                    {
                        //# regex replace 
                        stackTrace = Regex.Replace(stackTrace, @"(line\s[0-9]*)", @"<span class='line'> $1</span>");
                        stackTrace = Regex.Replace(stackTrace, @"(\\.*\.aspx)", @"<span class='aspx'> $1</span>");
                        stackTrace = Regex.Replace(stackTrace, @"(\\.*Manager)", @"<span class='manager'> $1</span>");

                        portalErrorStackTraceText.InnerHtml = StringX.IFormat("<p>{0}<br/></p>",SynComPortSessionManager.Model.ExcpetionOfendingPage.ToString());
                        portalErrorStackTraceText.InnerHtml += StringX.IFormat("<p>{0}</p>", stackTrace.Replace(Environment.NewLine, "<br />"));
                    }
                    else
                    {
                        // Newlines become <br /> so each trace line shows on its own.
                        portalErrorStackTraceText.InnerHtml = StringX.IFormat("<p>{0}</p>", stackTrace.Replace(Environment.NewLine, "<br />"));
                    }

                    ShowStackTraceButton.Visible = true;
                }
            }
            finally
            {
                if (logMessage)
                {
                    // The current handler is cast to Page so the log can record whether the
                    // request is a callback.
                    ExceptionManager.AddExceptionLog(PageManager.GetCurrentPageName(), message, stackTrace, SynComPortSessionManager.Model.CurrentLoggedInUserID, Request.UserAgent, ((System.Web.UI.Page)System.Web.HttpContext.Current.CurrentHandler).IsCallback, false);
                }
            }
        }
        #endregion
    }
}
