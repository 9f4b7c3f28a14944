/*
 * Builds the finance tab for one debtor or debtor-student ledger. OnInit fills the year and month
 * filter dropdowns and works out the current debtor and debtor-student IDs from the query string
 * and the session model, falling back to the first listed ledger. Page_Load then loads the last
 * statement, statement, balance, receipt and, when allowed, transaction-history data into
 * financeDataSet. FillBalances turns those tables into the summary, receipt and statement HTML
 * tables. On postback the dropdown selections decide what each Populate method fetches, and an
 * "L<count>" month value means "latest N". An admin impersonating without permission stops the
 * setup in OnInit and gets an error in Page_Load.
 */
using System;
using System.Linq;
using System.Web.UI;
using Renvivik.CalnoNor.Manager;
using Renvivik.Utilities;
using System.Data;
using System.Web.UI.WebControls;
using System.Web;
using DevExpress.Web;
using Renvivik.Common.SynComPort;
using Renvivik.Extensions;

using Renvivik.Extensions.Web;

namespace Renvivik.CalnoNor.Web
{
    /// <summary>
    /// Location for the Finance Page Portal tab on the Community Portal
    /// </summary>
    public partial class FinancePage : PortalBasePage
    {
        #region Properties

        /// <summary>
        /// Created anew in each Page_Load. The Populate methods add the tables named "lastst",
        /// "statements", "balance" and "receipts", and FillBalances looks them up by those names.
        /// </summary>
        DataSet financeDataSet;
        /// <summary>
        /// Non-admin users always get true. For admin users the result comes from SecurityManager.
        /// OnInit and Page_Load both return early when this is false.
        /// </summary>
        private bool IsViewableFlag
        {
            get
            {
                if (LoginManager.GetUserAdminFlag())
                    return SecurityManager.IsAdminImpersonateAllowFinancePage();

                return true;
            }
        }

        /// <summary>
        /// Set from configuration in Page_Load. It chooses between window.open and a same-window
        /// redirect for the fin_but client script.
        /// </summary>
        public bool m_RepNewWinFlag = false;
        /// <summary>
        /// Copied from the session model at the end of OnInit and possibly replaced in Page_Load.
        /// Page_Load treats -1 as a separate case for the header and the missing-parameter error,
        /// and 0 means no ledger was chosen.
        /// </summary>
        public int _studentDebtorID = 0;
        public int m_RecipientsCount = 0;
        /// <summary>
        /// Filled in OnInit and read by IsListedDebtorStudentID and Page_Load, so both depend on
        /// OnInit having run first. Rows are read by their "DebtorStudentID" and "DebtorID"
        /// columns.
        /// </summary>
        private DataTable dtStudentDebtorIdTable { get; set; }

        private int _statementID { get; set; } 
        /// <summary>
        /// Stays 0 until Page_Load resolves it, either from a matching dbid or from
        /// SecurityManager.ValidateDebtorID.
        /// </summary>
        private int _debtorID = 0;
        /// <summary>
        /// Set by PopulateStatements from the first statement row and used in the fin_but URL. It
        /// stays 0 when there are no statements or the number does not parse.
        /// </summary>
        private int _lastStatementNumber = 0;
        /// <summary>
        /// Read from configuration in OnInit. FillBalances adds it to the displayed Total Owing
        /// only while the session's voluntary contribution flag is set.
        /// </summary>
        private decimal _voluntaryContirbutionAmount = 0;

        /// <summary>
        /// Number of statement recipient rows for the current debtor and student. When it is above
        /// 0, or the user is the debtor, the receipts, the transaction history and the payment
        /// button are all enabled.
        /// </summary>
        private int RecipientsCount
        {
            get { return this.m_RecipientsCount; }
            set { this.m_RecipientsCount = value; } 
        }
        #endregion

        #region OnInit
        /// <summary>
        /// Just some extra init stuff to initialise the month/year dropdowns
        /// </summary>
        /// <param name="e"></param>
        protected override void OnInit(EventArgs e)
        {
            // The designer wiring below attaches Page_Load, so it must run even when the page is
            // not viewable.
            base.OnInit(e);
            // Standard Designer-generated InitializeComponent -- remember to retain when extending this class.
            InitializeComponent();

            // Returning here skips the dropdowns and the session setup. Page_Load checks the same
            // flag and reports the error instead of using the empty state.
            if (!IsViewableFlag)
                return;

            // Each year list ends up holding "-" followed by last year and this year, with this
            // year selected.
            PopulateYearDropDownListBoxs(DateTime.Now.Year, this.dropDownEditReceiptHistoryYear);
            PopulateYearDropDownListBoxs(DateTime.Now.Year, this.dropDownEditStatementHistoryYear);
            PopulateYearDropDownListBoxs(DateTime.Now.Year, this.dropDownEditTransactionHistoryYear);

            // Each month list gets a "Last N" item followed by the twelve months. N comes from
            // configuration for receipts and statements and is a fixed 20 for transactions. The
            // same counts must be used in DropDownEditMonthYearFilter_SelectedIndexChanged and the
            // Populate methods, because they compare the selection against "L" + N.
            PopulateMonthDropDownListBoxs(DateTime.Now.Month, this.dropDownEditReceiptHistoryMonth, this.dropDownEditReceiptHistoryYear, true, ConfigManager.GetMaxRecCount());
            PopulateMonthDropDownListBoxs(DateTime.Now.Month, this.dropDownEditStatementHistoryMonth, this.dropDownEditStatementHistoryYear, true, ConfigManager.GetMaxStaCount());
            PopulateMonthDropDownListBoxs(DateTime.Now.Month, this.dropDownEditTransactionHistoryMonth, this.dropDownEditTransactionHistoryYear, true, 20);

            //Sort out student / debtorID combo
            dtStudentDebtorIdTable = DebtorManager.GetDebtorStudentOrSubLedgerDataTable();
            // The table is named before it goes into the session model.
            dtStudentDebtorIdTable.TableName = "students";

            #region Set up Session values
            SynComPortSessionManager.Model.StudentDebtorIdTable = dtStudentDebtorIdTable;
            // ITo<int>(0) turns a missing or non-numeric dbid or dsid into 0, which the checks
            // below treat as "not supplied".
            SynComPortSessionManager.Model.DebtorID = PageManager.GetQueryStringValue("dbid").ITo<int>(0);
            SynComPortSessionManager.Model.CurrentDebtorStudentID = PageManager.GetQueryStringValue("dsid").ITo<int>(0);
            // A dsid that is not one of the user's listed ledgers is reset to 0. The query string
            // can therefore only pick among rows in dtStudentDebtorIdTable.
            if (SynComPortSessionManager.Model.CurrentDebtorStudentID != 0 && !IsListedDebtorStudentID(SynComPortSessionManager.Model.CurrentDebtorStudentID))
            {
                SynComPortSessionManager.Model.CurrentDebtorStudentID = 0;
            }
            // With neither ID given, the first listed ledger becomes current. If the table is
            // empty, both IDs stay 0.
            if (SynComPortSessionManager.Model.CurrentDebtorStudentID == 0 && SynComPortSessionManager.Model.DebtorID == 0)
            {
                if (dtStudentDebtorIdTable.Rows.Count > 0)
                {
                    SynComPortSessionManager.Model.CurrentDebtorStudentID = dtStudentDebtorIdTable.Rows[0]["DebtorStudentID"].ITo<int>(0);
                }
            }
            #endregion
            
            // This snapshot is what Page_Load starts from. Page_Load may replace it when dbid is
            // absent.
            _studentDebtorID = SynComPortSessionManager.Model.CurrentDebtorStudentID;
            _voluntaryContirbutionAmount = ConfigManager.GetFinancePageVoluntaryContAmount();

        }
        #endregion

