using System;

namespace Renvivik.CalnoNor.Web
{
    /// <summary>
    /// Base of the portal's pages: shows system and user errors in the master page's error control
    /// (see <see cref="PublicGenericErrorHandling"/>).
    /// </summary>
    public class PortalBaseErrorHandlingPage : System.Web.UI.Page
    {
        protected void ProcessSystemError(Exception exception)
        {
            PublicGenericErrorHandling.ProcessSystemError(exception);
        }

        protected void ProcessSystemError(string errorMessage)
        {
            PublicGenericErrorHandling.ProcessSystemError(errorMessage);
        }

        protected void ProcessSystemError(string errorMessage, string stackTrace)
        {
            PublicGenericErrorHandling.ProcessSystemError(errorMessage, stackTrace);
        }

        protected void ProcessUserError(string errorMessage)
        {
            PublicGenericErrorHandling.ProcessUserError(errorMessage);
        }

        protected void ProcessUserError(string errorMessage, string stackTrace)
        {
            PublicGenericErrorHandling.ProcessUserError(errorMessage, stackTrace);
        }
    }
}
