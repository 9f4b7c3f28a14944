using System;
using System.ComponentModel;
using System.Web;
using System.Web.Caching;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using DevExpress.Web;

using Renvivik.Common;
using Renvivik.Common.SynComPort;
using Renvivik.CalnoNor.Manager;

namespace Renvivik.CalnoNor.Web
{
	/// <summary>
	/// Summary description for AuthenticationFailPage.
	/// </summary>
	public class AuthenticationFailPage : Renvivik.CalnoNor.Web.PortalBasePage
	{
		protected System.Web.UI.WebControls.Literal headerLiteral;
		protected System.Web.UI.WebControls.Label errorLabel;

		#region Protected Methods

		#region OnInit()

		/// <summary>
		/// Event method to setup the page.
		/// </summary>
		/// <param name="e">EventArgs. Standard # .Net Event Args.</param>
        protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);
		}

		#endregion

		#endregion

		#region Web Form Designer generated code
		#region Private Methods

		/// <summary>
		/// Event method to setup the page.
		/// </summary>
		/// <param name="sender">System.Object.</param>
		/// <param name="e">EventArgs. Standard # .Net Event Args.</param>
		protected void Page_Load(object sender, System.EventArgs e)
		{
            try
            {
                // The message saved in the session by the sign-in failure is displayed.
                this.errorLabel.Text = SynComPortSessionManager.Model.ExceptionMessage;
            }
            catch (Exception ex)
            {
                // If reading the session model throws, a generic prefix is shown together with
                // that exception's message.
                this.errorLabel.Text = "Authentication Failure : " + ex.Message;
            }
		}
		#endregion
		#endregion
    }
}