        /// <summary>
        /// Scans the rows in order and returns on the first match, skipping rows whose
        /// DebtorStudentID is DBNull. An empty table gives false.
        /// </summary>
        private bool IsListedDebtorStudentID(int debtorStudentID)
        {
            foreach (DataRow dr in dtStudentDebtorIdTable.Rows)
            {
                if (dr["DebtorStudentID"] != DBNull.Value &&
                    Convert.ToInt32(dr["DebtorStudentID"]) == debtorStudentID)
                    return true;
            }
            return false;
        }

        #region Generated Code
        ///<summary>
        ///Required method for Designer support - do not modify
        ///the contents of this method with the code editor.
        ///</summary>
        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion

        /// <summary>
        /// Runs after OnInit has set up the session model and dtStudentDebtorIdTable. It resolves
        /// the IDs, loads the data and then sets control visibility.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // The error names the community for the admin's persisted ID. It returns before any
            // data is loaded, so financeDataSet stays null.
            if (!IsViewableFlag)
            {
                string impersonateName = CommunityManager.GetCommunityNameByID(SynComPortSessionManager.Model.PersistantAdminID);
                ExceptionManager.HandleException(RenvivikStringUtils.ConstructPortalErrorMessage(RenvivikStringUtils.PortalErrorMessage.AdminImpersonateNoPermissionPage, impersonateName));
                return;
            }
            try
            {
                this.m_RepNewWinFlag = ConfigManager.GetOpenReportsInNewWindow();
                // A new DataSet on every request means the Populate methods can add their named
                // tables without clashing with tables from an earlier load.
                financeDataSet = new DataSet("student_fin");
                // Check to see if one has been passed to us on the querystring
                if (!string.IsNullOrEmpty(PageManager.GetQueryStringValue("dbid")))
                {
                    // The session IDs are adopted only when dbid matches a listed row's DebtorID.
                    // A dbid for an unlisted debtor leaves _debtorID at 0 at this point.
                    foreach (DataRow dr in this.dtStudentDebtorIdTable.Rows)
                    {
                        if (dr["DebtorID"] != DBNull.Value &&
                            Convert.ToInt32(dr["DebtorID"]) == SynComPortSessionManager.Model.DebtorID)
                        {
                            _studentDebtorID = SynComPortSessionManager.Model.CurrentDebtorStudentID;
                            _debtorID = SynComPortSessionManager.Model.DebtorID;
                        }
                    }
                }
                // A -1 debtor-student ID together with a dbid is reported as a missing parameter,
                // and none of the data below is loaded.
                if (_studentDebtorID == -1 && !string.IsNullOrEmpty(PageManager.GetQueryStringValue("dbid")))
                {
                    ExceptionManager.HandleException(RenvivikStringUtils.ConstructPortalErrorMessage(RenvivikStringUtils.PortalErrorMessage.Missing_Querystring_DebtorId_DebtorStudentId_Param, "fin.aspx"));
                }
                else
                {
                    // With no dbid, the debtor comes from SecurityManager.ValidateDebtorID. The
                    // debtor-student ID becomes the first listed row's value, even if OnInit had
                    // accepted a dsid.
                    if (SynComPortSessionManager.Model.DebtorID == 0)
                    {
                        SynComPortSessionManager.Model.DebtorID = SecurityManager.ValidateDebtorID(dtStudentDebtorIdTable, LoginManager.GetUserID());
                        _debtorID = SynComPortSessionManager.Model.DebtorID;
                        if (dtStudentDebtorIdTable.Rows.Count > 0)
                        {
                            _studentDebtorID = (int)dtStudentDebtorIdTable.Rows[0]["DebtorStudentID"];
                        }
                    }
                    // Only used for the header when _studentDebtorID is -1.
                    int impersonatedDebtorId = SecurityManager.ValidateDebtorID(dtStudentDebtorIdTable, LoginManager.GetUserID());

                    #region Populate RecipientsCount
                    // Must be set before FillBalances and the payment block, both of which branch
                    // on it.
                    RecipientsCount = DebtorManager.GetDebtorStatementRecipients(Convert.ToInt32(_debtorID), _studentDebtorID).Rows.Count;
                    #endregion

                    #region Display the header bar
                    // The usual header takes the user, the debtor and the student. The -1 case
                    // uses only the debtor ID from the validation call.
                    if (_studentDebtorID != -1)
                    {
                        this.customHTMLTopLiteral.Text = VisualManager.GetTopHTML(PortalGlobal.PortalTabsEnum.Finance, LoginManager.GetUserID(), _debtorID, _studentDebtorID);
                    }
                    else
                    {
                        this.customHTMLTopLiteral.Text = VisualManager.GetTopHTML(PortalGlobal.PortalTabsEnum.Finance, impersonatedDebtorId);
                    }

                    // Both IDs are written to session under fixed keys on every successful load,
                    // after any changes made above.
                    Session["8170B278-6561-460E-8CAE-9E2DCD000401"] = _debtorID;
                    Session["49F1EC98-455B-4FCB-A4C3-8393996BA563"] = _studentDebtorID;
                    #endregion

                    // The Populate calls must all run before FillBalances, which reads the
                    // "lastst", "statements", "balance" and "receipts" tables from financeDataSet.
                    // PopulateStatements also sets _lastStatementNumber, which the fin_but URL
                    // below uses.
                    PopulateLastStatementTable(_debtorID, _studentDebtorID);
                    
                    // On postback each of these Populate methods reads its own month and year
                    // dropdowns to choose between a "latest N" fetch and a month fetch.
                    PopulateStatements();
                    PopulateBalance(_debtorID, _studentDebtorID);
                    PopulateReceipts();

                    // The transaction history tab needs the same recipient-or-debtor condition as
                    // the payment button, plus the EnabledFlag setting, which defaults to "true".
                    if((RecipientsCount > 0 || _debtorID == LoginManager.GetUserID()) && ConfigManager.GetConfigValue("CommunityPortal|Pages|Finance|TransactionHistory|EnabledFlag", "true").IToBool(true)==true)
                    {

                        // turn on the Transaction History tab
                        pageContolTabs.TabPages.FindByName("transactionHistoryTabName").Visible = true;
                        PopulateTransactionHistory();
                    }
                    else
                    {
                        pageContolTabs.TabPages.FindByName("transactionHistoryTabName").Visible = false;
                    }
                    // In its else branch FillBalances hides the transaction tab and the payment
                    // button again, for users without access.
                    FillBalances();

                    // The button opens the latest statement on the client side (in a new window when
                    // reports open in one) and returns false. That stops the postback.
                    string url = PageManager.FormatPortalUrl(string.Format("repdis.aspx?md=1&id={0}&rt=debstw&statementNumber={1}", _debtorID, _lastStatementNumber));
                    // The URL is placed inside single quotes in the generated script. For example,
                    // debtor 42 with last statement 7 produces a repdis.aspx link ending in
                    // "id=42&rt=debstw&statementNumber=7".
                    fin_but.OnClientClick = string.Format(m_RepNewWinFlag ? "window.open('{0}','_blank'); return false;" : "window.location.href = '{0}'; return false;", url);
                }
            }
            catch (Exception ex)
            {
                // Any failure while loading hides the whole content panel and reports only the
                // message. The first-load and payment code below still runs.
                panel1.Visible = false;
                ProcessSystemError(ex.Message);
            }

