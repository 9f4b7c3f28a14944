/*
 * Page base that, during init, sends a caller whom the session model does not mark as an admin to
 * the login page with a reset message.
 */
namespace Renvivik.CalnoNor.Web { 
	using System;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
    using Renvivik.Common.SynComPort;
    using Renvivik.Common;
    using Renvivik.CalnoNor.Manager;

    public class AdminBasePage : PortalBasePage
    {
        override protected void OnInit ( EventArgs e )
		{

            // The check runs on every init, postbacks included, for each page derived from this
            // class.
            if (SynComPortSessionManager.Model.IsCurrentUserAnAdmin == false)
            {
                SynComPortSessionManager.Model.ExceptionMessage = "Your session has been reset.";
                PageManager.Redirect("~/login.aspx?er=1", true);
            }
             
            base.OnInit( e );
		}
	}
}
