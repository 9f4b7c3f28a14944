/*
 * Drives a popup that asks for an email address, with configured HTML above the inputs and a
 * button that either logs out or returns home. On first load the button becomes "Return" when the
 * configured home page is not paymentplans.aspx. The click handler later branches on that text, so
 * the label doubles as state kept across postbacks. For debtor transactions, a client script is
 * registered to set a flag when the document is ready.
 */
namespace Renvivik.CalnoNor.Web
{
    using Manager;
    using System;
    using System.Linq;
    using System.Web.UI.WebControls;
    using QUATAVIO.WebControls;

    public class UCtrlEmailRequirement : PortalBaseUctrl
	{
        #region FIELDS

        protected DevExpress.Web.ASPxPopupControl popupEmailRequirement;
        protected Literal literalCustomHTML;
        protected QUATAVIOAspxTextBox textboxEmailAddress;
        protected QUATAVIOAspxTextBox textboxVerifyEmailAddress;
        protected QUATAVIOButton buttonSaveAndClose;
        protected QUATAVIOButton buttonLogOut;

        /// <summary>
        /// Must be set before Page_Load on the first request; postbacks do not read it.
        /// </summary>
        public bool IsDebtorFlag { get; set; }

        #endregion

        #region PROPERTIES

        public DevExpress.Web.ASPxPopupControl Popup
        {
            get { return popupEmailRequirement; }
        }
        #endregion
        #region PAGE EVENTS

        protected void Page_Load(object sender, EventArgs e)
		{
			if (!IsPostBack)
			{
				literalCustomHTML.Text = ConfigManager.GetPaymentPlansEmailRequiredTopHTML();

                if (!ConfigManager.GetHomePage().ToLower().Contains("paymentplans.aspx"))
                {
                    buttonLogOut.Text = "Return";
                    buttonLogOut.ToolTip = "Return to homepage";
                }

                // determines how email address is stored for person if this an
                // email required popup for a  debtor transaction
                if (IsDebtorFlag){
                    string script = Renvivik.Utilities.RenvivikStringUtils.CreateDocumentOnReadyScript("SetEmailRequirementIsDebtorFlag(true)");
                    this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "SetEmailRequirementIsDebtorFlag", script, true);
                }
			}
		}
        #endregion

        #region EVENTS

        protected void buttonLogOut_Click(object sender, EventArgs e)
		{
            // Compares against the exact text set in Page_Load; changing that label in only one
            // place would send Return clicks to logout.
            if (buttonLogOut.Text == "Return")
            {
                PageManager.Redirect(ConfigManager.GetHomePage());
                return;
            }

			LoginManager.LogOut();
			PageManager.RedirectToLogOutPath();
		}
        #endregion
    }
}
