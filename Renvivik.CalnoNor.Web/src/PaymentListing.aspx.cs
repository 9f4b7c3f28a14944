/*
 * Shows the payment options available to the logged-in user as a list of links. On the first
 * request, OnInit checks admin-impersonation permission, credit-card enablement and the setup of
 * other payment types. Any failure is reported through ProcessSystemError, the content is hidden,
 * and the method returns before InitializeComponent attaches Page_Load, so Setup never runs for
 * that request. Otherwise Setup binds the user's payment options to the repeater, and
 * repeaterListOptions_ItemDataBound turns each row into an Events link, a MakePayment link, or an
 * in-page anchor that opens the payment popup in script.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Renvivik.Utilities;
using Renvivik.CalnoNor.Manager;
using DevExpress.Web;
using static Renvivik.Common.SynComPort.PortalGlobal;
using Renvivik.Extensions;
using Renvivik.CalnoNor.Web.userControls;

namespace Renvivik.CalnoNor.Web
{
    #region Class: PaymentListing
    /// <summary>
    /// PaymentListing
    /// </summary>
    public partial class PaymentListing : PaymentBasePage
    {
        #region OnInit

        /// <summary>
        /// Raises the Init event of the Page control.
        /// </summary>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // The checks run only on the first request; postbacks skip them and go straight to
            // attaching Page_Load.
            if (!IsPostBack)
            {
                bool validated = true;

                // Each failed check throws with a ready-made message, so the single catch below
                // both records the error and marks the page as not validated.
                try
                {
                    if (!SecurityManager.IsAdminImpersonateAllowPaymentPlansPage())
                    {
                        throw new Exception(RenvivikStringUtils.ConstructPortalErrorMessage(RenvivikStringUtils.PortalErrorMessage.AdminImpersonateNoPermissionPage, ""));
                    }

                    if (!PaymentManager.IsCreditCardEnabledFlag())
                    {
                        throw new Exception(PaymentManager.GetPaymentErrorMessage(PaymentManager.ErrorType.NoCreditCardEnabled));
                    }

                    if (!PaymentManager.IsPaymentTypeOthersSetupCorrectly())
                    {
                        throw new Exception(PaymentManager.GetPaymentErrorMessage(PaymentManager.ErrorType.OtherTypesPaymentNotSetup));
                    }
                }
                catch (Exception ex)
                {
                    validated = false;
                    ProcessSystemError(ex);
                }

                // Both the custom top HTML and the main content are hidden. The early return skips
                // InitializeComponent, so no Load handler is attached and the repeater is never
                // bound.
                if (!validated)
                {
                    customHTMLTopLiteral.Visible = false;
                    placeholderContent.Visible = false;
                    return;
                }
            }
            InitializeComponent();
        }
        #endregion

        #region Initialization

        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.Page_Load);
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Handles the ItemDataBound event of the repeaterListOptions control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Web.UI.WebControls.RepeaterItemEventArgs"/> instance containing the event data.</param>
        protected void repeaterListOptions_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            ListItemType itemType = e.Item.ItemType;
            // Header, footer and separator rows carry no data row, so only data items are
            // configured.
            if (itemType == ListItemType.AlternatingItem || itemType == ListItemType.Item)
            {
                RepeaterItem item = e.Item;
                DataRowView myDataView = item.DataItem as DataRowView;

                int levelTwoSeq = myDataView["OnlinePaymentOptionLevelTwoSeq"].IToInt();
                string onlinePaymentOption = myDataView["CommunityPortalActivityLabel"].IToString();
                string paymentOptionsLevelThreeJSON = PaymentManager.CreatePaymentOptionsLevelThreeJSON(0, levelTwoSeq, true);
                string optionDesc = myDataView["KeyDescription"].IToString();
                string optionCode = myDataView["PaymentTypeCode"].IToString();

                // The placeholders are not in argument order, and {1} and {3} are emitted without
                // quotes. For example, desc "Fees", seq 5, code "FEE" produces
                // ShowMakePaymentPopupForFunds("FEE", null, "Fees", 5, "<label>", <json>), with
                // the level-three JSON passed as a literal script value.
                string onClickAction = "_Syn.MakeAPaymentPopup.ShowMakePaymentPopupForFunds(\"{4}\", null, \"{0}\", {1}, \"{2}\", {3})".IFormat(optionDesc, levelTwoSeq, onlinePaymentOption, paymentOptionsLevelThreeJSON, optionCode);

                HyperLink hyperlinkOption = item.FindControl("hyperlinkOption") as HyperLink;
                hyperlinkOption.Text = optionDesc;

                // "EVT" rows link to the Events page filtered by this level-two sequence. "DEB"
                // rows link to MakePayment. Every other code becomes a popup anchor.
                if (optionCode == "EVT")
                {
                    hyperlinkOption.NavigateUrl = PageManager.FormatPortalUrl("Events.aspx?OnlinePaymentOptionLevelTwoSeq={0}".IFormat(levelTwoSeq));
                }
                else if (optionCode == "DEB")
                {
                    if (!DebtorManager.GetDebtorStudentOrSubLedgerDataTable().IGotRows())
                    {
                        // hide the option if no students are linked to this user login
                        item.Visible = false;
                        return;
                    }

                    hyperlinkOption.NavigateUrl = PageManager.FormatPortalUrl("MakePayment.aspx");
                }
                else
                {
                    // The href and name are both "#" plus the description, for example "#Fees".
                    // Clicking therefore stays on the page, and the onclick script opens the
                    // popup.
                    hyperlinkOption.NavigateUrl = "#{0}".IFormat(optionDesc);
                    hyperlinkOption.Attributes.Add("name", "#{0}".IFormat(optionDesc));
                    hyperlinkOption.Attributes.Add("onclick", onClickAction);
                }

                Literal literalOptionIconClass = item.FindControl("literalOptionIconClass") as Literal;
                // The raw payment type code, such as "EVT" or "DEB", becomes this literal's text.
                literalOptionIconClass.Text = optionCode;
            }
        }

        /// <summary>
        /// Handles the Load event of the Page control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            Setup();
        }

        #endregion

        #region Implementation

        private void Setup()
        {
            if (!IsPostBack)
            {
                DataTable paymentOptionsDataTable = PaymentManager.GetPaymentOptions(SynComPortSessionManager.Model.CurrentLoggedInUserID);
                // With no options for the user, a no-payment-methods error is shown and the
                // repeater is not bound. The top HTML literal is also left unset.
                if (!paymentOptionsDataTable.IGotRows())
                {
                    ProcessSystemError(new Exception(PaymentManager.GetPaymentErrorMessage(PaymentManager.ErrorType.NoPaymentMethodsAvailable)));
                    placeholderContent.Visible = false;
                    return;
                }
                // The top HTML is set only when options exist, and is taken from the Payments
                // tab's configuration.
                customHTMLTopLiteral.Text = VisualManager.GetTopHTML(PortalTabsEnum.Payments);
                repeaterListOptions.DataSource = paymentOptionsDataTable;
                repeaterListOptions.DataBind();
            }
        }

        #endregion
    }
    #endregion
}