            // On the first load only, the cached transaction's amount is zeroed and the payment
            // control gets its default setup.
            if (!IsPostBack)
            {
                // clear any cached transaction in the session to clear errors when back navigating to the fin page
                if (SynComPortSessionManager.Model.Transaction != null)
                    SynComPortSessionManager.Model.Transaction.Amount = 0; //update only the transaction amount to preserve object properties that are managed by the grid
                // set default values if the user has not completed a transaction
                if (this.buttonMakePayment.Visible)
                    this.uxMakePaymentAmount.SetupDebtorPayment(false);

            }

            // only allow dealings with debtor, to show the make payment button.
            #region Show Payment details for Debtor (Dialect processing).
            // checking that the payment provider is valid
            string pType = ConfigManager.GetConfigValue("CommunityPortal|Payment|ProviderName", "").ToString().ToLower();



            // The payment button can only appear for the debtor or for a ledger that has statement
            // recipients. Every other user has it hidden here.
            if (RecipientsCount > 0 || _debtorID == LoginManager.GetUserID())
            {
                // pType is lowercased above, so any casing of the configured provider name
                // matches. For this provider the button is shown only when the server has SSL
                // enabled.
                if (pType == "dialect")
                {
                    this.buttonMakePayment.Visible = PageManager.IsServerSslEnabledFlag();
                }
                // check transactionsType and config
                else
                {
                    // None hides the button, and EPathway shows it only when debtor payment setup
                    // checks out. Any other provider leaves the button's visibility as it was.
                    PaymentManager.Provider provider = PaymentManager.GetPaymentProviderName(PortalGlobal.TransactionType.Debtor);
                    if (provider == PaymentManager.Provider.None)
                        this.buttonMakePayment.Visible = false;
                    else if (provider == PaymentManager.Provider.EPathway)
                    {
                        bool isValidType = PaymentManager.IsPaymentTypeDebtorSetupCorrectly();
                        this.buttonMakePayment.Visible = isValidType;
                    }
                }
            }
            else
            {
                this.buttonMakePayment.Visible = false;
            }
            #endregion
        }

        /// <summary>
        /// Adds "-" and then the previous and current years, marking selectYear as selected if it
        /// is one of them. For the current year Y, the items are "-", "Y-1" and "Y", with "Y"
        /// selected.
        /// </summary>
        private void PopulateYearDropDownListBoxs(int selectYear, DropDownList dropDownControl)
        {
            int yearStart = DateTime.Now.Year - 1;
            int yearEnd = DateTime.Now.Year;

            ListItem dateItem = new ListItem("-", "-");
            dropDownControl.Items.Add(dateItem);

            for (; yearStart <= yearEnd; yearStart++)
            {
                dateItem = new ListItem(yearStart.ToString(), yearStart.ToString());
                if (selectYear == yearStart)
                {
                    dateItem.Selected = true;
                }
                dropDownControl.Items.Add(dateItem);
            }
        }

        /// <summary>
        /// When setShowLastAsDefault is set, or the year list holds a "statementDummy" item, the
        /// year list is forced to "-" and disabled so only the "Last N" filter applies. No month is
        /// then marked selected.
        /// </summary>
        private void PopulateMonthDropDownListBoxs(int selectMonth, DropDownList dropDownControl, DropDownList dropDownControlYear, bool setShowLastAsDefault, int showlastCount)
        {
            bool addedToYearDropdown = false;
            // On this path setShowLastAsDefault is cleared, so the month loop below will not
            // preselect the current month either.
            if (dropDownControlYear.Items.FindByValue("statementDummy") != null)
            {
                dropDownControlYear.ClearSelection();
                dropDownControlYear.Items.FindByValue("-").Selected = true;
                dropDownControlYear.Enabled = false;
                setShowLastAsDefault = false;
                addedToYearDropdown = true;
            }
            if (setShowLastAsDefault && !addedToYearDropdown)
            {
                dropDownControlYear.ClearSelection();
                dropDownControlYear.Items.FindByValue("-").Selected = true;
                dropDownControlYear.Enabled = false;
                addedToYearDropdown = true;
            }

            // For a count of 10 this adds text "Last 10" with value "L10". The value is what the
            // filter handler and the Populate methods compare against.
            ListItem dropDownListItem = new ListItem(string.Format("Last {0}", showlastCount.ToString()), string.Format("L{0}", showlastCount.ToString()));

            // When the year was locked, nothing is marked selected. The first item, "Last N", then
            // shows by default, which is what the OnInit calls rely on.
            if (!addedToYearDropdown)
            {
                dropDownListItem.Selected = setShowLastAsDefault;
            }
            dropDownControl.Items.Add(dropDownListItem);

            for (int month = 1; month <= 12; month++)
            {
                // Month names come from the current culture, and the values are "1" to "12", which
                // the Populate methods parse with Convert.ToInt32.
                dropDownListItem = new ListItem(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(month), month.ToString());
                // The current month is preselected only when neither the "Last N" default nor the
                // locked-year path applies.
                if (selectMonth == month && !setShowLastAsDefault && !addedToYearDropdown)
                {
                    dropDownListItem.Selected = true;
                }
                dropDownControl.Items.Add(dropDownListItem);
            }
        }

        /// <summary>
        /// Picks the matching year and month pair by looking for "Receipt", "Statement" or
        /// "Transaction" in the sender's ID. An ID with none of these leaves valueEntered false and
        /// changes nothing but the payment setup.
        /// </summary>
        protected void DropDownEditMonthYearFilter_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            DropDownList yearChanged = new DropDownList();
            DropDownList monthChanged = new DropDownList();
            bool valueEntered = false;
            string type = string.Empty;
            string dropdownName = ((DropDownList)sender).ID;
            string maxCountValue = String.Empty;
            if (dropdownName.Contains("Receipt"))
            {
                // The count must match the one used when the dropdown was filled, or the "L" value
                // comparison below never matches.
                maxCountValue = ConfigManager.GetMaxRecCount().ToString();
                yearChanged = dropDownEditReceiptHistoryYear;
                monthChanged = dropDownEditReceiptHistoryMonth;
                valueEntered = true;
            }
            else if (dropdownName.Contains("Statement"))
            {
                maxCountValue = ConfigManager.GetMaxStaCount().ToString();
                yearChanged = dropDownEditStatementHistoryYear;
                monthChanged = dropDownEditStatementHistoryMonth;
                valueEntered = true;
            }
            else if (dropdownName.Contains("Transaction"))
            {
                maxCountValue = "20";
                yearChanged = dropDownEditTransactionHistoryYear;
                monthChanged = dropDownEditTransactionHistoryMonth;
                valueEntered = true;
            }

