/*
 * Reports an error carried in the session model and then clears it, so the same error is not
 * reported twice. With getError=true in the query string, ExceptionForErrorPage is reported
 * directly and left in place. Otherwise a stored message takes precedence over a stored exception,
 * and when neither is present the user is redirected to the home page.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DevExpress.Web.ASPxHtmlEditor;
using Renvivik.Extensions;
using Renvivik.CalnoNor.Manager;
using Renvivik.CalnoNor.Web;


namespace Renvivik.CalnoNor.Web
{
  public class ErrorPage : PortalBasePage
  {

    protected void Page_Load(object sender, System.EventArgs e)
    {
      try
      {
        // The value is compared after lower-casing, so "True" and "TRUE" also select this branch.
        if (PageManager.GetQueryStringValue("getError").IIsNullOrEmpty(true) == false &&
                PageManager.GetQueryStringValue("getError").ToLower() == "true")
        {
          ProcessSystemError(SynComPortSessionManager.Model.ExceptionForErrorPage);
        }
        else
        {
          bool recordedError = false;
          // If there is an exception message to log
          if (!string.IsNullOrEmpty(SynComPortSessionManager.Model.ExceptionMessage))
          {
            ProcessSystemError(SynComPortSessionManager.Model.ExceptionMessage);
            SynComPortSessionManager.Model.ExceptionMessage = null;
            recordedError = true;
          }
          else if (SynComPortSessionManager.Model.ExceptionForErrorPage != null)
          {
            ProcessSystemError(SynComPortSessionManager.Model.ExceptionForErrorPage);
            SynComPortSessionManager.Model.ExceptionForErrorPage = null;
            recordedError = true;
          }

          if (!recordedError)
          {
            // Send user back home
            PageManager.Redirect(PageManager.GetHomePage(false));
          }
        }

      }
      catch (Exception ex)
      {
        // Any error raised while reporting is itself passed to ProcessSystemError.
        ProcessSystemError(ex);
      }




    }
  }
}
