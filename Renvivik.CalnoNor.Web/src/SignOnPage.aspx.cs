/*
 * Forwards a sign-on request to the single sign-on page named in configuration, appending the
 * current query string after a '?'. When no such page is configured, it reports an authentication
 * failure through the exception manager instead of redirecting.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Renvivik.CalnoNor.Manager;
using Renvivik.Utilities;
using Newtonsoft.Json;
using Renvivik.Common;

namespace Renvivik.CalnoNor.Web
{
    public partial class SignOnPage : PortalBasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string ssoPageName = ConfigManager.GetSingleSignOnPage();

            var notAuthRedirectPage = ConfigManager.GetNonDBAuthenticationFailRedirectPage();

            if (!string.IsNullOrEmpty(ssoPageName))
            {
                var queryString = PageManager.GetQueryString();
                // The text returned by PageManager.GetQueryString follows the '?' on the sign-on
                // URL, so those parameters reach the sign-on page.
                PageManager.Redirect(ssoPageName + "?" + queryString);
            }
            else
            {
                ExceptionManager.OnAuthenticationFailException(null, RenvivikStringUtils.ConstructPortalErrorMessage(RenvivikStringUtils.PortalErrorMessage.AuthenticationFailureMissingSignOn));
            }
        }
    }
}
