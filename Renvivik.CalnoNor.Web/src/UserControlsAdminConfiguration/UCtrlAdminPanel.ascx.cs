using System;
using Renvivik.CalnoNor.Manager;

namespace Renvivik.CalnoNor.Web
{
    /// <summary>
    /// The admin panel the master page shows an admin above each page (links to the admin pages in its
    /// markup); its label names the member the admin is signed in as while impersonating one.
    /// </summary>
    public class UCtrlAdminPanel : PortalBaseUctrl
    {
        protected System.Web.UI.WebControls.Label labelImpersonation;

        protected void Page_Load(object sender, EventArgs e)
        {
            this.SetImpersonationLabel();
        }

        /// <summary>
        /// Shows whom the admin is impersonating; empty when the admin is signed in as themselves.
        /// </summary>
        public void SetImpersonationLabel()
        {
            if (LoginManager.IsAdminImpersonatingUser())
            {
                this.labelImpersonation.Text = "Impersonating: " + CommunityManager.GetCommunityFullName(LoginManager.GetUserID(), false);
            }
            else
            {
                this.labelImpersonation.Text = string.Empty;
            }
        }
    }
}
