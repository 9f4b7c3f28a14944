/*
 * Renders the payment-plan selection page for the logged-in debtor and records the chosen plan,
 * administration method (self or school) and voluntary donations in the session model that the
 * later payment pages read. OnInit checks access on the first request and wires Page_Load.
 * Page_Load works out the no-discount reason and calls Setup, which loads plan, balance and
 * donation data from PortalPaymentPlanManager, binds the balance grid and the plan list views,
 * fills the hidden-field store (ProcessData), reads it back into the model
 * (UpdateDebtorsSelectionModel) and builds the review message. The callback panel runs Setup again
 * with the method, plan and donation choices posted from client script. HiddenfieldPaymentPlans
 * and the session-held DonationSelectionInstalments carry state between server rendering, client
 * script and later requests.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using DevExpress.Web;
using Renvivik.Common.SynComPort;
using Renvivik.Extensions;
using Renvivik.CalnoNor.Manager;
using Renvivik.CalnoNor.Web.userControls;
using Renvivik.Utilities;
using QUATAVIO.WebControls;
using static Renvivik.Common.SynComPort.PortalGlobal;
using static Renvivik.CalnoNor.Manager.PortalPaymentPlanManager;
using DevExpress.Utils;
using System.Runtime.CompilerServices;

namespace Renvivik.CalnoNor.Web
{
    public partial class PaymentPlans : PaymentBasePage
    {
        #region
        protected int _MethodOneNumbering = 1;
        protected int _MethodTwoNumbering = 1;
        /// <summary>
        /// Rebuilt on every Setup call and then published to the session as InstallmentSelections,
        /// so the next page sees the latest selection.
        /// </summary>
        Model.DebtorSelections DebtorSelectionsModel;
        /// <summary>
        /// Counter passed to the client OnPlanSelection handler for each plan item created; it is
        /// incremented per item and reset to 1 before the list views are rebound after a callback.
        /// </summary>
        protected int _PaymentOptionNumber = 0;
        private int _debtorID = 0;
        private int _debtorStudentID = 0;
        private bool _chargingBegun = false;
        private bool _NoInstallmentsFlag = false;
        private bool _SelectPaymentPlanOnlyFlag = false;
        private PortalPaymentPlanManager.NoDiscountReason _reasonForNoDiscount = PortalPaymentPlanManager.NoDiscountReason.DiscountAvailable;
        /// <summary>
        /// Filled through a ref argument by PaymentPlanGetsDiscountsFlag; Page_Load compares it,
        /// ignoring case, with "feecode".
        /// </summary>
        private string noDiscountReason = string.Empty;
        /// <summary>
        /// Read from the balance summary row with InstalmentSeq 9000000 (column
        /// DiscountAmountBasis); every discount percentage on the page is applied to this figure,
        /// not to the plan total.
        /// </summary>
        private decimal _discountBasis = 0.0M;
        private bool _activePlansFlag = false;
        private bool _debtorHasPlansFlag = false;
        private bool _activeNoSelectablePlanFlag = false;
        private bool _debtorDiscountFlag = true;
        /// <summary>
        /// Number of active voluntary contribution plan rows; when above zero, the voluntary
        /// contribution spans in each plan item are shown.
        /// </summary>
        private int _voluntaryContributionCount = 0;

        /// <summary>
        /// Maps a donation combo box ID such as "ComboboxDonation_7" to its value in
        /// "optionSeq:amount" form; filled from the callback payload, or from the session
        /// selections while the grid cells are prepared.
        /// </summary>
        private Dictionary<string, string> _donationDic;
        /// <summary>
        /// Cleared at the start of each Setup and refilled as each donation combo is created, keyed
        /// by control ID.
        /// </summary>
        private Dictionary<string, QUATAVIOComboBox> _donationControls = new Dictionary<string, QUATAVIOComboBox>();
        /// <summary>
        /// Table 0 holds the selectable plans, table 1 the debtor's current plan, table 2 the
        /// review message templates (SelfReview / SchoolReview) and table 3 a current plan that can
        /// no longer be selected; several flags test the table count before indexing.
        /// </summary>
        private DataSet dtPaymentPlans = null;
        private DataTable dtReviewMessages = null;
        /// <summary>
        /// Rows are keyed by InstalmentSeq; special codes used here are -100 (prior owing), 9000000
        /// (fees total, also plan amount and discount basis), 9000200 and 9000195 (subtotal that
        /// gets donations added).
        /// </summary>
        private DataTable dtBalanceSummary = null;
        private DataTable dtPaymentPlansDiscountsData = null;
        private DataTable dtActiveVolConPlans = null;
        private DataTable dtDonationSelections = null;
        /// <summary>
        /// Per-request copy of the session entry; the property below always rereads the session in
        /// its getter.
        /// </summary>
        private Dictionary<int, Dictionary<int, decimal>> _DonationSelectionInstalments = null;
        #endregion

        #region Properties
        /// <summary>
        /// Resolved lazily from the logged-in user and cached on this page instance; because 0
        /// means "not resolved", a lookup that returns 0 is repeated on every access.
        /// </summary>
        public int DebtorID
        {
            get
            {
                if (_debtorID == 0)
                    _debtorID = Renvivik.CalnoNor.Manager.DebtorManager.GetDebtorID(Renvivik.CalnoNor.Manager.LoginManager.GetUserID());
                return _debtorID;
            }
        }
        /// <summary>
        /// Same lazy pattern, read from the session model's current debtor student.
        /// </summary>
        public int DebtorStudentID
        {
            get
            {
                if (_debtorStudentID == 0)
                    _debtorStudentID = Renvivik.CalnoNor.Manager.SynComPortSessionManager.Model.CurrentDebtorStudentID;
                return _debtorStudentID;
            }           
        }
        private bool ChargingBegun { get { return _chargingBegun; } set { _chargingBegun = value; } }
        private bool LinkInstalmentsAndPlansFlag { get; set; }

        public decimal TotalOwing { get; set; }

        public decimal TotalOwingPriorYears { get; set; }
        public decimal TotalOwingCurrentYear { get; set; }
        public decimal TotalOwingFeesNotCharged { get; set; }
        public decimal PlanTotalOwing { get; set; }
        /// <summary>
        /// True whenever anything is owed from prior years, for example TotalOwingPriorYears of
        /// 0.01.
        /// </summary>
        bool NoDiscountBalanceFlag
        {
            get
            {
                if (TotalOwingPriorYears > 0.0M)
                    return true;
                return false;
            }
        }
        private bool NoInstallmentsFlag { get { return _NoInstallmentsFlag;  }  set { _NoInstallmentsFlag = value; } }
        private bool SelectPaymentPlanOnlyFlag { get { return _SelectPaymentPlanOnlyFlag; } set { _SelectPaymentPlanOnlyFlag = value; } }
        private bool DebtorDiscountFlag { get { return _debtorDiscountFlag; } set { _debtorDiscountFlag = value; } }
        /// <summary>
        /// Not cached: every read queries the manager again.
        /// </summary>
        private bool AllowPortalPaymentPlansFlag { get { return Renvivik.CalnoNor.Manager.PortalPaymentPlanManager.GetAllowPortalPaymentPlansFlag(DebtorID, DebtorStudentID); } }
        /// <summary>
        /// The setter also mirrors the value into the hidden-field store so client script can read
        /// it; writing _reasonForNoDiscount directly skips that mirror.
        /// </summary>
        private Renvivik.CalnoNor.Manager.PortalPaymentPlanManager.NoDiscountReason ReasonForNoDiscount {
            get {
                return _reasonForNoDiscount;
            }
            set {
                _reasonForNoDiscount = value;
                this.SetUpHiddenFields("ReasonForNoDiscount", _reasonForNoDiscount.ToString());
            } }

        private bool ShowDiscountsFlag { get { return DebtorDiscountFlag; } }
        private decimal DiscountBasis { get { return _discountBasis; } set { _discountBasis = value; } }
        private bool ActivePlansFlag { get { return _activePlansFlag; } set { _activePlansFlag = value; } }
        private bool DebtorHasCurrentPlanFlag { get { return _debtorHasPlansFlag; } set { _debtorHasPlansFlag = value; } }

        private bool ActiveNoSelectablePlanFlag { get { return _activeNoSelectablePlanFlag; } set { _activeNoSelectablePlanFlag = value; } }

        /// <summary>
        /// Outer key is a voluntary contribution plan seq, inner dictionary holds a single option
        /// seq mapped to its annual amount, e.g. {7: {3: 120}}. When the session has no entry, the
        /// getter returns a fresh empty dictionary without storing it; only the setter writes the
        /// session.
        /// </summary>
        public Dictionary<int, Dictionary<int,decimal>> DonationSelectionInstalments {  
            get {
                if (this.Session["_DonationSelectionInstalments"] == null)
                {
                    _DonationSelectionInstalments = new Dictionary<int, Dictionary<int, decimal>>();
                    
                }
                else
                {
                    _DonationSelectionInstalments = (Dictionary<int, Dictionary<int, decimal>> )this.Session["_DonationSelectionInstalments"];
                }
                return _DonationSelectionInstalments;
            } 
            set 
            {
                _DonationSelectionInstalments = value;
                this.Session["_DonationSelectionInstalments"] = value;
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// On the first request only, resets the session selection model and checks that an
        /// impersonating admin may open this page and that card payments are enabled; a failed
        /// check is reported through ProcessSystemError and the content is hidden.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {

            base.OnInit(e);

            // Postbacks and callbacks skip these checks and go straight to wiring Page_Load.
            if (!IsPostBack)
            {
                SynComPortSessionManager.Model.InstallmentSelections = new Model.DebtorSelections();

                bool canLoadPage = true;

                try
                {
                    if (SynComPortSessionManager.Model.IsCurrentUserAnAdmin &&
                        !SecurityManager.IsAdminImpersonateAllowPaymentPlansPage())
                    {
                        throw new Exception(RenvivikStringUtils.ConstructPortalErrorMessage(RenvivikStringUtils.PortalErrorMessage.AdminImpersonateNoPermissionPage, ""));
                    }
                    else
                    {
                        if (!PaymentManager.IsCreditCardEnabledFlag())
                        {
                            throw new Exception(PaymentManager.GetPaymentErrorMessage(Renvivik.CalnoNor.Manager.PaymentManager.ErrorType.NoCreditCardEnabled, ""));
                        }
                    }
                }
                catch (Exception ex)
                {
                    canLoadPage = false;
                        
                    base.ProcessSystemError(ex);
                }

                // Returning here skips InitializeComponent, so Page_Load is never attached and no
                // plan data is loaded for a blocked request.
                if (!canLoadPage)
                {
                    customHTMLTopLiteral.Visible = false;
                    placeholderContent.Visible = false;

                    return;
                }

            }

            InitializeComponent();
            
            // Without the close button the user leaves the confirmation popup only through its own
            // buttons.
            PopUpPaymentPlansConfirm.ShowCloseButton = false;
        }

        private void InitializeComponent()
		{
            this.Load += new System.EventHandler(this.Page_Load);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Defaults to true; when true and charging has begun, selection is locked: the terms
            // checkbox and submit button are disabled and the content may be hidden.
            this.LinkInstalmentsAndPlansFlag = Renvivik.CalnoNor.Manager.ConfigManager.GetConfigValue("CommunityPortal|Pages|PaymentPlans|LinkInstalmentsAndPlansFlag", true);
            this.tdBreadCrumbsColumn.Visible = Renvivik.CalnoNor.Manager.ConfigManager.PaymentPlansBreadCrumbsEnableFlag();

            if (this.tdBreadCrumbsColumn.Visible)
            {
                UCtrlBreadCrumbs.AddBreadCrumb("001PaymentPlan", "Step 1 : Select Plan", 0, true, "", "", true, true);
                UCtrlBreadCrumbs.AddBreadCrumb("002PaymentPlan", "Step 2 : (Optional): Select payment option", 1, false, "", "", false, true);
                UCtrlBreadCrumbs.AddBreadCrumb("003PaymentPlan", "Step 3 : Confirmation", 3, false, "", "", false, true);
            }

            h2YourAccountBalanceSummary.InnerHtml = Renvivik.CalnoNor.Manager.PortalPaymentPlanManager.HeadingBalanceSummary;
            h2AvailablePaymentMethods.InnerHtml = Renvivik.CalnoNor.Manager.PortalPaymentPlanManager.AvailablePaymentMethods;
            h2SubmitSection.InnerHtml = PortalPaymentPlanManager.HeadingSubmitAndTerms;
            H2AvailablePaymentPlans.InnerHtml = PortalPaymentPlanManager.HeadingAvailablePaymentPlans;
            h2CurrentPlanNotSelectable.InnerHtml = PortalPaymentPlanManager.HeadingCurrentPlanNotSelectable;

            
            // Also fills noDiscountReason through the ref argument, which the checks below read.
            this.DebtorDiscountFlag = PortalPaymentPlanManager.PaymentPlanGetsDiscountsFlag(this.DebtorID, this.DebtorStudentID, ref noDiscountReason);

            ASPxWebControl.SetIECompatibilityMode(11);

            agreeTextLabel.Text = ConfigManager.GetConfigValue("CommunityPortal|Pages|PaymentPlans|IAgreeText", "").IToString("I have read, understood and agree to the terms and conditions.");


            // These checks run in sequence and each later match overwrites the earlier one, so for
            // a debtor matching both the fee-code reason and the plan-only flag the result is
            // PaymentPlanOnlyFlag.
            if (this.DebtorDiscountFlag)
            {
                this.ReasonForNoDiscount = PortalPaymentPlanManager.NoDiscountReason.DiscountAvailable;
            }
            if(noDiscountReason.ToLower() == "feecode")
            {
                this.ReasonForNoDiscount = PortalPaymentPlanManager.NoDiscountReason.FeeCodeFlag;
            }
            if (PortalPaymentPlanManager.GetDebtorPaymentPlanOnlyFlag(DebtorID, DebtorStudentID))
            {
                this.ReasonForNoDiscount = PortalPaymentPlanManager.NoDiscountReason.PaymentPlanOnlyFlag;
            }
            if (PortalPaymentPlanManager.GetNoDiscountForDebtorOwingFlag && this.TotalOwingPriorYears > 0.0M)
            {
                this.ReasonForNoDiscount = PortalPaymentPlanManager.NoDiscountReason.OutStandingBalance;
            }

            this.dtReviewMessages = new DataTable();
            this.dtReviewMessages.Columns.Add("PaymentPlanSeq");
            this.dtReviewMessages.Columns.Add("SchoolReview");
            this.dtReviewMessages.Columns.Add("SelfReview");

            // Writes the backing field straight to the hidden store, making sure the entry exists
            // even when none of the conditions above ran the property setter.
            this.SetUpHiddenFields("ReasonForNoDiscount", this._reasonForNoDiscount.ToString());

            // Full setup (hidden fields, default selection) happens only on the first request;
            // postbacks run Setup(false), while the callback handler runs Setup(true, ...) again
            // with posted choices.
            this.Setup(!this.IsPostBack);
            // Controls stay enabled unless both charging has begun and instalments are linked to
            // plans.
            CheckBoxTCAgree.Enabled = ((!this.ChargingBegun || !this.LinkInstalmentsAndPlansFlag));
            ButtonSubmitOptions.Enabled = (!this.ChargingBegun || !this.LinkInstalmentsAndPlansFlag);

            // A style element injected into the page head hides discount option list items in the
            // browser instead of removing them from the markup.
            if (!ShowDiscountsFlag)
            {
                HtmlGenericControl css = new HtmlGenericControl("style");
                css.ID = "StylesDynamic";
                css.InnerText = ".PortalPaymentPlans .divPaymentMethod  li.liDiscountOption{display:none;}";
                this.Page.Header.Controls.Add(css);
            }
            
            // load content for paymentplans
            if (this.ChargingBegun && PortalPaymentPlanManager.HideOptionsWhenChargedFlag)
            {
                if (this.LinkInstalmentsAndPlansFlag)
                {
                    placeholderContent.Visible = false;
                }
            }
            else if (!this.AllowPortalPaymentPlansFlag)
            {
                placeholderContent.Visible = false;
                customHTMLTopLiteral.Text = ConfigManager.GetConfigValue<string>("CommunityPortal|Pages|PaymentPlans|DebtorDisabledHTML", @"<h1 class='header'>Renvivik Community Portal Payment Plans</h1><p>Payment Plans has been disabled, please contact us via the contact us page for more information.</p>");
            }

            // The client ControlsInitialized handler is attached only on the first request while
            // selections are allowed; every other case clears it.
            if (!this.ChargingBegun || !this.LinkInstalmentsAndPlansFlag)
            {
                if (!this.IsPostBack)
                {
                    globalEventsPaymentPlans.ClientSideEvents.ControlsInitialized = "function(s,e) {{ _Syn.PortalPaymentPlans.ControlsInitialized(s,e); }}";
                    return;
                }
            }
            globalEventsPaymentPlans.ClientSideEvents.ControlsInitialized = string.Empty;


        }

        private void Setup(bool DoFullSetup)
        {
            this.Setup(DoFullSetup, null, null);
        }

        /// <summary>
        /// method is the self-administer choice and plan the plan seq posted by the callback; both
        /// are null on normal loads, leaving ProcessData to choose defaults.
        /// </summary>
        private void Setup(bool doFullSetup, bool? method, int? plan)
        {
            DataTable tblStudentsOrSubLedger = DebtorManager.GetDebtorStudentOrSubLedgerDataTable();
            bool hasChildren = Renvivik.Extensions.DataTableX.IGotRows(tblStudentsOrSubLedger);
            this._SelectPaymentPlanOnlyFlag = Renvivik.CalnoNor.Manager.PortalPaymentPlanManager.GetDebtorPaymentPlanOnlyFlag(this.DebtorID, this.DebtorStudentID);

            // A new model each call discards the previous selection; ProcessData and
            // UpdateDebtorsSelectionModel fill it afterwards.
            this.DebtorSelectionsModel = new Model.DebtorSelections();
            this.DebtorSelectionsModel.DebtorID = this.DebtorID;
            this.DebtorSelectionsModel.DebtorStudentID = this.DebtorStudentID;
            this.ChargingBegun = PortalPaymentPlanManager.GetChargingBegun(this.DebtorID, this.DebtorStudentID);
            divConfirmReviewText.InnerHtml = PortalPaymentPlanManager.PopupConfirmSelectionHTML;

            this.dtPaymentPlans = Renvivik.CalnoNor.Manager.PortalPaymentPlanManager.GetPortalPaymentPlans(this.DebtorID, this.DebtorStudentID);
            this.dtBalanceSummary = Renvivik.CalnoNor.Manager.PortalPaymentPlanManager.GetDebtorBalanceSummary(this.DebtorID, this.DebtorStudentID);
            this.dtActiveVolConPlans = Renvivik.CalnoNor.Manager.PortalPaymentPlanManager.GetDebtorVoluntaryContributionPlanOptions(true, this.DebtorID, this.DebtorStudentID);
            this._voluntaryContributionCount = this.dtActiveVolConPlans.Rows.Count;

            // Session donation selections are seeded only on the initial request, not on postbacks
            // or panel callbacks, so choices made later through the callback are not overwritten
            // by saved data.
            if (!this.IsPostBack && !CallbackPanelPlans.IsCallback)
            {

                this.dtDonationSelections = PortalPaymentPlanManager.GetDebtorVoluntaryContributionPlans(this.DebtorID, this.DebtorStudentID);

                Dictionary<int, Dictionary<int, decimal>> dic = new Dictionary<int, Dictionary<int, decimal>>();
                Dictionary<int, decimal> subDic = null;

                // First pass gives every active voluntary plan with a non-zero seq a placeholder
                // {0: 0}, so unselected plans still have an entry.
                foreach (System.Data.DataRow drVC in this.dtActiveVolConPlans.Rows)
                {
                    var volconSeq = drVC["VoluntaryContributionPlanSeq"].IToInt(0);
                    if (!dic.ContainsKey(volconSeq) && volconSeq != 0)
                    {
                        subDic = new Dictionary<int, decimal>();
                        subDic.Add(0, decimal.Zero);
                        dic.Add(volconSeq, subDic);
                    }

                }

                // Second pass replaces the inner dictionary with each saved selection, but only
                // for plans that are active; a later row for the same plan wins. Example: active
                // plans 4 and 9 with a saved row (plan 4, option 2, amount 50) gives {4: {2: 50},
                // 9: {0: 0}}.
                foreach (System.Data.DataRow dr in this.dtDonationSelections.Rows)
                {

                    var optionSeq = dr["VoluntaryContributionPlanOptionSeq"].IToInt(0);
                    var volconSeq = dr["VoluntaryContributionPlanSeq"].IToInt(0);
                    var amount = dr["DefaultAnnualContributionAmount"].IToDecimal(Decimal.Zero);

                    if (dic.ContainsKey(volconSeq))
                    {
                         subDic = new Dictionary<int, decimal>();
                         subDic.Add(optionSeq, amount);
                         dic[volconSeq] = subDic;

                    }                    
                }

                // Assigning through the property stores the dictionary in the session.
                this.DonationSelectionInstalments = dic;
                
            }

            

            // Each flag checks the table count first, so a dataset with fewer tables yields false
            // rather than an index error.
            this.ActivePlansFlag = ((this.dtPaymentPlans.Tables.Count >= 1) && this.dtPaymentPlans.Tables[0].Rows.Count != 0);
            this.DebtorHasCurrentPlanFlag = ((this.dtPaymentPlans.Tables.Count >= 2) && this.dtPaymentPlans.Tables[1].Rows.Count != 0);
            this.ActiveNoSelectablePlanFlag = ((this.dtPaymentPlans.Tables.Count >= 4) && this.dtPaymentPlans.Tables[3].Rows.Count != 0);
            this.DivRegionAvailablePaymentMethods.Visible = ActivePlansFlag;
            // Hidden with an inline style, so the region is still rendered into the page, unlike
            // DivRegionAvailablePaymentMethods, which is not rendered at all.
            if (!this.ActivePlansFlag)
                DivRegionCommitPlan.Attributes.Add("style", "display:none;");

            // Must happen before the grid is bound, because the donation cell handler uses
            // Dictionary.Add, which throws on a repeated control ID.
            _donationControls.Clear();

            // Binding runs the row and cell handlers below at this point, before ProcessData reads
            // the totals from the same table.
            GridViewBalanceSummary.DataSource = this.dtBalanceSummary;
            GridViewBalanceSummary.DataBind();

            // Only full setups run the email check, the hidden-field setup and the default plan
            // and method selection.
            if (doFullSetup)
            {
                this.ShowEmailRequiredPopup();
                this.dtPaymentPlansDiscountsData = new DataTable();
                this.ProcessData(method, plan);
                
            }

            // A current plan that can no longer be selected is explained from the first row of
            // table 3: MethodAtSelection (default "1", true meaning self-administered), AgreedDate
            // shown as full month name, two-digit day and four-digit year, and SysRolloverFlag
            // choosing the system-default wording.
            if (this.ActiveNoSelectablePlanFlag)
            {
                this.DivExpiredPlans.Visible = true;
                this.ListViewSelectedExpiredPlans.DataSource = dtPaymentPlans.Tables[3];
                this.ListViewSelectedExpiredPlans.DataBind();
                var isSelfAdminister = dtPaymentPlans.Tables[3].Rows[0]["MethodAtSelection"].IToString("1").IToBool();
                var date = Convert.ToDateTime(dtPaymentPlans.Tables[3].Rows[0]["AgreedDate"]).ToString("MMMM dd, yyyy");
                var systemDefault = dtPaymentPlans.Tables[3].Rows[0]["SysRolloverFlag"].IToString("0").IToBool();
                var admin = "You chose to meet your tuition fee obligations on [SelectedDate] by [AdministerType] and is your currently activated plan. If you would like to change your plan please contact us via the contact us page.";
                if (systemDefault)
                {
                    admin = "Because no payment plans selections were made before [DefaultSelectionData] the system chose the default plan for you. The default plans implies you elected to meet your tuition fee obligations on [SelectedDate] by [AdministerType] and is your currently activated plan. If you would like to change your plan please contact us via the contact us page.";
                }
                admin = admin.Replace("[SelectedDate]", date);
                if (isSelfAdminister)
                {
                    admin = admin.Replace("[AdministerType]", "self administering payments");
                }
                else
                {
                    admin = admin.Replace("[AdministerType]", "have us administer payments on your behalf");
                }
                this.DivActivePlanPostPublishDates.InnerHtml = "<p>{0}</p>".IFormat(admin);
                // The extra note is added only when selectable plans also exist, since only then
                // can the plan be changed here.
                if (ActivePlansFlag)
                {
                    this.DivActivePlanPostPublishDates.InnerHtml += "<p class='planNote'>{0}</p>".IFormat("<strong>Note:</strong> Your current plan will remain unless  you change your currently selected plan by selecting a new plan via the available payment methods / available plans");                    
                }

            }

            divAvailablePaymentInfo.InnerHtml = PortalPaymentPlanManager.AvailablePaymentPlansText;
            divAvailablePaymentInfo.Visible = this.ActivePlansFlag;
            divAvailablePaymentMethodsInfo.InnerHtml = Renvivik.CalnoNor.Manager.PortalPaymentPlanManager.PaymentMethodsText;

            // Binding the plan list views runs ListViewPaymentOptionsOne_ItemCreated, which
            // computes instalment figures and writes hidden fields; UpdateDebtorsSelectionModel
            // below reads those fields, so this order must be kept.
            this.ListViewSchoolAdministerdMethod.DataSource = this.dtPaymentPlans;
            this.ListViewSchoolAdministerdMethod.DataBind();
            this.ListViewSelfAdministerdMethod.DataSource = this.dtPaymentPlans;
            this.ListViewSelfAdministerdMethod.DataBind();
            this.ListViewPaymentOptionsOne.DataSource = this.dtPaymentPlans;
            this.ListViewPaymentOptionsOne.DataBind();

            

            divSubmitSelectionInfo.InnerHtml =
                Renvivik.CalnoNor.Manager.PortalPaymentPlanManager.PaymentPlansSubmitText;

            this.UpdateDebtorsSelectionModel();
            
            // The review message depends on the model just updated, including the discount string
            // and plan number.
            this.PrepMessages(this.DebtorSelectionsModel);

            this.SetTopHTML();

            string sysTimeStamp = "&Origin=paymentplans.aspx";

            // Publishes the model for the following pages and resets the marker for the payment
            // result page.
            SynComPortSessionManager.Model.InstallmentSelections = DebtorSelectionsModel;
            Session["PaymentResultPageReached"] = "False";
            // The popup Continue button leads school-administered selections to the stored-cards
            // page and self-administered ones to the payment result page with action CLIENTPAY,
            // both carrying the debtor IDs and the origin marker in the query string.
            if (!DebtorSelectionsModel.SelfAdministerFlag)
            {
                // selected admin
                buttonPopupContinue.ClientSideEvents.Click = "function(s,e){{window.location.href = 'ManageStoredCards.aspx?DebtorID={0}&DebtorStudentID={1}{2}'}}".IFormat(this.DebtorID, this.DebtorStudentID, sysTimeStamp);
            }
            else
            {
                buttonPopupContinue.ClientSideEvents.Click = "function(s,e){{window.location.href = 'PaymentResult.aspx?DebtorID={0}&DebtorStudentID={1}&action=CLIENTPAY{2}'}}".IFormat(this.DebtorID, this.DebtorStudentID, sysTimeStamp);
            }
        }

        /// <summary>
        /// Shows the not-available message when there are neither selectable plans nor a current
        /// plan, and the tab's top HTML otherwise; then, if the balance summary has no row with
        /// instalment seq "0", it hides the content and adds a configurable "no charges" message.
        /// </summary>
        private void SetTopHTML()
        {
            StringBuilder topHTML = new StringBuilder();

            if (!this.ActivePlansFlag && !DebtorHasCurrentPlanFlag){

                topHTML.Append(PortalPaymentPlanManager.GetNotAvailableMessage());
            }

           

            if (this.ActivePlansFlag || DebtorHasCurrentPlanFlag)
            {
                topHTML.Append(VisualManager.GetTopHTML(PortalTabsEnum.PaymentPlans));
            }
           
            customHTMLTopLiteral.Text = topHTML.ToString();

            
            if ( dtBalanceSummary.AsEnumerable().Where(c => c["instalmentSeq"].IToString() == "0").Count() == 0)
            {
                placeholderContent.Visible = false;
                customHTMLTopLiteral.Text += "<p>{0}</p>".IFormat(Renvivik.CalnoNor.Manager.ConfigManager.GetConfigValue("CommunityPortal|Pages|PaymentPlans|NoDebtorInstalmentsFound", "Payment Plans are disabled as no charges could be found to create a payment plan."));
            }


        }
        #endregion

        #region
        /// <summary>
        /// The callback parameter is JSON with "method", "plan" and an optional "donations" object
        /// that maps combo IDs to "optionSeq:amount" strings. The donations update the session,
        /// then Setup(true, ...) rebuilds the page with the posted method and plan.
        /// </summary>
        protected void CallbackPanelPlans_Callback(object sender, CallbackEventArgsBase e)
        {
            Dictionary<string, object> payload = new Dictionary<string, object>();

            payload = Renvivik.Extensions.ObjectX.IFromJSON<Dictionary<string, object>>(e.Parameter);

            var time = DonationSelectionInstalments;

            if (payload.ContainsKey("donations"))
            {
                this._donationDic = ObjectX.IFromJSON<Dictionary<string, string>>(payload["donations"].IToString());
                Dictionary<int, decimal> subDic;
                foreach (var donation in this._donationDic)
                {           
                    subDic = new Dictionary<int, decimal>();
                    var selector = donation.Key;
                    // The plan seq comes after the first underscore, e.g. "ComboboxDonation_7"
                    // gives 7; a key with no underscore throws IndexOutOfRangeException.
                    var volconSeq = selector.Split('_')[1].IToInt(0);
                    var optionSeq = 0;
                    var amount = 0.0M;
                    // An empty value keeps option 0 and amount 0, so a cleared combo is stored as
                    // {0: 0}; "3:120" is stored as {3: 120}.
                    if (!donation.Value.IIsNullOrEmpty())
                    {
                        optionSeq = donation.Value.Split(':')[0].IToInt(0);
                        amount = donation.Value.Split(':')[1].IToDecimal(Decimal.Zero);

                    }

                    subDic[optionSeq] = amount;
                    DonationSelectionInstalments[volconSeq] = subDic;
                    // Self-assignment runs the setter so the updated dictionary is written back to
                    // the session.
                    DonationSelectionInstalments = DonationSelectionInstalments;
                }

                
            }
            // Both "method" and "plan" must be in the payload; the dictionary indexer throws
            // KeyNotFoundException otherwise.
            this.Setup(true, payload["method"].IToString().IToBool(), payload["plan"].IToString().IToInt());
            // Setup already bound the lists with the counter starting at 0; rebinding with it
            // reset to 1 makes the numbers passed to the client start at 1.
            _PaymentOptionNumber = 1;
            this.ListViewPaymentOptionsOne.DataBind();
            this.ListViewSelfAdministerdMethod.DataBind();
            this.ListViewSchoolAdministerdMethod.DataBind();

            // Called explicitly because the LayoutCreated handlers apply the selected styling only
            // on the first request.
            this.IsSelfAdministeredMethodSelected();
            this.IsSchoolAdministeredMethodSelected();
        }

        /// <summary>
        /// Copies the hidden-field values written by ProcessData, ReturnDiscounts,
        /// DivideByInstallments and the plan item handler (or posted back from the client) into the
        /// selection model.
        /// </summary>
        private void UpdateDebtorsSelectionModel()
        {
            string fieldName = string.Empty;

            string planTotal = (string.Empty + HiddenfieldPaymentPlans.Get("PlanTotalOwing"));
            // Reformatted as current-culture currency with two decimals, e.g. "1500" becomes
            // $1,500.00 under a US culture; the model keeps it as a string.
            planTotal = planTotal.IToDecimal().ToString("C2");
            DebtorSelectionsModel.BalanceAtSelection = planTotal;
            // -1 stands for no plan selected and is what the option helpers test for.
            DebtorSelectionsModel.PaymentPlanSeq = (string.Empty + HiddenfieldPaymentPlans.Get("SelectedPlanSeq")).IToInt(-1);
            // Plan-only debtors are always school-administered, whatever the client posted;
            // otherwise the posted flag defaults to true.
            if (SelectPaymentPlanOnlyFlag)
            {
                DebtorSelectionsModel.SelfAdministerFlag = false;
            }
            else
            {
                DebtorSelectionsModel.SelfAdministerFlag =(string.Empty + HiddenfieldPaymentPlans.Get("SelfAdministerFlag")).IToBool(true);
            }
           

            if (DebtorSelectionsModel.SelfAdministerFlag)
            {

                // Field names pair the administer prefix with the plan seq, e.g.
                // "selfDiscountOffValue_12", matching the names ReturnDiscounts writes.
                fieldName = ("selfDiscountOffValue_" + DebtorSelectionsModel.PaymentPlanSeq);
                if (HiddenfieldPaymentPlans.Contains(fieldName))
                {
                    DebtorSelectionsModel.DiscountAtSelection = HiddenfieldPaymentPlans.Get(fieldName).ToString();
                }
            }
            else
            {
                fieldName = ("schoolDiscountOffValue_" + DebtorSelectionsModel.PaymentPlanSeq);
                if (HiddenfieldPaymentPlans.Contains(fieldName))
                {
                    DebtorSelectionsModel.DiscountAtSelection = HiddenfieldPaymentPlans.Get(fieldName).ToString();
                }
            }


            fieldName = ("InstalmentFigure");
            if (HiddenfieldPaymentPlans.Contains(fieldName))
            {
                DebtorSelectionsModel.InstalmentFigure = HiddenfieldPaymentPlans.Get(fieldName).ToString();
            }

            fieldName = ("InstalmentFigureBeforeDiscount");
            if (HiddenfieldPaymentPlans.Contains(fieldName))
            {
                DebtorSelectionsModel.InstalmentFigureBeforeDiscount = HiddenfieldPaymentPlans.Get(fieldName).ToString();
            }

            fieldName = ("UseDiscountedPaymentAmountFlag");
            if (HiddenfieldPaymentPlans.Contains(fieldName))
            {
                DebtorSelectionsModel.UseDiscountedPaymentAmountFlag = HiddenfieldPaymentPlans.Get(fieldName).IToBool();
            }

            fieldName = ("NumberOfInstalments");
            if (HiddenfieldPaymentPlans.Contains(fieldName))
            {
                DebtorSelectionsModel.NumberOfInstalments = HiddenfieldPaymentPlans.Get(fieldName).IToInt();
            }

            // The plan number is the 1-based position of the selected seq in table 0, e.g. seq 12
            // in the third row gives 3; with no match the model's existing value is left as it is.
            int i = 0;
            foreach(DataRow dr in dtPaymentPlans.Tables[0].Rows)
            {
                i += 1;
                if (dr["PaymentPlanSeq"].IToInt(0) == DebtorSelectionsModel.PaymentPlanSeq)
                {
                    DebtorSelectionsModel.PaymentPlanNumberAtSelection = i;
                    break;
                }
            
            
            }
            // Copied only when there is at least one donation entry.
            if (this.DonationSelectionInstalments.Count > 0)
            {
                DebtorSelectionsModel.DonationSelectionInstalments = this.DonationSelectionInstalments;
            }
        }

        protected void ButtonLinkToManagedStroedCards_Click(object sender, EventArgs e)
        {
            PageManager.Redirect("~/ManageStoredCards.aspx?Origin=paymentplans.aspx&reset=0");
        }

        /// <summary>
        /// Current grid row, set by the row handler and read by the donation cell handler for its
        /// Desc and labelText values.
        /// </summary>
        DataRow _dr = null;
        /// <summary>
        /// The data-cell handler currently attached to the grid, swapped for every row according to
        /// its AmountType.
        /// </summary>
        private ASPxGridViewTableDataCellEventHandler CellCall;
        /// <summary>
        /// InstalmentSeq of the current row as a lower-case string, compared against the special
        /// summary codes.
        /// </summary>
        private string _rowIntCode;

        /// <summary>
        /// Tags summary rows with CSS classes by InstalmentSeq and attaches exactly one cell
        /// handler chosen by AmountType ("amount", "subamount", "donation"); any other type leaves
        /// no handler attached for that row.
        /// </summary>
        protected void GridViewBalanceSummary_HtmlRowPrepared(object sender, ASPxGridViewTableRowEventArgs e)
        {
            _dr = GridViewBalanceSummary.GetDataRow(e.VisibleIndex);
            var type = _dr["AmountType"].IToString().ToLower();
            _rowIntCode = _dr["InstalmentSeq"].IToString().ToLower();

            if (this.CellCall != null) { 
                //CellCall should be null here but for some reason it is not so I cant remove/unsubscirn from it if I dont do this check.
                this.GridViewBalanceSummary.HtmlDataCellPrepared -= CellCall;
            }

            // Codes -100, 9000000, 9000200 and 9000195 are bold summary rows and get the extra
            // classes previousOwning, feesTotal, OwningForPlan and SubTotal respectively.
            if (_rowIntCode == "-100" || _rowIntCode == "9000000" || _rowIntCode == "9000200" || _rowIntCode == "9000195")
            {
                var addClass = string.Empty;

                switch (_rowIntCode)
                {
                    case "-100":
                        addClass = "previousOwning";
                        break;
                    case "9000000":
                        addClass = "feesTotal";
                        break;
                    case "9000200":
                        addClass = "OwningForPlan";
                        break;
                    case "9000195":
                        addClass = "SubTotal";
                        break;

                }
                e.Row.CssClass += " summaryRow boldRow {0}".IFormat(addClass);
            }
            else
            {

                e.Row.CssClass += " summaryRow";
            }

            switch (type)
            {
                case "amount":
                   
                    CellCall = new ASPxGridViewTableDataCellEventHandler(GridViewBalanceSummary_Amount_HtmlDataCellPrepared);
                    this.GridViewBalanceSummary.HtmlDataCellPrepared += CellCall;
                    break;
                case "subamount":
                   CellCall = new ASPxGridViewTableDataCellEventHandler(GridViewBalanceSummary_SubAmount_HtmlDataCellPrepared);
                    this.GridViewBalanceSummary.HtmlDataCellPrepared += CellCall;
                    break;
                case "donation":
                   
                    CellCall = new ASPxGridViewTableDataCellEventHandler(GridViewBalanceSummary_Donation_HtmlDataCellPrepared);
                    this.GridViewBalanceSummary.HtmlDataCellPrepared += CellCall;
                    break;
                default:
                    CellCall = null;
                    break;
            }
        }

        /// <summary>
        /// Shows the Amount column as currency and blanks SubAmount; the label is inserted as the
        /// inner HTML of a div rather than as cell text.
        /// </summary>
        protected void GridViewBalanceSummary_Amount_HtmlDataCellPrepared(object sender, ASPxGridViewTableDataCellEventArgs e)
        {
            switch (e.DataColumn.FieldName.ToLower())
            {
                case "amount":
                    // On the subtotal row the donations total is added to the page's
                    // PlanTotalOwing property itself, not to a local copy, and that running total
                    // is what gets displayed.
                    if (_rowIntCode == "9000195")
                    {
                        this.PlanTotalOwing += this.GetDonationsTotal();
                        e.Cell.Text = this.PlanTotalOwing.IToCurrencyString();
                    }
                    else
                    {
                        e.Cell.Text = e.CellValue.IToCurrencyString();
                    }
                    e.Cell.CssClass += " moneyValue Amount ";
                    break;
                case "subamount":
                    e.Cell.CssClass += " moneyValue SubAmount ";
                    e.Cell.Text = string.Empty;                    
                    break;

                case "labeltext":
                    e.Cell.Text = "";
                    HtmlGenericControl div = new HtmlGenericControl("div");
                    div.InnerHtml = e.CellValue.IToString("");
                    e.Cell.Controls.Add(div);
                    break;

                case "desc":
                    e.Cell.CssClass += " amountDescription ";
                    break;
            }
        }

        /// <summary>
        /// Mirror of the amount handler: SubAmount is shown as currency and the Amount column is
        /// blanked.
        /// </summary>
        protected void GridViewBalanceSummary_SubAmount_HtmlDataCellPrepared(object sender, ASPxGridViewTableDataCellEventArgs e)
        {
            switch (e.DataColumn.FieldName.ToLower())
            {
                case "subamount":
                    e.Cell.CssClass += " moneyValue SubAmount ";
                    e.Cell.Text = e.CellValue.IToCurrencyString();
                    break;

                case "labeltext":
                    e.Cell.Text = "";
                    HtmlGenericControl div = new HtmlGenericControl("div");
                    div.InnerHtml = e.CellValue.IToString("");
                    e.Cell.Controls.Add(div);
                    break;

                case "desc":
                    e.Cell.CssClass += " subAmountDescription ";
                    break;

                case "amount":
                    e.Cell.Text = "";
                    break;
            }
        }

        /// <summary>
        /// Donation rows carry "options:&lt;plan seq&gt;" in labelText; that becomes a combo box of
        /// the plan's options whose values take the form "optionSeq:amount", with an optional info
        /// bubble taken from the Desc text after a '|'.
        /// </summary>
        protected void GridViewBalanceSummary_Donation_HtmlDataCellPrepared(object sender, ASPxGridViewTableDataCellEventArgs e)
        {
            switch (e.DataColumn.FieldName.ToLower())
            {
                case "labeltext":

                    if (e.CellValue.IToString().IBeginsWith("options:", true))
                    {
                        var dropDown = new QUATAVIOComboBox();
                        var volconSeq = e.CellValue.IToString("").ToLower().Replace("options:", string.Empty);
                        var volconOptions = PortalPaymentPlanManager.GetVoluntaryDonationOptions(volconSeq.IToInt(0), this.DebtorID, this.DebtorStudentID);

                        dropDown.DataSource = volconOptions;

                        dropDown.ValueField = "Code";
                        dropDown.TextField = "Description";
                        dropDown.TextFormatString = "{1}";
                        dropDown.DataBind();
                        dropDown.ID = "ComboboxDonation_{0}".IFormat(volconSeq);
                        dropDown.CssClass += " comboboxDonation ";
                        dropDown.Width = 260;
                        dropDown.ClientEnabled = ActivePlansFlag;

                        foreach (DataRow dr in volconOptions.Rows)
                        {
                            // Preselects the first option flagged as default; saved or posted
                            // choices below can override it.
                            if (dr["DefaultFlag"].IToInt(0) == 1)
                            {
                                dropDown.Items.FindByValue(dr["code"].IToString()).Selected = true;
                                break;
                            }
                        }
                        // This final assignment decides enablement: the combo is enabled on the
                        // client only while charging has not begun.
                        dropDown.ClientEnabled = !this.ChargingBegun;
                        dropDown.ClientSideEvents.Init = "function(s,e){{  _Syn.PortalPaymentPlans.OnDonationOnInit(s.GetValue(), s, '{0}');}}"
                            .IFormat(dropDown.ID);
                        dropDown.ClientSideEvents.SelectedIndexChanged = "function(s,e){{_Syn.PortalPaymentPlans.OnDonationSelection(s.GetValue(), s, '{0}');}}"
                            .IFormat(dropDown.ID);
                        // On the initial render, a saved session choice for this plan selects
                        // every item whose value starts with "<optionSeq>:" and records it in
                        // _donationDic; e.g. session {7: {3: 120}} selects "3:120" and sets
                        // _donationDic["ComboboxDonation_7"]. On later requests the value posted
                        // through the callback is restored instead.
                        if (!this.IsPostBack && !this.GridViewBalanceSummary.IsCallback && 
                            this.DonationSelectionInstalments.Count > 0 &&
                            this.DonationSelectionInstalments.ContainsKey(volconSeq.IToInt()))
                        {
                            if (this._donationDic == null)
                            {
                                _donationDic = new Dictionary<string, string>();
                            }
                            foreach (ListEditItem li in dropDown.Items)
                            {
                                int optionSeq = this.DonationSelectionInstalments[volconSeq.IToInt()].First().Key;
                                if (li.Value.IToString().StartsWith("{0}:".IFormat(optionSeq.IToString())))
                                {
                                    li.Selected = true;
                                    _donationDic[dropDown.ID] = li.Value.IToString();
                                }
                            }

                        }
                        else if (this._donationDic != null && this._donationDic.ContainsKey(dropDown.ID))
                        {
                            dropDown.SelectedValue = this._donationDic[dropDown.ID];
                        }
                        // Throws if the same ID is added twice in one binding, which is why Setup
                        // clears this dictionary first.
                        this._donationControls.Add(dropDown.ID,dropDown);
                        e.Cell.Text = string.Empty;
                        e.Cell.Controls.Add(dropDown);



                    // Desc is split on '|': the text after the first pipe, when present and not
                    // empty, becomes an info bubble, while the "desc" case shows the part before
                    // it.
                    string[] defIndex;
                        defIndex = _dr["Desc"].IToString().Split('|');
                        if (defIndex.Length > 1 && !defIndex[1].IIsNullOrEmpty())
                        {
                            HtmlGenericControl divInfo = new HtmlGenericControl("div");
                            divInfo.ID = "div{0}".IFormat(e.CellValue);
                            divInfo.Attributes.Add("class", "donationInfo");
                            HtmlGenericControl inner = new HtmlGenericControl("div");
                            inner.Attributes.Add("class", "infoText");
                            inner.InnerHtml = defIndex[1];
                            HtmlGenericControl pointer = new HtmlGenericControl("div");
                            pointer.Attributes.Add("class", "pointer");
                            divInfo.Controls.Add(inner);
                            divInfo.Controls.Add(pointer);
                            e.Cell.Controls.Add(divInfo);
                        }
                    }

                    break;

                case "subamount":
                    // Tags the amount cell with refPlan_<plan seq> taken from the row's "options:"
                    // label, linking it to the matching combo.
                    var donationInstalmentRow = this._dr["labelText"].IToString().Replace("options:", string.Empty);
                    e.Cell.CssClass += " moneyValue SubAmount refPlan_{0}".IFormat(donationInstalmentRow);
                    e.Cell.Text = e.CellValue.IToCurrencyString();
                    break;

                case "desc":
                    e.Cell.CssClass += " donationDescription ";
                    string[] str;
                    str = e.CellValue.IToString().Split('|');
                    e.Cell.Text = str[0];
                    break;

                case "amount":
                    e.Cell.Text = string.Empty;
                    break;
            }
        }

        /// <summary>
        /// Picks the review template for the selected plan seq and method from table 2 and fills
        /// its tokens; nothing happens when there are no selectable plans.
        /// </summary>
        private void PrepMessages(Model.DebtorSelections m)
        {
            if (!ActivePlansFlag) { return; }
            System.Text.StringBuilder messageString = new System.Text.StringBuilder();
            foreach (DataRow dr in this.dtPaymentPlans.Tables[2].Rows)
            {
                if (dr["PaymentPlanSeq"].IToInt(-1) == m.PaymentPlanSeq)
                {
                    if (m.SelfAdministerFlag)
                    {
                        messageString.Append(dr["SelfReview"].IToString());
                        break;
                    }
                    else
                    {
                        messageString.Append(dr["SchoolReview"].IToString());
                        break;
                    }
                }
            }
            // Discount tokens are filled only for a non-null discount other than "$0.00". Example:
            // InstalmentFigure "250.00" with discount "$30.00" gives InstallmentFigureLessDiscount
            // 220 as currency.
            if (m.DiscountAtSelection != null && m.DiscountAtSelection != "$0.00")
            {

                messageString.Replace("{DiscountValue}", m.DiscountAtSelection.IToCurrencyString());
                messageString.Replace("{InstallmentFigureLessDiscount}", (m.InstalmentFigure.IToDecimal() - m.DiscountAtSelection.Replace("$", "").IToDecimal()).IToCurrencyString());
                
            }
            messageString.Replace("{PaymentPlanNumber}", m.PaymentPlanNumberAtSelection.IToString("0"));
            messageString.Replace("{PaymentFigure}", m.InstalmentFigure.IToCurrencyString());
            messageString.Replace("{FullAmountOwing}", m.BalanceAtSelection); 

            
            // Without discounts, the regex removes the text from the first span with class
            // discountInfo up to the last closing span on the same line, since .* is greedy and
            // does not cross line breaks.
            if (DebtorDiscountFlag == false || m.DiscountAtSelection == "0")
            {
                string strPattern = "<span class\\=\\\"discountInfo\\\">.*</span>";
                string result = System.Text.RegularExpressions.Regex.Replace(messageString.ToString(), strPattern, string.Empty);
                this.divReviewMessageTemplate.InnerHtml = result;
                this.DebtorSelectionsModel.PaymentResultMessage = result;
            }
            else
            {
                this.divReviewMessageTemplate.InnerHtml = messageString.ToString();
                this.DebtorSelectionsModel.PaymentResultMessage =  messageString.ToString();
            }
            

        }

        /// <summary>
        /// Ensures the hidden fields exist, reads totals from the balance summary and chooses the
        /// starting plan and method. The current plan (table 1) wins, then the first selectable
        /// plan; plan-only debtors are forced to school administration; callback values override
        /// all of these, so a posted method can still set self-administered for a plan-only debtor.
        /// </summary>
        private void ProcessData(bool? Method, int? Plan)
        {
            // Called with an empty value, so an existing or posted value is kept and the field is
            // only created when missing.
            this.SetUpHiddenFields("SelectedPlanSeq");
            this.SetUpHiddenFields("jscriptMessage");
            this.SetUpHiddenFields("SelfAdministerFlag");
            this.SetUpHiddenFields("AllowSelections", (!this.ChargingBegun || !this.LinkInstalmentsAndPlansFlag).IToString(true));
            this.SetUpHiddenFields("NoDiscountFlag", this.NoInstallmentsFlag.ToString());
            this.SetUpHiddenFields("ChargingBegun", this.ChargingBegun.ToString());
            this.SetUpHiddenFields("SchoolName", ConfigManager.GetSchoolName());
            this.SetUpHiddenFields("boolUserGetsDiscountFlag", DebtorDiscountFlag.IToString(true));
            this.SetUpHiddenFields("NoDiscountForFeeCodeFlagMessage", PortalPaymentPlanManager.NoDiscountForFeeCodeFlagMessage);

            this.SetUpHiddenFields("ChargingHasBegunMessage", PortalPaymentPlanManager.ChargingHasBegunMessage);

            this.SetUpHiddenFields("SelectedInstalmentAmount", "0");

            // Totals come from the special balance summary rows: prior owing from -100/Amount, and
            // plan total and discount basis from 9000000.
            this.TotalOwingPriorYears = this.GetPlanTotal("-100", "Amount");
            this.PlanTotalOwing = this.GetPlanTotal("9000000", "PaymentPlanAmount");
            this.DiscountBasis = this.GetPlanTotal("9000000", "DiscountAmountBasis");

            if (this.dtPaymentPlans.Tables.Count >= 2 && this.dtPaymentPlans.Tables[1].Rows.Count > 0)
            {
                DataRow dr = this.dtPaymentPlans.Tables[1].Rows[0];
                this.DebtorSelectionsModel.PaymentPlanSeq = dr["PaymentPlanSeq"].IToInt(-1);
                // The current plan's own method is used only when the debtor gets discounts;
                // otherwise school administration is assumed.
                if (this.DebtorDiscountFlag)
                {
                    this.DebtorSelectionsModel.SelfAdministerFlag = dr["SelfAdministerFlag"].IToBool(true);
                }
                else
                {
                    this.DebtorSelectionsModel.SelfAdministerFlag = false;
                }
            }
            else if (this.dtPaymentPlans.Tables[0].Rows.Count > 0)
            {
                DataRow dr = this.dtPaymentPlans.Tables[0].Rows[0];
                this.DebtorSelectionsModel.PaymentPlanSeq = dr["PaymentPlanSeq"].IToInt(-1);
                this.DebtorSelectionsModel.SelfAdministerFlag = true;
            }
            
            this.HiddenfieldPaymentPlans.Set("SelectPaymentPlanOnlyFlag", SelectPaymentPlanOnlyFlag.ToString().ToLower());
            if (SelectPaymentPlanOnlyFlag)
            {
                this.DebtorSelectionsModel.SelfAdministerFlag = false;
            }
            if (Method.HasValue)
            {
                this.DebtorSelectionsModel.SelfAdministerFlag = (bool)Method;
            }
            if (Plan.HasValue)
            {
                this.DebtorSelectionsModel.PaymentPlanSeq = (int)Plan;
            }

            // Set directly on the store, so these two fields are always overwritten, unlike
            // SetUpHiddenFields, which keeps existing values when given an empty one.
            this.HiddenfieldPaymentPlans.Set("SelectedPlanSeq", this.DebtorSelectionsModel.PaymentPlanSeq);
            this.HiddenfieldPaymentPlans.Set("SelfAdministerFlag", this.DebtorSelectionsModel.SelfAdministerFlag);
            
            
            this.SetUpHiddenFields("PlanTotalOwing", this.PlanTotalOwing.ToString());
            this.SetUpHiddenFields("PlanTotalOwingAsCurrency", this.PlanTotalOwing.ToString("C"));
            this.SetUpHiddenFields("TotalOwing", this.TotalOwing.ToString());
            this.SetUpHiddenFields("TotalOwingAsCurrency", this.TotalOwing.ToString("C"));
            this.SetUpHiddenFields("TotalOwingPriorYears", this.TotalOwingPriorYears.ToString());
            this.SetUpHiddenFields("TotalOwingCurrentYear", this.TotalOwingCurrentYear.ToString());
            this.SetUpHiddenFields("TotalOwingFeesNotCharged", this.TotalOwingFeesNotCharged.ToString());
        }

        /// <summary>
        /// Returns the given column of the first row whose InstalmentSeq text equals the code,
        /// converted to decimal with 0 as fallback; returns 0 when no row matches.
        /// </summary>
        private decimal GetPlanTotal(string valueCode, string type)
        {
            foreach (DataRow dr in this.dtBalanceSummary.Rows)
            {
                if (dr["InstalmentSeq"].ToString() == valueCode)
                {
                    return dr[type].IToDecimal(decimal.Zero);
                }
            }
            return decimal.Zero;

        }

        /// <summary>
        /// Adds the field if missing; an existing field is replaced only by a non-empty value, so
        /// calls with "" just make sure the field exists. Example: a posted "SelectedPlanSeq" of
        /// "12" survives SetUpHiddenFields("SelectedPlanSeq").
        /// </summary>
        private void SetUpHiddenFields(string propertyName, string value)
        {
            if (!HiddenfieldPaymentPlans.Contains(propertyName))
            {
                HiddenfieldPaymentPlans.Add(propertyName, value);
            }
            else
            {
                if (!value.IIsNullOrEmpty()) // This will just insure that we do not override what we want from calling methods.
                {
                    HiddenfieldPaymentPlans.Remove(propertyName);
                    HiddenfieldPaymentPlans.Add(propertyName, value);
                }
            }
        }

        private void SetUpHiddenFields(string propertyName)
        {
            this.SetUpHiddenFields(propertyName, string.Empty);
        }

        /// <summary>
        /// Markup helper returning the checked attribute text for the selected plan; with no
        /// selection (-1) nothing is checked.
        /// </summary>
        protected string IsInstalmentOptionChecked(string PaymentOptionSeq)
        {
            if (this.DebtorSelectionsModel.PaymentPlanSeq == -1)
                return "";

            if (PaymentOptionSeq.IToInt(-1) == DebtorSelectionsModel.PaymentPlanSeq)
            {
                return "checked='checked'";
            }
            else
            {
                return "";
            }

        }

        /// <summary>
        /// Returns the CSS class name used on plan items; every item is NotSelected while no plan
        /// is selected.
        /// </summary>
        protected string IsInstalmentOptionSelected(int PaymentPlanSeq)
        {
            if (this.DebtorSelectionsModel.PaymentPlanSeq == -1)
                return "NotSelected";

            if (PaymentPlanSeq == DebtorSelectionsModel.PaymentPlanSeq)
            {
                return "Selected";
            }
            else
            {
                return "NotSelected";
            }
        }

        protected bool IsInstalmentOptionSelectedBool(int PaymentPlanSeq)
        {
            if (PaymentPlanSeq == DebtorSelectionsModel.PaymentPlanSeq)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// "1" gives "Single Payment", "6" gives "6 Payments"; any text that does not parse to 1 is
        /// echoed into the plural form.
        /// </summary>
        protected string ReturnInstalmentsHeadingText(string numberOfInstalments)
        {
            if (numberOfInstalments.IToInt(0) == 1)
                return "Single Payment";
            else
                return String.Format("{0} Payments", numberOfInstalments);
        }
       
        /// <summary>
        /// method true means self (user) administered and reads UserAdministerDiscount, otherwise
        /// SchoolAdministerDiscount. Returns 0 when the plan does not use discounted amounts, is
        /// not found (SingleOrDefault yields false) or discounts are hidden; more than one row with
        /// the same seq makes SingleOrDefault throw.
        /// </summary>
        private decimal GetDiscountPercentage(bool method, int planSeq)
        {
            string discountType = "SchoolAdministerDiscount";
            if (method) // if user administered
            {
                discountType = "UserAdministerDiscount";
            }

            if (!(from d in dtPaymentPlans.Tables[0].AsEnumerable()
                  where d.Field<int>("PaymentPlanSeq") == planSeq
                  select d.Field<bool>("UseDiscountedPaymentAmountFlag")).SingleOrDefault()
                || !this.ShowDiscountsFlag)
            {
                return decimal.Zero;
            }
            else
            {
                return (from d in dtPaymentPlans.Tables[0].AsEnumerable()
                        where d.Field<int>("PaymentPlanSeq") == planSeq
                        select d.Field<decimal>(discountType)).SingleOrDefault();
            }
        }

        /// <summary>
        /// Discount amount = DiscountBasis × percent / 100, e.g. basis 2000 and "5" give 100, shown
        /// as currency; only the exact string "0" short-circuits, and non-numeric text makes
        /// Convert.ToDecimal throw.
        /// </summary>
        public string ReturnDiscountsOnly(string percentageOff)
        {
            if (percentageOff == "0")
            {
                return "0";
            }
            decimal off = Convert.ToDecimal(percentageOff);
            decimal dec = (this.DiscountBasis * off) / 100;
            return dec.ToString("C");
        }

        /// <summary>
        /// Returns the basis minus the discount, e.g. 2000 at 5% gives 1900; for "0" it returns the
        /// whole basis only when returnTotalFlag is set, otherwise a zero currency value.
        /// </summary>
        public string ReturnDiscountedTotalOnly(string percentageOff, bool returnTotalFlag = false)
        {
            if (percentageOff == "0")
            {
                if (returnTotalFlag)
                    return this.DiscountBasis.ToString("C");
                else
                    return 0.ToString("C");
            }
            decimal off = Convert.ToDecimal(percentageOff);
            decimal dec = (this.DiscountBasis * off) / 100;
            decimal post = (this.DiscountBasis - dec);
            return post.ToString("C");
        }

        public string RenderPreDiscountValue()
        {
            return this.DiscountBasis.ToString("C");
        }

        /// <summary>
        /// Adds up the single amount of each session donation entry and divides by the instalment
        /// count, e.g. {7: {3: 120}, 9: {0: 0}} over "4" instalments gives 30. A non-positive or
        /// unparsable count, or no entries, gives 0.
        /// </summary>
        public string ReturnDonationsByInstallments(string instalments, string PaymentOptionSeq, bool returnForInt = false)
        {
            decimal retValForInstalments = default(decimal);

            int instalmentsAsInt = instalments.IToInt(0);

            var items = this.DonationSelectionInstalments;

            if (instalmentsAsInt > 0 &&  items.Keys.Count > 0)
            {
                foreach (KeyValuePair<int, Dictionary<int, decimal>> pair in items)
                {
                    if (pair.Value != null)
                        retValForInstalments += pair.Value.First().Value;
                }

                retValForInstalments = (retValForInstalments / instalmentsAsInt);
            }
            if (retValForInstalments == -1)
                return string.Empty;

            // Convert.ToInt32 rounds to the nearest whole number with ties to even, e.g. 100 / 8 =
            // 12.5 becomes 12.
            if (returnForInt)
            {
                // no money here just return the instalment total as volcon's can ony be int
                return Convert.ToInt32(retValForInstalments).ToString();
            }
            else
            {
                return retValForInstalments.ToString("C2");
            }
          
        }

        /// <summary>
        /// Computes the discount from DiscountBasis but subtracts it from PlanTotalOwing, and
        /// stores value, percentage and discounted total under fields prefixed by administerType
        /// and suffixed by plan seq. Example: basis 2000, 5%, plan total 2400 gives "5% $100.00"
        /// and a total of 2300. The zero case writes "0" into all three fields.
        /// </summary>
        public string ReturnDiscounts(string percentageOff, string administerType, string planSeq)
        {
            if (percentageOff == "0" || !this.ShowDiscountsFlag)
            {
                SetUpHiddenFields(administerType + "DiscountOffValue_{0}".IFormat(planSeq), "0");
                SetUpHiddenFields(administerType + "DiscountOffPercentage_{0}".IFormat(planSeq), "0");
                SetUpHiddenFields(administerType + "TotalOwingWithDiscount_{0}".IFormat(planSeq), "0");
                return "0% 0.00";
            }

            decimal off = Convert.ToDecimal(percentageOff);
            decimal dec = (this.DiscountBasis * off) / 100;
            decimal post = PlanTotalOwing - dec;

            SetUpHiddenFields(administerType + "DiscountOffValue_{0}".IFormat(planSeq), dec.ToString("C"));
            SetUpHiddenFields(administerType + "DiscountOffPercentage_{0}".IFormat(planSeq), off.IToString());
            SetUpHiddenFields(administerType + "TotalOwingWithDiscount_{0}".IFormat(planSeq), post.IToString());

            return "{1}% {0}".IFormat(dec.ToString("C"), off.ToString("0.####"));
        }

        /// <summary>
        /// The id "DiscountOptions1" is the school-administered option and is selected when the
        /// model is not self-administered; any other id is treated as the self option. divOrCheck
        /// "div" returns the class name, anything else the checked attribute text.
        /// </summary>
        protected string IsMethodSelected(string yesOrNo, string divOrCheck)
        {
            string divStatus = "NotSelected";
            string divChecked = "";


            if (yesOrNo == "DiscountOptions1")
            {
                if (!DebtorSelectionsModel.SelfAdministerFlag)
                {
                    divStatus = "Selected";
                    divChecked = "checked='checked'";
                }
            }
            else
            {
                if (DebtorSelectionsModel.SelfAdministerFlag)
                {
                    divStatus = "Selected";
                    divChecked = "checked='checked'";
                }
            }

            if (divOrCheck == "div")
                return divStatus;
            else
                return divChecked;
        }
        
        /// <summary>
        /// Styles the school option as selected when the model is school-administered or the
        /// no-discount reason is a fee code; it returns quietly when the list view has not created
        /// the controls.
        /// </summary>
        protected void IsSchoolAdministeredMethodSelected()
        {
            HtmlGenericControl div = (HtmlGenericControl)ListViewSchoolAdministerdMethod.FindControl("DiscountOptions1");
            HtmlInputCheckBox input = 
                (HtmlInputCheckBox)ListViewSchoolAdministerdMethod.FindControl("DiscountOptions1_CB");
            if (div == null || input == null) { return; }


            if (!DebtorSelectionsModel.SelfAdministerFlag 
                || this._reasonForNoDiscount == PortalPaymentPlanManager.NoDiscountReason.FeeCodeFlag
                )
            {
                div.Attributes.Add("class", "discountOption Selected");
                input.Attributes.Add("checked", "checked");
            }
           else if (DebtorSelectionsModel.SelfAdministerFlag) {
                div.Attributes.Add("class", "discountOption NotSelected");
                input.Attributes.Remove("checked");
                }
        }

        /// <summary>
        /// Only on the first request; the callback handler calls the styling methods itself after
        /// rebinding.
        /// </summary>
        protected void ListViewSchoolAdministeredMethod_LayoutCreated(object sender, EventArgs e)
        {

            if(!this.IsPostBack)
                IsSchoolAdministeredMethodSelected();

        }

        /// <summary>
        /// Styles the self option as selected only for self-administered selections without the
        /// fee-code reason; a self-administered model with that reason matches neither branch and
        /// keeps its rendered markup.
        /// </summary>
        protected void IsSelfAdministeredMethodSelected()
        {
            HtmlGenericControl div = (HtmlGenericControl)ListViewSelfAdministerdMethod.FindControl("DiscountOptions2");
            if (div == null) { return; }

            HtmlInputCheckBox input =
               (HtmlInputCheckBox)ListViewSelfAdministerdMethod.FindControl("DiscountOptions2_CB");
            if (DebtorSelectionsModel.SelfAdministerFlag 
                && this._reasonForNoDiscount != PortalPaymentPlanManager.NoDiscountReason.FeeCodeFlag
                )
            {
                div.Attributes.Add("class", "discountOption Selected");
                input.Attributes.Add("checked", "checked");
            }
            else if(!DebtorSelectionsModel.SelfAdministerFlag)
            {
                div.Attributes.Add("class", "discountOption NotSelected");
                input.Attributes.Remove("checked");
            }

        }

        protected void ListViewSelfAdministerdMethod_LayoutCreated(object sender, EventArgs e)
        {
            if (!this.IsPostBack)
                IsSelfAdministeredMethodSelected();
        }
        /// <summary>
        /// Shows the email-required popup when the feature is on and the debtor has no email
        /// address. Once an address is found the session flag is set, so later requests return
        /// early without the lookup; a debtor ID of 0 also returns early.
        /// </summary>
        private void ShowEmailRequiredPopup()
        {
            var debtorID =this.DebtorID;
            if (debtorID == 0)
                return;

            if(SynComPortSessionManager.Model.UserHasDefaultEmailFlag)
            {
                return;
            }

            if (!ConfigManager.GetPaymentPlansUserRequiredEnabledFlag())
            {
                return;
            }

            if (DebtorManager.GetEmailAddress(debtorID, this.DebtorStudentID).IIsNullOrEmpty()==true)
            {
                this.uctrlEmailRequirement.Popup.ShowOnPageLoad = true;

            }
            else
            {
                SynComPortSessionManager.Model.UserHasDefaultEmailFlag = true;
            }

        }

        /// <summary>
        /// Sums the amount after the first ':' of each posted donation value, e.g. "3:120" adds
        /// 120; a value with no ':' is parsed whole (IndexOf gives -1, so pos is 0), unparsable
        /// text adds 0 and empty values are skipped.
        /// </summary>
        private decimal GetDonationsTotal()
        {
            decimal ret = decimal.Zero;


            if (this._donationDic != null)
            {
                foreach (var donation in this._donationDic)
                {
                    if (!donation.Value.IIsNullOrEmpty())
                    {
                        var pos = donation.Value.IndexOf(':') + 1;
                        var len = donation.Value.Length - pos;
                        var amount = donation.Value.Substring(pos, len).IToDecimal(Decimal.Zero);
                        ret += amount;
                    }

                }
            }
            return ret;
        }
        /// <summary>
        /// Builds each plan item: a unique element ID, an onclick call carrying the plan seq and
        /// option counter, the selected class, the "Plan n" label from the display position, and
        /// the instalment figures. For the selected plan it also writes the discount flag and
        /// instalment count that UpdateDebtorsSelectionModel reads.
        /// </summary>
        protected void ListViewPaymentOptionsOne_ItemCreated(object sender, ListViewItemEventArgs e)
        {
            DataRowView dr = (DataRowView)e.Item.DataItem;
            // DataItem is null when items are recreated from view state on a postback, and such
            // items are left untouched.
            if (dr == null)
            {
                return;
            }
            DataRow drPaymentPlan = dr.Row;

            int paymentPlanSeq = drPaymentPlan["PaymentPlanSeq"].IToInt(0);
            if (paymentPlanSeq == 0)
            {
                return;
            }

            HtmlGenericControl itemTopDiv = (HtmlGenericControl)e.Item.FindControl("divParentControl");
            itemTopDiv.ID = "PaymentOption_" + paymentPlanSeq.ToString();

            itemTopDiv.Attributes.Add("onclick", "_Syn.PortalPaymentPlans.OnPlanSelection({0},{1})".IFormat(paymentPlanSeq, this._PaymentOptionNumber));
            itemTopDiv.Attributes.Add("class", "paymentOption " + IsInstalmentOptionSelected(paymentPlanSeq));

            if (IsInstalmentOptionSelectedBool(paymentPlanSeq))
            {
                this.SetUpHiddenFields("UseDiscountedPaymentAmountFlag", drPaymentPlan["UseDiscountedPaymentAmountFlag"].ToString());
                this.SetUpHiddenFields("NumberOfInstalments", drPaymentPlan["Instalments"].ToString());
                
            }

            HtmlGenericControl itemPlanNumber = (HtmlGenericControl)e.Item.FindControl("SpanPlanNumber");
            itemPlanNumber.InnerHtml = "Plan {0}".IFormat(e.Item.DisplayIndex+1);

            HtmlGenericControl itemPaymentAmount = (HtmlGenericControl)e.Item.FindControl("SpanPlanPaymentAmount");

            if (itemPaymentAmount != null)
                itemPaymentAmount.InnerHtml = this.DivideByInstallments(drPaymentPlan["Instalments"].IToInt(), drPaymentPlan["PaymentPlanSeq"].IToInt());
            

            // The discounted figure is shown only when the plan uses discounted amounts, discounts
            // are shown and the rate for the model's current method is above zero. This second
            // DivideByInstallments call overwrites the InstalmentFigure hidden field for the
            // selected plan with the discounted value.
            if (drPaymentPlan["UseDiscountedPaymentAmountFlag"].IToBool() &&
                this.ShowDiscountsFlag &&
                GetDiscountPercentage(DebtorSelectionsModel.SelfAdministerFlag, paymentPlanSeq) > 0.0M)
            {
                itemPaymentAmount.Attributes.Add("Class", "planFigures");
                HtmlGenericControl itemPaymentAmountDiscountPostTotal = (HtmlGenericControl)e.Item.FindControl("SpanPlanPaymentAmountPostDiscount");
                if (itemPaymentAmountDiscountPostTotal != null)
                {
                    itemPaymentAmountDiscountPostTotal.Visible = true;
                    itemPaymentAmountDiscountPostTotal.InnerHtml = this.DivideByInstallments(drPaymentPlan["Instalments"].IToInt(), drPaymentPlan["PaymentPlanSeq"].IToInt(), true);
                }
            }

            

            bool isDesensitationPaymentPlan = this._voluntaryContributionCount > 0;

            var _contSections = e.Item.FindControl("spanVoluntaryVisualInstalment");
            if (_contSections != null)
            {
                _contSections.Visible = isDesensitationPaymentPlan;
            }
            _contSections = e.Item.FindControl("spanVoluntaryVisualTotal");
            if (_contSections != null)
            {
                _contSections.Visible = isDesensitationPaymentPlan;
            }
            _contSections = e.Item.FindControl("spanVoluntaryVisualEqual");
            if (_contSections != null)
            {
                _contSections.Visible = isDesensitationPaymentPlan;
            }

            this._PaymentOptionNumber += 1;
        }

        /// <summary>
        /// Per-instalment amount as currency. With a discount: round((PlanTotalOwing −
        /// DiscountBasis × percent / 100) / instalments, 2), e.g. 2400, basis 2000, 5%, 12
        /// instalments gives 2300 / 12 = 191.67. Without one: 2400 / 12 = 200.00. Decimal division
        /// by zero instalments throws. Math.Round on decimals rounds ties to even.
        /// </summary>
        protected string DivideByInstallments(int instalments, int paymentPlanSeq, bool applyDiscount = false, bool applyDonations = false)
        {
            string retVal = string.Empty;
            decimal post = 0.0M;
            decimal percentageOff = 0.0M;
            if (applyDiscount)
            {
                percentageOff = this.GetDiscountPercentage(DebtorSelectionsModel.SelfAdministerFlag, paymentPlanSeq);
            }
            decimal discountAmount = 0M;
            decimal actualInstalmentAmount = 0M;
            decimal instalmentAmount = 0M;
            // The format item is applied to a string, so the result is simply "$0.00".
            if (NoInstallmentsFlag)
                return string.Format("${0:C2}", 0.ToString("N2"));
            else
            {
                decimal planTotal = PlanTotalOwing;
                if (applyDiscount)
                {
                    decimal off = Convert.ToDecimal(percentageOff);
                    discountAmount = (this.DiscountBasis * off) / 100;
                    post = Math.Round((planTotal - discountAmount) / instalments, 2);
                   
                    
                    // Only the selected plan records the undiscounted figure, e.g. 2400 / 12 as
                    // "$200.00".
                    if(DebtorSelectionsModel.PaymentPlanSeq == paymentPlanSeq)
                    {                        
                        this.SetUpHiddenFields("InstalmentFigureBeforeDiscount", (planTotal / instalments).ToString("C2"));
                    }
                    if (applyDonations)
                    {
                        instalmentAmount = Convert.ToDecimal(post);
                        retVal = instalmentAmount.ToString("C2");
                    }
                    else
                        retVal = post.ToString("C2");

                    actualInstalmentAmount = post;
                }
                else
                {
                    instalmentAmount = Convert.ToDecimal(planTotal / instalments);
                    instalmentAmount = Math.Round(instalmentAmount, 2);
                    actualInstalmentAmount = instalmentAmount;
                    retVal = instalmentAmount.ToString("C2");
                }

                bool isCorrectSelectedPlan = (DebtorSelectionsModel.PaymentPlanSeq == paymentPlanSeq);
                // now add on the donations
                if (applyDonations && this._donationDic != null)
                {
                    decimal donationsTotal = GetDonationsTotal();
                    instalmentAmount += Math.Round(donationsTotal / instalments, 2);

                    actualInstalmentAmount =instalmentAmount;
                    retVal = instalmentAmount.ToString("C2");
                }
                else if (applyDonations)
                {
                    var defaultValue =
                        Convert.ToInt32(this.ReturnDonationsByInstallments(instalments.ToString(), paymentPlanSeq.ToString(),true));
                   
                    instalmentAmount += Math.Round(Convert.ToDecimal(defaultValue), 2);
                    retVal = instalmentAmount.ToString("C2");
                }

               
                
                // Only the selected plan writes InstalmentFigure, with "$" and thousands
                // separators removed, e.g. "$1,191.67" becomes "1191.67".
                if (isCorrectSelectedPlan)
                {
                    SetUpHiddenFields("InstalmentFigure", actualInstalmentAmount.ToString("C2").Replace("$", string.Empty).Replace(",", ""));
                }
                return retVal;
            }
        }

        /// <summary>
        /// Plain per-instalment split with plan seq 0 and no discount or donations.
        /// </summary>
        protected string DivideByInstallments(int instalments)
        {
            return this.DivideByInstallments(instalments, 0, false);
        }

        
        #endregion

    }
}
