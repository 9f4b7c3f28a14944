using System;
using System.Web.UI.WebControls;
using Renvivik.CalnoNor.Manager;
using Renvivik.Common.SynComPort;

namespace Renvivik.CalnoNor.Web
{
    public partial class IntroPage : PortalBasePage
    {
        protected Literal customHTMLTopLiteral;
        protected Literal systemMessagesLiteral;

        /// <summary>
        /// Page_Load is attached here in InitializeComponent, after the base initialisation.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            //  CODEGEN: This call is required by the ASP.NET Web Form Designer.
            InitializeComponent();
        }

        /// <summary>
        ///		Required method for Designer support - do not modify
        ///		the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.Page_Load);
        }

        /// <summary>
        /// Renders the room availability tab header, then the maintenance-mode check writes any
        /// system message into systemMessagesLiteral.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            //  Get top decoration html
            customHTMLTopLiteral.Text = VisualManager.GetTopHTML(PortalGlobal.PortalTabsEnum.Introduction);
            SystemManager.CheckSystemMaintenanceMode(PortalGlobal.PortalTabsEnum.Introduction, systemMessagesLiteral);
        }
    }
}