            if (valueEntered)
            {
                // Choosing "Last N" resets the year to "-" and disables the year list, since a
                // year means nothing for a latest-N fetch.
                if (monthChanged.SelectedValue == string.Format("L{0}", maxCountValue)) 
                {
                    yearChanged.ClearSelection();
                    yearChanged.Items.FindByValue("-").Enabled = true;
                    yearChanged.Items.FindByValue("-").Selected = true;
                    yearChanged.Enabled = false;
                }
                else if (yearChanged.Items.FindByValue("-").Selected == true)
                {
                    yearChanged.ClearSelection();
                    yearChanged.Items.FindByValue(DateTime.Now.Year.ToString()).Selected = true;
                    yearChanged.Items.FindByValue("-").Enabled = false;
                    yearChanged.Enabled = true;
                }
            }
            // Runs after every filter change so the payment control is set up again for the
            // re-rendered page.
            uxMakePaymentAmount.SetupDebtorPayment(false);

        }

        /// <summary>
        /// Rebuilds res_table, tab_rec and tab_sta from financeDataSet on every request. The Populate
        /// methods must have added the "balance", "lastst", "receipts" and "statements" tables
        /// first, and "balance" must have at least one row.
        /// </summary>
        private void FillBalances()
        {
            #region Setup Balance Table
            // The rows are rebuilt on every call. A Populate method failing earlier sends control
            // to the catch block in Page_Load, so this method is never reached with a partial set
            // of tables.
            TableRow tR;
            TableCell tC;
            int blankLineCount = 0;
            string targetAttr;

            // targetAttr is added to each PDF anchor so reports open in a new window when
            // configured.
            if(ConfigManager.GetOpenReportsInNewWindow())
            {
                targetAttr = " target='_blank'";
            }
            else
            {
                targetAttr = "";
            }

            // Setup a "header" row
            string displayName = CommunityManager.GetCommunityName(this._debtorID, true);
            // A positive debtor-student ID shows the header as "community name / student or
            // sub-ledger name".
            if (_studentDebtorID > 0)
                displayName = "{0} / {1}".IFormat(displayName, DebtorManager.GetStudentOrSubLedgerDebtorName(_studentDebtorID));

            tR = new TableRow();
            tC = new TableCell();
            tC.Text = displayName;
            tC.ColumnSpan = 2;
            tC.CssClass = "fin_UserIDCell";
            tR.Cells.Add(tC);

            // Clearing first keeps a second call from stacking duplicate rows.
            if (this.res_table.Rows.Count > 0)
                res_table.Rows.Clear();

            res_table.Rows.Add(tR);

            // Add a blank line after the header row
            AddBlankLine();

            // Adds a one-cell row to res_table straight away and returns it, so callers can add
            // value cells to it.
            Func<string, string, TableRow> AddTableRow = (text, cssClass) =>
            {
                var row = new TableRow();
                row.Cells.Add(new TableCell { Text = text, CssClass = cssClass });
                res_table.Rows.Add(row);
                return row;
            };

            // Add in static text, if there is a balance
            int cellCount = 1;
            if (RecipientsCount > 0 || _debtorID == LoginManager.GetUserID())
            {
                // The instalment section renders only when the setting allows instalment
                // modification.
                if (ConfigManager.GetInstallmentModificationAllowFlag())
                {  
                    AddTableRow(ConfigManager.GetInstallmentModificationHeaderText(), "fin_InstallmentModificationHeader");
                    int? transactionCount;
                    // The tuition table is cached in session per debtor and student pair. After
                    // the first fetch in a session, the cached copy is reused on later requests.
                    string sessionKey = "GetDebtorAutoTuition"+ _debtorID.IToString() + _studentDebtorID.IToString();
                    DataTable tuition;

                    if (Session[sessionKey] == null)
                    {
                        tuition = DebtorManager.GetDebtorAutoTuition(SynComPortSessionManager.Model.CurrentFileYear, SynComPortSessionManager.Model.CurrentFileSemester, null, null, DateTime.Now, DateTime.Now, null, true, true, true, true, null, null, null, true, null, false, out transactionCount, true, "", false, false, _debtorID, _studentDebtorID);
                        Session[sessionKey] = tuition;
                    }
                    else
                    {
                        tuition = Session[sessionKey] as DataTable;
                    }

                    // Sums TransactionAmount across all rows, with 0 passed as the fallback for
                    // values IToDouble cannot convert. For example, rows of 100 and 250.5 give a
                    // total of 350.5.
                    double total = tuition.AsEnumerable().Sum(dr => dr["TransactionAmount"].IToDouble(0));

                    var row = AddTableRow("Total Billable:", "fin_InstallmentTuition");
                    var cell = new TableCell
                    {
                        Text = "{0:C}".IFormat(total),
                        CssClass = "fin_InstallmentTuition",
                        ID = "tuitionTotal"
                    };                    
                    row.Cells.Add(cell);

                    row = AddTableRow("Select installment:", "fin_InstallmentSelect");
                    cell = new TableCell();
                    var dropdown = new DropDownList
                    {
                        ID = "InstallmentSelectDdl",
                        AutoPostBack = false
                    };
                    // The same lookup fills the dropdown and, when the discount setting is on, is
                    // also serialised with the listed columns into a hidden field that is sent
                    // with the page.
                    var installment = DebtorManager.GetLookupInstalmentFrequency();
                    if (ConfigManager.GetInstallmentModificationUseDiscountFlag())
                    {
                        HiddenField installmentData = new HiddenField
                        {
                            ID = "InstallmentDataHf",
                            Value = installment.IToJSON("SortOrder,Description,DefaultInstalmentCount,InstalmentDays,InstalmentMonths,ActiveFlag")
                        };
                        cell.Controls.Add(installmentData);
                    }
                    dropdown.IItemsAdd(installment, dr =>
                        dr.IApplyTemplate(ConfigManager.GetInstallmentModificationDropDownTextTemplate()));
                    // Preselects the frequency stored as this debtor and student's override.
                    dropdown.SelectedValue = DebtorManager.GetDebtorOverrideInstallmentFrequency(_debtorID, _studentDebtorID);

                    cell.Controls.Add(dropdown);
                    row.Cells.Add(cell);

                    // The discount and total cells are left empty here. Their fixed IDs let them
                    // be found and filled later.
                    row = AddTableRow("Discount:", "");
                    row.ID = "tuitionDiscountAmountRow";
                    cell = new TableCell
                    {
                        Text = "",
                        CssClass = "fin_InstallmentTuition",
                        ID = "tuitionDiscountAmount"
                    };
                    row.Cells.Add(cell);

                    row = AddTableRow("Total:", "");
                    row.ID = "tuitionTotalAmountRow";
                    cell = new TableCell
                    {
                        Text = "",
                        CssClass = "fin_InstallmentTuition",
                        ID = "tuitionTotalAmount"
                    };
                    row.Cells.Add(cell);

                    row = AddTableRow("", "");
                    row.ID = "saveButtonRow";
                    cell = new TableCell
                    {
                        Text = "",
                        CssClass = "fin_InstallmentTuitionSaveButton",
                        ID = "tuitionSaveButtonCell"
                    };
                    // Returning false from OnClientClick stops the postback, so this button never
                    // raises a server-side click.
                    Button saveButton = new Button
                    {
                        Text = "Save",
                        CssClass = "fin_InstallmentTuitionButton",
                        ID = "tuitionSaveButton",
                        // saved through finajax.ashx for the ledger shown
                        OnClientClick = "_Syn.Finance.SaveInstallmentFrequency(this); return false;"
                    };
                    cell.Controls.Add(saveButton);
                    row.Cells.Add(cell);

                    AddBlankLine();
                }

                // Add in static text, if there is a balance
                DataRow row2 = financeDataSet.Tables["balance"].Rows[0];

                // Total Owing is shown only when the setting is on. If TotalOwing parses and the
                // voluntary flag is set, the configured amount is added to the displayed figure.
                // For example, 120.50 owing plus a 25 contribution shows 145.50. An empty value
                // leaves the cell blank.
                if (ConfigManager.GetShowTotalOwingOverdueFlag())
                {
                    tR = AddTableRow("<b>Total Owing/Overdue:&nbsp;&nbsp;&nbsp;</b>", "fin_TotalOwingHeader");
                    tC = new TableCell();
                    if (row2["TotalOwing"].ToString() != "")
                    {
                        decimal _balance;
                        _balance = new decimal();
                        if (decimal.TryParse(row2["TotalOwing"].ToString(), out _balance))
                        {
                            // adding the voluntary contribution to the amount due, not changing the balance
                            if (SynComPortSessionManager.Model.VoluntaryContirbutionFlag == true)
                                _balance = _balance + _voluntaryContirbutionAmount;
                        }
                        tC.Text =  "<b>" + RenvivikNumericUtils.FormatAsCurrency(_balance) + "</b>";
                    }
                    tC.CssClass = "fin_TotalOwingCell";
                    tR.Cells.Add(tC);
                    res_table.Rows.Add(tR);

                    // When charges-not-yet-notified rows follow, the Overall Balance block adds
                    // the blank line instead.
                    if (!ConfigManager.GetShowCNYN())
                    {
                        AddBlankLine();
                    }
                }


                // Below 2 Sections added based on configuration

                if (ConfigManager.GetShowCNYN() && row2["CurrentNotYetNotified"].IToDouble(0) > 0)
                {
                    // Shown only when the charges-not-yet-notified setting is on and the amount is
                    // above 0.
                    tR = AddTableRow("Charges not yet notified:&nbsp;&nbsp;&nbsp;", "fin_ChargesNotYetNotifiedHeader");
                    tC = new TableCell();
                    if (row2["CurrentNotYetNotified"].ToString() != "")
                    {
                        tC.Text = Renvivik.Utilities.RenvivikNumericUtils.FormatAsCurrency(row2["CurrentNotYetNotified"].ToString());
                    }
                    tC.CssClass = "fin_ChargesNotYetNotifiedCell";
                    tR.Cells.Add(tC);
                    res_table.Rows.Add(tR);

                    
                }

                // Unlike the rows around it, Overall Balance is shown whenever the setting is on,
                // even when it is zero.
                if (ConfigManager.GetShowCNYN())
                {
                    tR = AddTableRow("Overall Balance:&nbsp;&nbsp;&nbsp;", "fin_OverallBalanceHeader");
                    tC = new TableCell();
                    if (row2["OverallBalance"].ToString() != "")
                    {
                        string thebal = Renvivik.Utilities.RenvivikNumericUtils.FormatAsCurrency(row2["OverallBalance"].ToString());
                        tC.Text = thebal;
                    }
                    tC.CssClass = "fin_OverallBalanceCell";
                    tR.Cells.Add(tC);

                    res_table.Rows.Add(tR);
                    AddBlankLine();
                }


                // Prepaid and instalments-not-charged appear only when positive. blankLineCount
                // records whether either was shown, so one blank line follows them.
                if (row2["Prepaid"].IToDouble(0) > 0)
                {
                    tR = AddTableRow("Prepaid:&nbsp;&nbsp;&nbsp;", "fin_PrepaidHeader");
                    tC = new TableCell();
                    if (row2["Prepaid"].ToString() != "")
                    {
                        tC.Text = Renvivik.Utilities.RenvivikNumericUtils.FormatAsCurrency(row2["Prepaid"].ToString());
                    }
                    tC.CssClass = "fin_PrepaidCell";
                    tR.Cells.Add(tC);
                    res_table.Rows.Add(tR);

                    blankLineCount += 1;
                }

                if (row2["InstalmentsNotCharged"].IToDouble(0) > 0)
                {
                    tR = AddTableRow("Instalments not yet charged:&nbsp;&nbsp;&nbsp;", "fin_InstalmentsNotChargedHeader");
                    tC = new TableCell();
                    if (row2["InstalmentsNotCharged"].ToString() != "")
                    {
                        tC.Text = Renvivik.Utilities.RenvivikNumericUtils.FormatAsCurrency(row2["InstalmentsNotCharged"].ToString());
                    }
                    tC.CssClass = "fin_InstalmentsNotChargedCell";
                    tR.Cells.Add(tC);
                    res_table.Rows.Add(tR);
                    blankLineCount += 1;
                }

                // Add in a blank line
                if (blankLineCount > 0)
                {
                    AddBlankLine();
                }

                // Add in a blank line
                AddBlankLine();

                // Add in last statement details
                tR = AddTableRow("Last statement date:&nbsp;&nbsp;&nbsp;", "fin_LastStatementDateHeader");
                tC = new TableCell();
                DataTable dt = financeDataSet.Tables["lastst"];
                // The last-statement row is null when the table is empty. Its columns are read by
                // position: 0 is the date and 1 is the amount.
                DataRow lastStatementRow = (dt.Rows.Count > 0) ? dt.Rows[0] : null;

                if (lastStatementRow != null && lastStatementRow[0].ToString() != "")
                {
                    tC.Text = (Convert.ToDateTime(lastStatementRow[0])).ToShortDateString();
                }
                tC.CssClass = "fin_LastStatementDateCell";
                tR.Cells.Add(tC);
                res_table.Rows.Add(tR);
                tR = AddTableRow("Last statement amount:&nbsp;&nbsp;&nbsp;", "fin_LastStatementAmountHeader");
                tC = new TableCell();
                decimal _amount;
                // The amount label and cell are attached only when column 1 parses as a decimal.
                // Otherwise the row keeps just its heading.
                if (dt.Rows.Count > 0)
                {
                    if (lastStatementRow[1].ToString() != "" && (decimal.TryParse(lastStatementRow[1].ToString(), out _amount )))
                    {
                        Label label = new Label();
                        label.ID = "labelLastStatementAmount";
                        label.Text = Renvivik.Utilities.RenvivikNumericUtils.FormatAsCurrency(_amount.ToString());
                        tC.Controls.Add(label);
                        tC.CssClass = "fin_LastStatementAmountCell";
                        tR.Cells.Add(tC);
                        res_table.Rows.Add(tR);
                    }
                }

                
                // Add in a blank line
                AddBlankLine();

                #endregion

                #region Setup Receipt History table
                // The header has six columns, which the "No receipts found." cell spans.
                tR = new TableRow();
                tR.CssClass = "financeTableRowHeader";

                tC = new TableCell();
                tC.Text = "Date";
                tC.CssClass = "fin_ReceiptDateHeader";
                tR.Cells.Add(tC);

                tC = new TableCell();
                tC.Text = "Receipt&nbsp;no";
                tC.CssClass = "fin_ReceiptNumberHeader";
                tR.Cells.Add(tC);

                tC = new TableCell();
                tC.Text = "Amount";
                tC.CssClass = "fin_ReceiptAmountHeader";
                tR.Cells.Add(tC);

                tC = new TableCell();
                tC.Text = "Payment Method";
                tC.CssClass = "fin_PaymentMethodHeader";
                tR.Cells.Add(tC);

                tC = new TableCell();
                tC.Text = "Transaction&nbsp;description";
                tC.CssClass = "fin_ReceiptDescriptionHeader";
                tR.Cells.Add(tC);

                tC = new TableCell();
                tC.Text = "&nbsp;";
                tC.CssClass = "fin_ReceiptPrintHeader";
                tR.Cells.Add(tC);

                if (tab_rec.Rows.Count > 0)
                    tab_rec.Rows.Clear();

                tab_rec.Rows.Add(tR);

                // Stops once cellCount passes the configured maximum, so a month filter that
                // returns more receipts still shows at most that many.
                for (int z = 0; z < financeDataSet.Tables["receipts"].Rows.Count; z++)
                {
                    if (cellCount > ConfigManager.GetMaxRecCount())
                        break;

                    tR = new TableRow();
                    tR.CssClass = "financeTableRow";
                    tC = new TableCell();
                    
                    if (financeDataSet.Tables["receipts"].Rows[z]["TransactionDate"].ToString() != "")
                    {
                        tC.Text = (Convert.ToDateTime(financeDataSet.Tables["receipts"].Rows[z]["TransactionDate"])).ToShortDateString();
                    }
                    tC.CssClass = "fin_ReceiptDateCell";
                    tR.Cells.Add(tC);

                    tC = new TableCell();
                    tC.Text = financeDataSet.Tables["receipts"].Rows[z]["ReceiptNumber"].ToString();
                    tC.CssClass = "fin_ReceiptNumberCell";
                    tR.Cells.Add(tC);

                    tC = new TableCell();
                    if (financeDataSet.Tables["receipts"].Rows[z]["TransactionAmount"].ToString() != "")
                    {
                        tC.Text = Renvivik.Utilities.RenvivikNumericUtils.FormatAsCurrency(financeDataSet.Tables["receipts"].Rows[z]["TransactionAmount"].ToString());
                    }
                    tC.CssClass = "fin_ReceiptAmountCell";
                    tR.Cells.Add(tC);

                    tC = new TableCell();
                    if (financeDataSet.Tables["receipts"].Rows[z]["PaymentMethodDisplay"].ToString() != "")
                    {
                        tC.Text = financeDataSet.Tables["receipts"].Rows[z]["PaymentMethodDisplay"].ToString();
                    }
                    tC.CssClass = "fin_ReceiptPaymentMethodCell";
                    tR.Cells.Add(tC);

                    tC = new TableCell();
                    tC.Text = financeDataSet.Tables["receipts"].Rows[z]["PortalDescription"].ToString();
                    tC.CssClass = "fin_ReceiptDescriptionCell";
                    tR.Cells.Add(tC);

                    // The PDF link column is added only when the report setting is enabled, and it
                    // defaults to enabled. The receipt, posting and sequence numbers go into the
                    // link query string as they are.
                    if (ObjectX.IToBool(ConfigManager.GetCrystalReportEnabledState(), true) != false)
                    {
                        tC = new TableCell();
                        tC.Text = "<a href='" + PageManager.FormatPortalUrl("repdis.aspx?md=2&rt=rcpt&rn=" + financeDataSet.Tables["receipts"].Rows[z]["ReceiptNumber"].ToString() + "&rpn=" + financeDataSet.Tables["receipts"].Rows[z]["PostingNumber"].ToString() + "&transSeq=" + financeDataSet.Tables["receipts"].Rows[z]["TransactionSeq"].ToString()) + "' " + targetAttr + "><img border=0 src='images/pdf.png'></a>";
                        tC.CssClass = "reportIconLink";
                        tR.Cells.Add(tC);
                    }

                    tab_rec.Rows.Add(tR);
                    cellCount += 1;
                }

                // The placeholder is checked against the fetched rows rather than the rendered
                // rows.
                if (financeDataSet.Tables["receipts"].Rows.Count < 1)
                {
                    tR = new TableRow();
                    tR.CssClass = "financeTableRow";
                    tC = new TableCell();
                    tC.ColumnSpan = 6;
                    tC.Text = "No receipts found.";
                    tC.HorizontalAlign = HorizontalAlign.Center;
                    tC.CssClass = "fin_ReceiptDescriptionCell";
                    tR.Cells.Add(tC);

                    tab_rec.Rows.Add(tR);
                }
                #endregion
            }
            else
            {
                #region Process security
                // Users who are not the debtor and whose ledger has no recipients lose the receipt
                // header, the transaction tab and the payment button. The tab is renamed to
                // "Statement History". The statement table below is still built for them.
                fin_ReceiptHistoryHeader.Visible = false;
                // turn off the Transaction History tab
                pageContolTabs.TabPages.FindByName("transactionHistoryTabName").Visible = false;

                // rename the Receipts / Statements tab
                pageContolTabs.TabPages.FindByName("ReceiptStatementHistoryTabName").Text = "Statement History";
                //hide make a payment
                buttonMakePayment.Visible = false;

                #endregion
            }
            #region Setup Statements table
            // The statement header has seven columns.
            tR = new TableRow();
            tR.CssClass = "financeTableRowHeader";
            tC = new TableCell();
            tC.Text = "Date";
            tC.CssClass = "fin_StatementDateHeader";
            tR.Cells.Add(tC);

            tC = new TableCell();
            tC.Text = "Statement&nbsp;no";
            tC.CssClass = "fin_StatementNumberHeader";
            tR.Cells.Add(tC);

            tC = new TableCell();
            tC.Text = "Due date";
            tC.CssClass = "fin_StatementDueDateHeader";
            tR.Cells.Add(tC);

            tC = new TableCell();
            tC.Text = "Balance";
            tC.CssClass = "fin_StatementBalanceHeader";
            tR.Cells.Add(tC);

            tC = new TableCell();
            tC.Text = "Statement&nbsp;description";
            tC.CssClass = "fin_StatementDescriptionHeader";
            tR.Cells.Add(tC);

            tC = new TableCell();
            tC.Text = "Last&nbsp;viewed";
            tC.CssClass = "fin_StatementDateHeader";
            tR.Cells.Add(tC);

            tC = new TableCell();
            tC.Text = "&nbsp;";
            tC.CssClass = "fin_StatementPrintHeader";
            tR.Cells.Add(tC);

            if (tab_sta.Rows.Count > 0)
                tab_sta.Rows.Clear();

            tab_sta.Rows.Add(tR);

            var maxCount = ConfigManager.GetMaxStaCount();
            var statements = financeDataSet.Tables["statements"];
            var rowCount = statements.Rows.Count;
            // Resets the counter so statements get their own configured maximum.
            cellCount = 1;
            for (int i = 0; i < rowCount; i++)
            {
                if (cellCount > maxCount)
                    break;
                var row = statements.Rows[i];

                tR = new TableRow();
                tR.CssClass = "financeTableRow";
                tC = new TableCell();

                if (row["StatementDate"].ToString() != "")
                {
                    tC.Text = (Convert.ToDateTime(row["StatementDate"])).ToShortDateString();
                }
                tC.CssClass = "fin_StatementDateCell";
                tR.Cells.Add(tC);


                tC = new TableCell();
                var statementNumberText = row["StatementNumber"].ToString();

                // The link reloads this page with statementID, dsid and dbid. OnInit then
                // re-selects the same ledger, and PopulateTransactionHistory shows only that
                // statement's transactions.
                var link = new ASPxHyperLink();
                link.NavigateUrl = string.Format("?statementID={0}&dsid={1}&dbid={2}", statementNumberText, _studentDebtorID, _debtorID);
                link.ID = string.Format("statementTransactionsLink_{0}", statementNumberText);
                link.Text = statementNumberText;
                tC.Controls.Add(link);
                tC.CssClass = "fin_StatementNumberCell bodytext";
                tR.Cells.Add(tC);


                tC = new TableCell();
                if (row["StatementDueDate"].ToString() != "")
                {
                    tC.Text = (Convert.ToDateTime(row["StatementDueDate"])).ToShortDateString();
                }
                tC.CssClass = "fin_StatementDueDateCell";
                tR.Cells.Add(tC);

                tC = new TableCell();
                if (row["StatementBalance"].ToString() != "")
                {
                    tC.Text = Renvivik.Utilities.RenvivikNumericUtils.FormatAsCurrency(row["StatementBalance"].ToString());
                }
                tC.CssClass = "fin_StatementBalanceCell";
                tR.Cells.Add(tC);

                tC = new TableCell();
                tC.Text = row["StatementDescription"].ToString();
                tC.CssClass = "fin_StatementDescriptionCell";
                tR.Cells.Add(tC);

                string dateLastViewed;
                tC = new TableCell();
                // An empty last-viewed value shows as "N/A" and is never passed to
                // Convert.ToDateTime.
                if (string.IsNullOrEmpty(row["LastViewedDateShort"].ToString()))
                {
                    dateLastViewed = "N/A";
                }
                else
                {
                    dateLastViewed = Convert.ToDateTime(row["LastViewedDateShort"].ToString()).ToShortDateString();
                }
                tC.Text = dateLastViewed;
                tC.CssClass = "lastViewed";
                tR.Cells.Add(tC);


                tC = new TableCell();
                // The PDF link passes the statement number twice, as pid and as statementNumber,
                // alongside the debtor and student IDs.
                tC.Text = "<a href='" + PageManager.FormatPortalUrl("repdis.aspx?md=1&id=" + _debtorID.ToString() + "&pid=" + row["StatementNumber"].ToString() + "&sid=" + _studentDebtorID.ToString() + "&rt=debstw&statementNumber=" + row["StatementNumber"].ToString()) + "' " + targetAttr + "><img border=0 src='images/pdf.png'></a>";
                tC.CssClass = "reportIconLink";
                tR.Cells.Add(tC);

                tab_sta.Rows.Add(tR);
                cellCount += 1;
            }

            // With no statements, the "view latest" button is disabled, since _lastStatementNumber
            // has stayed 0.
            if (rowCount == 0)
            {
                tR = new TableRow();
                tR.CssClass = "financeTableRow";
                tC = new TableCell();
                tC.ColumnSpan = 6;
                tC.HorizontalAlign = HorizontalAlign.Center;
                tC.Text = "No statements found.";
                tC.CssClass = "fin_StatementDescriptionCell";
                tR.Cells.Add(tC);

                tab_sta.Rows.Add(tR);
                //disable view latest because theres no statements present
                fin_but.Enabled = false;
            }
            #endregion

        }

        private void checkboxVoluntaryContribution_CheckedChanged(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// Stores the checkbox state in the session model. FillBalances reads it on a later render
        /// to decide whether the voluntary amount is added to Total Owing.
        /// </summary>
        protected void callbackAdditionalCharges_Callback(object sender, CallbackEventArgs e)
        {
            SynComPortSessionManager.Model.VoluntaryContirbutionFlag = ((CheckBox) this.res_table.FindControl("checkboxVoluntaryContribution")).Checked;            
        }

        /// <summary>
        /// The blank cell spans two columns to match the header row of res_table.
        /// </summary>
        private void AddBlankLine()
        {
            TableRow tR;
            TableCell tC;
            tR = new TableRow();
            tC = new TableCell();
            tC.Text = "&nbsp;";
            tC.ColumnSpan = 2;
            tR.Cells.Add(tC);
            res_table.Rows.Add(tR);
        }

        /// <summary>
        /// </summary>
        /// <param name="dID"></param>
        /// <param name="dsID"></param>
        private void PopulateBalance(int dID, int dsID)
        {
            // Balance is fetched directly by the IDs, not through the dropdown filters, so it does
            // not change with the filter selection on postback.
            DataTable tb = DebtorManager.GetDebtorBalance(dID, dsID);

            tb.TableName = "balance";
            // A copy is added so the table can belong to financeDataSet, since a DataTable can only be
            // in one DataSet.
            financeDataSet.Tables.Add(tb.Copy());
        }

        /// <summary>
        /// With no statementID, or one equal to the number kept in the hidden field, it uses the
        /// month and year filters. Otherwise it shows a single statement. For example, following a
        /// link with statementID=57 first shows statement 57 and stores "57". A later postback sees
        /// "57" in both places and goes back to filter mode, removing the dummy item.
        /// </summary>
        private void PopulateTransactionHistory()
        {
            int statementId = 0;
            // A missing or non-numeric statementID becomes 0, which selects filter mode.
            if (!int.TryParse(PageManager.GetQueryStringValue("statementID"), out statementId))
            {
                statementId = 0; // can happen if the link is malformed
            }
            DataTable dt = new DataTable();
            if (statementId == 0 || hiddenfieldStatementNumber.Value == statementId.ToString())
            {
                if (dropDownEditTransactionHistoryMonth.Items.FindByValue("statementDummy") != null)
                {
                    dropDownEditTransactionHistoryMonth.Items.Remove(dropDownEditTransactionHistoryMonth.Items.FindByValue("statementDummy"));
                }

                if (IsPostBack)
                {

                    // "L20" means the latest 20 transactions. Any other value is treated as a
                    // month number.
                    if (dropDownEditTransactionHistoryMonth.SelectedValue == string.Format("L{0}", 20))
                    {
                        dt = Renvivik.CalnoNor.Manager.FinanceManager.ReturnTransactionHistory(_debtorID, _studentDebtorID, 0, 0, false, 20);
                    }
                    else
                    {
                        int currMonth = Convert.ToInt32(dropDownEditTransactionHistoryMonth.SelectedValue);
                        int currYear;
                        if (!int.TryParse(dropDownEditTransactionHistoryYear.SelectedValue, out currYear))
                        {
                            // A year of "-" does not parse, so the current year is used.
                            currYear = DateTime.Now.Year;
                        }

                        dt = Renvivik.CalnoNor.Manager.FinanceManager.ReturnTransactionHistory(_debtorID, _studentDebtorID, currMonth, currYear, true, 20);
                    }

                }
                else
                {


                    dt = Renvivik.CalnoNor.Manager.FinanceManager.ReturnTransactionHistory(_debtorID, _studentDebtorID, 0, 0, false, 20);
                }
                // Clears the "viewing statement" note when leaving single-statement mode.
                labelTransactionHistoryBalance.InnerHtml = string.Empty;
            }
            else
            {
                dt = Renvivik.CalnoNor.Manager.FinanceManager.returnTransactionHistoryForSingleStatement(_debtorID, _studentDebtorID, statementId);
                // Switches the page control to the tab at index 1 so the statement's transactions
                // are visible.
                pageContolTabs.ActiveTabIndex = 1;
                // A dummy month item labelled with the statement number is added and selected, and
                // the number is stored in the hidden field. The next postback then recognises that
                // this statement has already been shown.
                ListItem statementDummyItem = dropDownEditTransactionHistoryMonth.Items.FindByValue("statementDummy");
                if (statementDummyItem == null)
                {
                    statementDummyItem = new ListItem();

                    labelTransactionHistoryBalance.InnerHtml = string.Format("( Viewing transactions for statement number {0} )", statementId);
                    statementDummyItem.Text = (string.Format("Statement No. {0}", statementId)); 
                    statementDummyItem.Value = "statementDummy";
                    statementDummyItem.Selected = true;
                    dropDownEditTransactionHistoryMonth.Items.Add(statementDummyItem);
                    hiddenfieldStatementNumber.Value = statementId.ToString();
                }
                else if (statementDummyItem.Text != string.Format("Statement No. {0}", statementId))
                {
                    statementDummyItem = new ListItem();
                    
                    labelTransactionHistoryBalance.InnerHtml = string.Format("( Viewing transactions for statement number {0} )", statementId);
                    statementDummyItem.Text = (string.Format("statement {0}", statementId));
                    statementDummyItem.Value = "statementDummy";
                    statementDummyItem.Selected = true;
                    dropDownEditTransactionHistoryMonth.Items.Add(statementDummyItem);
                    hiddenfieldStatementNumber.Value = statementId.ToString();
                }
            }
            // Existing items are cleared before rebinding so rows from an earlier bind are not
            // kept.
            if (listViewTransactionHistory.Items.Count > 0)
            {
                listViewTransactionHistory.Items.Clear();
            }
            listViewTransactionHistory.DataSource = dt;
            listViewTransactionHistory.DataBind();
        }

        /// <summary>
        /// On the first load, and whenever "Last N" is selected, it fetches the latest receipts up
        /// to the configured maximum. Otherwise it fetches the chosen month and year with a count
        /// of 0. The logged-in user ID from the session model is passed as well.
        /// </summary>
        private void PopulateReceipts()
        {

            int currUserID = SynComPortSessionManager.Model.CurrentLoggedInUserID;
            int maxHistoryCount = ConfigManager.GetMaxRecCount();
            DataTable dt;
            if (IsPostBack)
            {

                if (dropDownEditReceiptHistoryMonth.SelectedValue == string.Format("L{0}", maxHistoryCount.ToString()))
                {
                    dt = Renvivik.CalnoNor.Manager.FinanceManager.returnReceiptHistory(_debtorID, _studentDebtorID, currUserID, 0, 0, true, maxHistoryCount);
                }
                else
                {
                    // Month values are "1" to "12" from PopulateMonthDropDownListBoxs. A year of
                    // "-" falls back to the current year.
                    int currMonth = Convert.ToInt32(dropDownEditReceiptHistoryMonth.SelectedValue);
                    int currYear;
                    if (!int.TryParse(dropDownEditReceiptHistoryYear.SelectedValue, out currYear))
                    {
                        currYear = DateTime.Now.Year;
                    }


                    dt = Renvivik.CalnoNor.Manager.FinanceManager.returnReceiptHistory(_debtorID, _studentDebtorID, currUserID, currMonth, currYear, false, 0);
                }
            }
            else
            {
                dt = Renvivik.CalnoNor.Manager.FinanceManager.returnReceiptHistory(_debtorID, _studentDebtorID, currUserID, 0, 0, true, maxHistoryCount);
            }

            dt.TableName = "receipts";
            // FillBalances finds this table by the name "receipts".
            financeDataSet.Tables.Add(dt);
        }

        /// <summary>
        /// Uses the same filter rules as PopulateReceipts with the statement count. It also sets
        /// _lastStatementNumber, which Page_Load uses for fin_but.
        /// </summary>
        private void PopulateStatements()
        {
            DataTable dt;

            int maxHistoryCount = ConfigManager.GetMaxStaCount();
            if (IsPostBack)
            {

                if (dropDownEditStatementHistoryMonth.SelectedValue == string.Format("L{0}", maxHistoryCount.ToString()))
                {
                    dt = Renvivik.CalnoNor.Manager.FinanceManager.GetDebtorStatementHistory(_debtorID, _studentDebtorID, 0, 0, true, maxHistoryCount);
                }
                else
                {
                    int currMonth = Convert.ToInt32(dropDownEditStatementHistoryMonth.SelectedValue);
                    int currYear;
                    if (!int.TryParse(dropDownEditStatementHistoryYear.SelectedValue, out currYear))
                    {
                        currYear = DateTime.Now.Year;
                    }

                    dt = Renvivik.CalnoNor.Manager.FinanceManager.GetDebtorStatementHistory(_debtorID, _studentDebtorID, currMonth, currYear, false, 0);
                }

            }
            else
            {
                dt = Renvivik.CalnoNor.Manager.FinanceManager.GetDebtorStatementHistory(_debtorID, _studentDebtorID, 0, 0, true, maxHistoryCount);
            }

            // The first returned row supplies the last statement number. Under a month filter that
            // is the first statement of the filtered set, and a value that does not parse gives 0.
            if (dt.Rows.Count > 0 && !int.TryParse(ObjectX.IToString(dt.Rows[0]["StatementNumber"]), out _lastStatementNumber))
            {
                _lastStatementNumber = 0;
            }

            dt.TableName = "statements";
            financeDataSet.Tables.Add(dt);
        }

        private void PopulateLastStatementTable(int debtorId, int debtorStudentId)
        {
            // FillBalances reads this table by position, taking the date from column 0 and the
            // amount from column 1 of the first row.
            var dt = DebtorManager.GetLastVisibleDebtorStatement(new Renvivik.Model.Finance.DebtorModel { DebtorId = debtorId, DebtorStudentId = debtorStudentId });

            dt.TableName = "lastst";
            financeDataSet.Tables.Add(dt);
        }
    }
}
