/*
 * Lets a debtor add or edit a stored card or bank-account payment method identified by a CRN.
 * Initialise first runs SetupDebtorSelection, which either loads a debtor transaction into the
 * session or shows a debtor dropdown whose Next button finishes the selection and calls Setup
 * itself. Setup checks configuration, obtains a fingerprint by a server-side POST, fills the
 * hidden EPS_ fields, binds the card lists, inserts a blank row for a new method and prefills the
 * fields when editing or returning after a failed result. The session transaction (CRN,
 * PaymentMethodSeq, merchant sequence), the ViewState flags and isCreditCardFlag carry state
 * between these steps. A direct-debit Save redirects to ManageStoredCards with the bank details in
 * the query string.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using QUATAVIO.WebControls;
using DevExpress.Web;
using Renvivik.Common.SynComPort;
using static Renvivik.Common.SynComPort.PortalGlobal;
using Renvivik.Extensions;
using Renvivik.Model;
using Renvivik.CalnoNor.Manager;
using Renvivik.Utilities;
using Renvivik.Utilities.PDF;
using System.Net;
using System.IO;

namespace Renvivik.CalnoNor.Web
{
    public partial class UctrlPaymentDetail : PaymentBaseUserControl
    {
        #region Properties

        /// <summary>
        /// Holds whether the method being edited or prefilled is a card. Setup sets it from the
        /// existing row and PrefillExistingDetails sets it again. It is not kept in ViewState, so
        /// it starts as false (direct debit) on every request until one of those runs. IssuingBank
        /// uses it to choose which textbox to read.
        /// </summary>
        private bool isCreditCardFlag;

        public bool UseCreditCardOnly
        {
            // Kept in ViewState so the restriction survives postbacks. HidePaymentTypes and Setup
            // read it to force the card panel.
            get { return this.ViewState["UseCreditCardOnly"].IToBool(); }
            set
            {
                // The value is ANDed with the card-enabled setting, so assigning true while cards
                // are disabled stores false.
                this.ViewState["UseCreditCardOnly"] = value && PaymentManager.IsCreditCardEnabledFlag();
            }
        }
        public bool UseDirectDebitOnly
        {
            get { return this.ViewState["UseDirectDebitOnly"].IToBool(); }
            set
            {
                // As with UseCreditCardOnly, true is stored only when the direct-debit
                // configuration flag is on.
                this.ViewState["UseDirectDebitOnly"] = value && ConfigManager.GetPaymentDirectDebitEnabledFlag();
            }
        }

        /// <summary>
        /// This is a plain property and is not in ViewState, so it must be set on each request
        /// before Setup runs. Setup hides the buttons and the heading when it is true.
        /// </summary>
        public bool ShowFieldsOnly { get; set; }
        public PaymentManager.CreditCardType CreditCardTypeSelected
        {
            get
            {
                PaymentManager.CreditCardType creditCardType = default(PaymentManager.CreditCardType);
                try
                {
                    // Enum.Parse accepts a member name or a numeric string. An empty, null or
                    // unknown combo value throws, is swallowed, and falls through to the enum's
                    // default (zero) value.
                    return (PaymentManager.CreditCardType)Enum.Parse(typeof(PaymentManager.CreditCardType),
                        this.comboBoxCardType.Value.IToString());
                }
                catch { }

                return creditCardType;


            }
        }
        public PaymentManager.CRNAction UserAction
        {
            get
            {
                try
                {
                    // The action is stored in the session as a string. Enum.Parse here is
                    // case-sensitive, so "addcrn" would fail. A null or unknown value throws and
                    // is turned into Nothing, which later makes CreateBankMandatoryRequestFields
                    // report a CRNAction error.
                    return (PaymentManager.CRNAction)Enum.Parse(typeof(PaymentManager.CRNAction), SynComPortSessionManager.Model.CRNAction);
                }
                catch { }
                
                return PaymentManager.CRNAction.Nothing;
            }
        }
        public string IssuingBank
        {
            get
            {
                // Card and direct-debit forms use different textboxes for the bank name.
                // isCreditCardFlag must already be set by Setup or PrefillExistingDetails before
                // this is read, or the direct-debit box is used.
                if (isCreditCardFlag)
                {
                    return this.cardIssuingBank.Text;
                }
                else
                {
                    return this.ddFinancialInstitution.Text;
                }
            }
        }

        private bool IsUsingExistingPaymentTypeFlag
        {
            get
            {
                // True only when the session already points at a stored method (sequence above
                // zero) and the user is editing. A new method inserted for ADDCRN gets a sequence
                // but does not satisfy the EDITCRN half.
                return (SynComPortSessionManager.Model.Transaction.PaymentMethodSeq.IToInt(0) > 0 &&
                        this.UserAction == PaymentManager.CRNAction.EDITCRN);
            }
        }

        private bool IsPaymentDetailsIncorrect
        {
            get
            {
                string result = PageManager.GetQueryStringValue("restext");
                string resCode = PageManager.GetQueryStringValue("rescode");
                string transactionID = PageManager.GetQueryStringValue("txnid");
                string settlementDate = PageManager.GetQueryStringValue("settdate");
                // Response codes that parse to 0 or 8 count as accepted; anything unparsable falls
                // back to -1 and is not accepted.
                bool isResCodeCorrect = resCode.IToInt(-1).IIsIn(new int[] { 0, 8 });

                // Detects a return from the gateway with a failure. For example, restext=Declined
                // and rescode=05, with no txnid or settdate, gives true. rescode=08,
                // restext=Success, or any txnid present gives false. A missing restext or rescode
                // also gives false, so a plain first visit is not treated as a failure.
                return (!result.IIsNullOrEmpty() &&
                        !resCode.IIsNullOrEmpty() &&
                        result != "Success" &&
                        !isResCodeCorrect &&
                        transactionID.IIsNullOrEmpty() &&
                        settlementDate.IIsNullOrEmpty());
            }
        }

        /// <summary>
        /// This holds the URL of the previous page based on the origin querystring.
        /// </summary>
        protected string PreviousPageURL
        {
            get
            {
                // If ViewState lacks the value (for example, it was never set on first load), the
                // portal home page is used instead.
                if (this.ViewState["PreviousPageURL"] == null)
                {
                    return PageManager.GetHomePage(false);
                }

                return this.ViewState["PreviousPageURL"].IToString();
            }

            set { this.ViewState["PreviousPageURL"] = value; }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// The base payment control takes the CRN management address from here as the target for
        /// the card form's submission.
        /// </summary>
        public override string GetSubmitActionURL()
        {
            return PaymentManager.GetNABCrnManagementURL();
        }

        /// <summary>
        /// The order matters. When SetupDebtorSelection returns false, a debtor dropdown may be
        /// showing, and Setup is deferred until btnDebtorSelectionNext_OnClick runs it. When Setup
        /// fails, the whole payment area is hidden and only the error remains.
        /// </summary>
        public void Initialise()
        {
            if (!SetupDebtorSelection())
            {
                return;
            }

            if (!Setup())
            {
                paymentPlaceholder.Visible = false;
            }
        }
        #endregion Methods

        #region Event Handlers

        protected void Page_Load(object sender, EventArgs e)
        {
            // Browser autocomplete is turned off on every card and bank field so the browser does
            // not offer previously typed account or card details.
            cardIssuingBank.AutoCompleteType = System.Web.UI.WebControls.AutoCompleteType.Disabled;
            cardHolderName.AutoCompleteType = System.Web.UI.WebControls.AutoCompleteType.Disabled;
            ddFinancialInstitution.AutoCompleteType = System.Web.UI.WebControls.AutoCompleteType.Disabled;
            ddBranchName.AutoCompleteType = System.Web.UI.WebControls.AutoCompleteType.Disabled;
            ddAccountName.AutoCompleteType = System.Web.UI.WebControls.AutoCompleteType.Disabled;
            ddBSB.AutoCompleteType = System.Web.UI.WebControls.AutoCompleteType.Disabled;
            ddAccountNo.AutoCompleteType = System.Web.UI.WebControls.AutoCompleteType.Disabled;

            if (!IsPostBack)
            {
                // Because the form is now going through a Cookieless SSL, it will not be able to ready any session state, cookies 
                // or header items. This wouldn't be a problem, except that this block of code reads the page's referer (the origin page) and 
                // hence, breaks. To fix this, I have stuck this code here so it is only run once on the first load. The remainder of the code 
                // then relies on a session variable.
                PreviousPageURL = PageManager.GetOriginOrHomePage();
            }
        }

        /// <summary>
        /// Clearing CRNAction makes UserAction return Nothing on later requests, so no add or edit
        /// stays pending. The stored-method query matches whichever payment panels are visible. If
        /// the debtor already has methods of that kind, the user returns to ManageStoredCards;
        /// otherwise the user goes to the origin page.
        /// </summary>
        protected void buttonPrevious_OnClick(object sender, EventArgs e)
        {
            // Cancelled
            SynComPortSessionManager.Model.CRNAction = null;

            // The table stays null when there is no transaction or when neither panel is visible,
            // and both cases fall through to the origin redirect.
            DataTable dataTable = null;
            if (SynComPortSessionManager.Model.Transaction != null)
            {
                int onlinePaymentMerchantsSeq = SynComPortSessionManager.Model.Transaction.OnlinePaymentMerchantsSeq;
                if (placeHolderCreditCard.Visible && placeholderDirectDebit.Visible)
                {
                    //Both visible, look for all 
                    dataTable = DebtorManager.GetPaymentMethodOnline(DebtorID, DebtorStudentID, onlineOnly:false,
                                                                onlinePaymentMerchantsSeq: onlinePaymentMerchantsSeq);
                }
                else if (placeholderDirectDebit.Visible)
                {
                    //Direct Debit only visible
                    dataTable = DebtorManager.GetPaymentMethodDirectDebitOnline(DebtorID, DebtorStudentID, onlinePaymentMerchantsSeq);
                }
                else if (this.placeHolderCreditCard.Visible)
                {
                    //Credit Card only visible
                    dataTable = DebtorManager.GetPaymentMethodCreditCardsOnline(DebtorID, DebtorStudentID, onlinePaymentMerchantsSeq);
                }


                if (dataTable != null && dataTable.IGotRows())
                {
                    StringBuilder url = new StringBuilder("ManageStoredCards.aspx?reset=0");
                    url.Append("&DebtorID={0}".IFormat(DebtorID));
                    url.Append("&DebtorStudentID={0}".IFormat(DebtorStudentID));
                    string originQueryStringValue = PageManager.GetQueryStringValue("Origin");
                    if (!originQueryStringValue.IIsNullOrEmpty())
                    {
                        url.Append("&Origin={0}".IFormat(originQueryStringValue));
                    }
                    // With endResponse true, the classic ASP.NET redirect ends the request by
                    // aborting the thread. The origin redirect below is therefore reached only
                    // when no stored methods were found.
                    Response.Redirect(url.ToString(), true);
                    return;
                }
            }

            PageManager.RedirectToOriginPage();
        }

        protected void nextDirectDebitBtn_OnClick(object sender, EventArgs e)
        {
            try
            {
                // Page.IsValid throws if validation has not run. Both that case and a plain
                // invalid page end up in the catch, which shows a validation error and leaves the
                // user on the form.
                if (!this.Page.IsValid)
                {
                    throw new Exception();
                }
            }
            catch (Exception ex)
            {
                SetPaymentErrorNotify(Renvivik.CalnoNor.Manager.PaymentManager.ErrorType.Validation, this.errorNotifyTxt, ex, "");

                return;
            }


            // The direct-debit details travel to ManageStoredCards in the query string. Free-text
            // fields are URL-encoded twice and then passed through ReplacQuerystringCustomVals.
            // PrefillExistingDetails reads back the same keys (issuingBank, branchName, drawer,
            // bsb, accountNumber).
            StringBuilder redirectUrl = new StringBuilder("~/ManageStoredCards.aspx");
            redirectUrl.Append("?issuingBank={0}".IFormat(RenvivikStringUtils.ReplacQuerystringCustomVals(HttpUtility.UrlEncode(HttpUtility.UrlEncode(this.IssuingBank)))));
            redirectUrl.Append("&branchName={0}".IFormat(RenvivikStringUtils.ReplacQuerystringCustomVals(HttpUtility.UrlEncode(HttpUtility.UrlEncode(this.ddBranchName.Text)))));
            redirectUrl.Append("&drawer={0}".IFormat(RenvivikStringUtils.ReplacQuerystringCustomVals(HttpUtility.UrlEncode(HttpUtility.UrlEncode(this.ddAccountName.Text)))));
            // BSB and account number are appended without encoding. When the page is valid, their
            // validators restrict them to digits.
            redirectUrl.Append("&bsb={0}".IFormat(this.ddBSB.Text));
            redirectUrl.Append("&accountNumber={0}".IFormat(this.ddAccountNo.Text));
            redirectUrl.Append("&DebtorID={0}".IFormat(this.DebtorID));
            redirectUrl.Append("&DebtorStudentID={0}".IFormat(this.DebtorStudentID));
            redirectUrl.Append("&action={0}".IFormat(this.UserAction.ToString()));

            // These keys match what IsPaymentDetailsIncorrect reads. restext "Successful" differs
            // from "Success", but rescode "00" parses to 0, so the result page does not treat
            // these values as a failure.
            redirectUrl.Append("&restext={0}".IFormat("Successful"));
            redirectUrl.Append("&rescode={0}".IFormat("00"));
            redirectUrl.Append("&showResult=true");
            string originQueryStringValue = PageManager.GetQueryStringValue("Origin");
            if (!originQueryStringValue.IIsNullOrEmpty())
            {
                redirectUrl.Append("&Origin={0}".IFormat(originQueryStringValue));
            }

            // FormatPortalUrl turns the "~"-relative path into the portal URL before redirecting.
            // Origin is carried through only when present, so the next page can return to the same
            // place.
            Response.Redirect(PageManager.FormatPortalUrl(redirectUrl.ToString()));
        }

        protected void btnDebtorSelectionNext_OnClick(object sender, EventArgs e)
        {
            // The dropdown value is either "debtorID/debtorStudentID" or a bare debtor ID. For
            // example, "120/45" gives 120 and 45, while "120" gives 120 and 0.
            string selectedValue = dropdownDebtors.SelectedValue.IToString();
            int debtorID = 0;
            int debtorStudentID = 0;
            if (selectedValue.Contains("/"))
            {
                string[] bothIDs = selectedValue.Split('/');
                debtorID = bothIDs[0].IToInt();
                debtorStudentID = bothIDs[1].IToInt();
            }
            else
            {
                debtorID = selectedValue.IToInt();
                debtorStudentID = 0;
            }
            // This replaces the session transaction with a fresh debtor transaction, which already
            // looks up a merchant sequence with -1 as its fallback.
            this.SetDebtorTransaction(debtorID, debtorStudentID);

            int onlinePaymentMerchantsSeq = 0;

            // The lookup is repeated here with 0 as the fallback when no payment option rows
            // exist, and the result is stored against the new transaction's type.
            DataTable dataTable = PaymentManager.GetPaymentOptionsLevelTwo(TransactionType.Debtor);
            if (dataTable.IGotRows())
            {
                onlinePaymentMerchantsSeq = dataTable.Rows[0]["OnlinePaymentMerchantsSeq"].IToInt(0);
            }
            PaymentManager.SetOnlinePaymentMerchantSeq(0, onlinePaymentMerchantsSeq, SynComPortSessionManager.Model.Transaction.TransactionType);
            // Cards become the only choice when the debtor's payment plan is self-administered,
            // the current tab is not Payment Plans, and direct debit is disabled. The property
            // setter also requires cards to be enabled.
            this.UseCreditCardOnly = PortalPaymentPlanManager.IsPaymentPlanSelfAdminister(debtorID, debtorStudentID) && PageManager.CurrentPageEnum != PortalTabsEnum.PaymentPlans &&
                                       !ConfigManager.GetPaymentDirectDebitEnabledFlag();

            // The radio list and panels are adjusted before Setup so that the restriction just set
            // takes effect. Setup calls HidePaymentTypes again later.
            HidePaymentTypes();

            if (!Setup())
            {
                paymentPlaceholder.Visible = false;
            }
        }

        #region Validation

        protected void ddFinancialInstitution_OnValidation(object sender, ValidationEventArgs e)
        {
            // Bank name (and branch name below) only need to be non-empty.
            e.IsValid = e.Value.IToString().IIsNullOrEmpty() == false;
        }

        protected void ddBranchName_OnValidation(object sender, ValidationEventArgs e)
        {
            e.IsValid = e.Value.IToString().IIsNullOrEmpty() == false;
        }

        protected void ddAccountName_OnValidation(object sender, ValidationEventArgs e)
        {
            // The account name must be one or more letters, digits, spaces or the characters . - /
            // ' * &, in any case. For example, "O'Brien & Co." passes and "Smith_J" fails.
            const string pattern = "^[A-Z0-9 .\\-\\/'*&]+$";
            string value = e.Value.IToString();
            e.IsValid = (value.IIsNullOrEmpty() == false) && Regex.IsMatch(value, pattern, RegexOptions.IgnoreCase);
        }

        protected void ddBSB_OnValidation(object sender, ValidationEventArgs e)
        {
            // The BSB must be exactly six digits. "062000" passes, while "062-000" and "62000"
            // fail.
            string pattern = "^[0-9]{6}$";
            string value = e.Value.IToString();

            e.IsValid = (value.IIsNullOrEmpty() == false) && Regex.IsMatch(value, pattern);
        }

        protected void ddAccountNo_OnValidation(object sender, ValidationEventArgs e)
        {
            string value = e.Value.IToString();

            // A value must be non-empty and pass IsDigitsOnlyFlag with the bounds 3 and 9.
            e.IsValid = value.IIsNullOrEmpty() == false && value.IsDigitsOnlyFlag(3, 9);
        }
        #endregion Validation

        /// <summary>
        /// This resets the card inputs to the same defaults Setup uses. The expiry month goes to
        /// index Month - 1 (March gives index 2), and the year goes to the first year added from
        /// GetExpiryYears.
        /// </summary>
        public void ClearCreditCardFields()
        {
            this.EPS_CARDNUMBER.Text = string.Empty;
            this.comboBoxCardType.SelectedValue = string.Empty;
            this.cardIssuingBank.Text = string.Empty;
            this.cardHolderName.Text = string.Empty;
            this.EPS_EXPIRYMONTH.SelectedIndex = DateTime.Now.Month - 1;
            this.EPS_EXPIRYYEAR.SelectedIndex = 0;
        }

        #endregion Event Handlers

        #region Helper Methods

        /// <summary>
        /// Builds the request string including the merchant password and a fresh timestamp, POSTs
        /// it form-encoded to the fingerprint address, and validates the reply. A valid reply is
        /// stored URL-encoded in EPS_FINGERPRINT. Every failure shows an error and returns false,
        /// which Setup turns into hiding the payment area.
        /// </summary>
        private bool CreateFingerPrint()
        {
            bool bOk = true;
            // As a side effect, this call also fills the hidden EPS_ fields that the browser form
            // posts. On failure it has already shown the error and hidden the payment area, and it
            // returns an empty string.
            string stringForFingerprintCreation = CreateBankMandatoryRequestFields(true);
            if (stringForFingerprintCreation.IIsNullOrEmpty(true))
            {
                // Error
                return false;
            }

            // ContentLength comes from the UTF-8 byte count. StreamWriter writes UTF-8 without a
            // byte-order mark by default, so the bytes written match this length.
            byte[] postedDataBytes = System.Text.Encoding.UTF8.GetBytes(stringForFingerprintCreation);

            HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(PaymentManager.GetNABCrnFingerprintURL());
            webRequest.ContentLength = postedDataBytes.Length;
            webRequest.ContentType = "application/x-www-form-urlencoded";
            webRequest.Method = "POST";
            webRequest.KeepAlive = false;

            StreamWriter postData = null;
            try
            {
                postData = new StreamWriter(webRequest.GetRequestStream());
                postData.Write(stringForFingerprintCreation);
            } //End Try
            catch (Exception exc)
            {
                bOk = false;
                this.SetPaymentErrorNotify(PaymentManager.ErrorType.FingerprintCreation, this.errorNotifyTxt, exc, exc.Message);
            } //End catch
            finally
            {
                // Closing the writer closes the request stream. The body must be complete before
                // GetResponse is called.
                if (postData != null) postData.Close();
            } //End finally  

            if (!bOk)
            {
                return false;
            }

            // get the response from NAB
            HttpWebResponse webResponse;
            try
            {
                // GetResponse throws a WebException for error HTTP statuses as well as for network
                // failures. Both cases are reported as a fingerprint failure.
                webResponse = (HttpWebResponse)webRequest.GetResponse();
            }
            catch (Exception exc)
            {
                this.SetPaymentErrorNotify(PaymentManager.ErrorType.FingerprintCreation, this.errorNotifyTxt, exc, exc.Message);
                return false;
            }
            using (System.IO.StreamReader reader = new System.IO.StreamReader(webResponse.GetResponseStream()))
            {
                string responseBody = reader.ReadToEnd();
                reader.Close();

                try
                {
                    // A reply is accepted only when it is non-empty, contains no "error", and
                    // matches the numbers pattern. A reply mentioning "timestamp" is reported with
                    // the timestamp message instead. The exceptions only carry the message into
                    // the catch below.
                    if (responseBody.IIsNullOrEmpty(true) ||
                        responseBody.ToLower().Contains("error") ||
                        !Regex.IsMatch(responseBody, RenvivikStringUtils.GetRegexPattern(RenvivikStringUtils.RegexPatterns.Numbers))          // Check if it's a number
                     )
                    {
                        throw new Exception(PaymentManager.GetPaymentErrorMessage(PaymentManager.ErrorType.FingerprintCreation));
                    }
                    else if (responseBody.ToLower().Contains("timestamp"))
                    {
                        throw new Exception(PaymentManager.GetPaymentErrorMessage(PaymentManager.ErrorType.Timestamp));
                    }
                }
                catch (Exception ex)
                {
                    this.SetPaymentErrorNotify(ex.Message, this.errorNotifyTxt, ex);
                    // cancelled 
                    SynComPortSessionManager.Model.CRNAction = null;
                    return false;
                }
                finally
                {
                    // The response is disposed on both the failure and the success paths. The
                    // fingerprint assignment after this block runs only when no exception was
                    // caught.
                    webResponse.Dispose();
                }

                // Got fingerprint successfully
                this.EPS_FINGERPRINT.Value = System.Web.HttpUtility.UrlEncode(responseBody);
            }

            return bOk;
        }

        /// <summary>
        /// Builds a string such as
        /// "EPS_MERCHANT=m&amp;EPS_PASSWORD=p&amp;EPS_TIMESTAMP=t&amp;EPS_TYPE=CRN&amp;EPS_CRN=c&amp;EPS_ACTION=ADDCRN",
        /// with the password only when isFingerPrintFlag is true. It also writes URL-encoded copies
        /// of merchant, timestamp, type, CRN, action and the result URL into the hidden fields. The
        /// password is not written to any hidden field.
        /// </summary>
        private string CreateBankMandatoryRequestFields(bool isFingerPrintFlag = false)
        {
            try
            {
                StringBuilder requestFields = new StringBuilder();

                // For ADDCRN this may create a new CRN and cache it in the session. For EDITCRN it
                // reads the stored CRN from the existing row.
                string crn = this.GetCRN(DebtorStudentID.IToInt(0), SynComPortSessionManager.Model.Transaction.PaymentMethodSeq.IToInt(0));

                if (crn.IIsNullOrEmpty(true))
                {
                    throw new Exception(PaymentManager.GetPaymentErrorMessage(PaymentManager.ErrorType.CRNObtain));
                }

                var merchantModel = PaymentManager.GetMerchantCredentialsAccountPayment(SynComPortSessionManager.Model.Transaction.OnlinePaymentMerchantsSeq);
                if (merchantModel == null)
                {
                    throw new Exception(PaymentManager.GetPaymentErrorMessage(PaymentManager.ErrorType.NABCredentialsMissing));
                }

                string merchant = merchantModel.MerchantID;
                string password = merchantModel.MerchantPassword;
                if (merchant.IIsNullOrEmpty(true) ||
                    password.IIsNullOrEmpty(true))
                {
                    throw new Exception(PaymentManager.GetPaymentErrorMessage(PaymentManager.ErrorType.NABCredentialsMissing));
                }

                var action = this.UserAction;
                if (action == PaymentManager.CRNAction.Nothing)
                {
                    throw new Exception(PaymentManager.GetPaymentErrorMessage(PaymentManager.ErrorType.CRNAction));
                }

                // Without the flag, the timestamp already in the hidden field is reused. With the
                // flag, a new one is generated, and it is written back to EPS_TIMESTAMP below so
                // the form posts the same timestamp the fingerprint was requested with.
                string timestamp = this.EPS_TIMESTAMP.Value.IToString();
                if(true == isFingerPrintFlag)
                { 
                    timestamp = GetTimestamp(false);
                }

                requestFields.Append("EPS_MERCHANT={0}".IFormat(merchant));
                //The password is only sent when posting for the fingerprint
                if (true == isFingerPrintFlag)
                { 
                    requestFields.Append("&EPS_PASSWORD={0}".IFormat(password));
                }
                requestFields.Append("&EPS_TIMESTAMP={0}".IFormat(timestamp));
                requestFields.Append("&EPS_TYPE={0}".IFormat("CRN"));
                requestFields.Append("&EPS_CRN={0}".IFormat(crn));
                // The enum formats as its member name, for example ADDCRN.
                requestFields.Append("&EPS_ACTION={0}".IFormat(action));

                this.EPS_TIMESTAMP.Value = HttpUtility.UrlEncode(timestamp);
                this.EPS_MERCHANT.Value = HttpUtility.UrlEncode(merchant);
                this.EPS_TYPE.Value = "CRN";
                this.EPS_CRN.Value = HttpUtility.UrlEncode(crn);
                this.EPS_ACTION.Value = HttpUtility.UrlEncode(action.ToString());
                
                this.EPS_RESULTURL.Value = GetNABResultURL();

                return requestFields.ToString();
            }
            catch (Exception exc)
            {
                // Any failure shows the error, hides the payment area and returns an empty string,
                // which CreateFingerPrint treats as an error.
                this.SetPaymentErrorNotify(exc.Message, this.errorNotifyTxt, exc);
                this.paymentPlaceholder.Visible = false;
                return string.Empty;
            }
        }

        /// <summary>
        /// Builds an absolute result address from the request's left part plus ResultPageURL.
        /// Origin and ConfigResSeq are copied unencoded from the current query string and are empty
        /// when absent. The same DebtorID, DebtorStudentID and action values go along so the result
        /// page can identify the method.
        /// </summary>
        private string GetNABResultURL()
        {
            StringBuilder strResultURL = new StringBuilder(PageManager.GetLeftPartURL(this.Request) + this.ResultPageURL);
            strResultURL.Append("?DebtorID={0}".IFormat(this.DebtorID));
            strResultURL.Append("&DebtorStudentID={0}".IFormat(this.DebtorStudentID));
            strResultURL.Append("&action={0}".IFormat(this.UserAction));
            strResultURL.Append("&Origin={0}&ConfigResSeq={1}".IFormat(PageManager.GetQueryStringValue("Origin"), PageManager.GetQueryStringValue("ConfigResSeq")));

            strResultURL.Append("&showResult=true");

            return strResultURL.ToString();
        }

        /// <summary>
        /// For ADDCRN, the CRN cached on the session transaction is reused when present; otherwise
        /// a new one is issued and cached. This keeps the CRN sent for the fingerprint and the CRN
        /// stored by SetNewRowInDatabase the same within one Setup. For EDITCRN, the CRN comes from
        /// the existing row, or is empty when there is none. paymentMethodSeq is used only by the
        /// EDITCRN lookup. Any other action returns an empty string.
        /// </summary>
        private string GetCRN(int debtorStudentID, int paymentMethodSeq)
        {
            string crn = string.Empty;
            int debtorID = this.DebtorID;
            DataTable dtPaymentInfo = null;

            if (this.UserAction == PaymentManager.CRNAction.ADDCRN)
            {
                if (SynComPortSessionManager.Model.Transaction.CRN.IIsNullOrEmpty(true))
                {
                    crn = DebtorManager.GetNewCRN(debtorID, debtorStudentID);
                    SynComPortSessionManager.Model.Transaction.CRN = crn;
                }
                else
                {
                    crn = SynComPortSessionManager.Model.Transaction.CRN;
                }
            }
            else if (this.UserAction == PaymentManager.CRNAction.EDITCRN)
            {
                DebtorTransactionModel debtorTransModel = SynComPortSessionManager.Model.Transaction as DebtorTransactionModel;
                dtPaymentInfo = DebtorManager.GetPaymentMethodOnline(debtorID, debtorStudentID, paymentMethodSeq, onlineOnly: false,
                                                onlinePaymentMerchantsSeq: debtorTransModel.OnlinePaymentMerchantsSeq,
                                                debtorPaymentMethodsOnlineSeq: debtorTransModel.DebtorPaymentMethodsOnlineSeq);

                if (dtPaymentInfo.IGotRows())
                {
                    //Get back the old CRN for this as it should be by default the same as the existing
                    crn = dtPaymentInfo.Rows[0].IGetVal("CRN", string.Empty);
                }
            }
            else if (this.UserAction == PaymentManager.CRNAction.DELETECRN)
            {
                // This exception surfaces through CreateBankMandatoryRequestFields, which shows
                // its message and hides the payment area.
                throw new Exception("Deleting CRN is not supported yet");
            }

            return crn;
        }

        /// <summary>
        /// Returns true when a debtor transaction is ready for Setup and false when the user must
        /// pick a debtor first. Selection runs only for ADDCRN when there is no transaction or its
        /// amount is zero. An existing transaction only gets its merchant sequence filled in if
        /// missing.
        /// </summary>
        private bool SetupDebtorSelection()
        {
            TransactionModel model = SynComPortSessionManager.Model.Transaction;
            bool HideDebtorDropdown = false;
            if (model == null ||
                model.Amount == decimal.Zero)
            {
                HideDebtorDropdown = true;
            }
            else
            {
                HideDebtorDropdown = false;
            }

            if (HideDebtorDropdown && UserAction == PaymentManager.CRNAction.ADDCRN)
            {
                bool showDebtorsDropdown = false;
                HidePaymentTypes();

                // The logged-in user's debtor ID is used to narrow the list and to accept a single
                // row automatically.
                int loggedinUserDebtorID = DebtorManager.GetDebtorID(SynComPortSessionManager.Model.CurrentLoggedInUserID, false, false);

                //Get student, sublegde and none (neither) (Do not get students not in the config's HomeCampuses anymore)
                DataTable dataTable = DebtorManager.GetDebtorStudentOrSubLedgerDataTable(); 

                int count = dataTable.Rows.Count;
                
                if (count > 0)
                {

                    // Outside the payment-plans flow, only rows of the logged-in debtor are kept.
                    // For example, rows with debtor IDs 10, 10 and 22 and a logged-in debtor 10
                    // leave two rows, so the dropdown is shown.
                    if (!PaymentManager.IsRedirectedFromPaymentPlansPage())
                    {
                        var rows = dataTable.AsEnumerable().Where(row => row["DebtorID"].IToInt() == loggedinUserDebtorID);

                        if (rows.Count() > 0)
                        {
                            dataTable = rows.CopyToDataTable();
                        }
                        else
                        {
                            dataTable = new DataTable();
                        }
                        count = dataTable.Rows.Count;
                    }
                    //Only one row (and this is the default case most likely) or just one row left after the query above
                    if (count == 1)
                    {
                        DataRow row = dataTable.Rows[0];

                        // After the filter above, a single row always belongs to the logged-in
                        // debtor. A non-matching single row can only come from the payment-plans
                        // flow, and it is shown in the dropdown rather than selected.
                        if (row["DebtorID"].IToInt() == loggedinUserDebtorID)
                        {
                            model = this.SetDebtorTransaction(loggedinUserDebtorID, row["DebtorStudentID"].IToInt(0));
                            //Sometimes there is only one debtor for paying, perform the step straight away

                            return true;
                        }

                        showDebtorsDropdown = true;
                    }
                    else if (PaymentManager.IsRedirectedFromPaymentPlansPage())
                    {
                        // In the payment-plans flow with several rows, the row matching the
                        // installment selection's debtor and student is chosen. If no row matches,
                        // no dropdown flag is set, nothing is bound, and false is returned.
                        if (SynComPortSessionManager.Model.InstallmentSelections != null &&
                            SynComPortSessionManager.Model.InstallmentSelections.DebtorID > 0)
                        {
                            foreach (DataRow row in dataTable.Rows)
                            {
                                int debtorID = row["DebtorID"].IToInt();
                                //debtorStudentID is NULL in the database. Need to convert to 0.
                                int debtorStudentID = row["DebtorStudentID"].IToInt();
                                
                                if (debtorID == SynComPortSessionManager.Model.InstallmentSelections.DebtorID &&
                                    debtorStudentID == SynComPortSessionManager.Model.InstallmentSelections.DebtorStudentID)
                                {
                                    model = SetDebtorTransaction(debtorID, debtorStudentID);
                                    return true;
                                }
                            }
                        }
                        else
                        {
                            showDebtorsDropdown = true;
                        }
                    }
                    else
                    {
                        showDebtorsDropdown = true;
                    }

                    if (showDebtorsDropdown)
                    {
                        //More than one debtor
                        dropdownDebtors.DataSource = dataTable;
                        dropdownDebtors.DataBind();
                        // The first debtor is preselected so that pressing Next without choosing
                        // uses it.
                        dropdownDebtors.SelectedIndex = 0;

                        placeholderDebtors.Visible = true;
                        placeholderStep1.Visible = true;

                        //make sure student payment is invisble before hand
                        placeholderStep2.Visible = false;
                    }
                }

                //Debtors or students are on the dropdown
                return false;
            }
            else
            {
                // A loaded transaction without a merchant sequence gets one here, because Setup
                // needs a positive sequence before it requests a fingerprint.
                if (model.OnlinePaymentMerchantsSeq == 0)
                {
                    SetDebtorTransactionOnlinePaymentMerchantSeq(model.TransactionType);
                }
            }

            //No need to show debtors on dropdown since transaction has been loaded in
            return true;
        }

        /// <summary>
        /// Takes the merchant sequence from the first debtor payment option row, or -1 when there
        /// are none. The lookup always uses the Debtor type, while the value is stored against the
        /// given transaction type. A -1 later makes Setup skip the fingerprint and card list
        /// binding.
        /// </summary>
        private void SetDebtorTransactionOnlinePaymentMerchantSeq(TransactionType transactionType)
        {
            int onlinePaymentMerchantsSeq = -1;

            DataTable dataTable = PaymentManager.GetPaymentOptionsLevelTwo(TransactionType.Debtor);

            if (dataTable.IGotRows())
            {
                onlinePaymentMerchantsSeq = dataTable.Rows[0]["OnlinePaymentMerchantsSeq"].IToInt(-1);
            }

             PaymentManager.SetOnlinePaymentMerchantSeq(0, onlinePaymentMerchantsSeq, transactionType);
        }

        /// <summary>
        /// Reverses the class that HidePaymentTypes adds. Replace removes the class name but leaves
        /// its surrounding spaces in the attribute.
        /// </summary>
        private void ShowPaymentTypes()
        {
            //Show Payment Types
            string classAttributes = this.paymentTypeDiv.Attributes["class"];
            if (classAttributes.Contains("hideVisibilityAndHeight"))
            {
                classAttributes = classAttributes.Replace("hideVisibilityAndHeight", "");
                this.paymentTypeDiv.Attributes["class"] = classAttributes;
            }
        }

        /// <summary>
        /// The order of steps matters. Configuration is checked first, then the card flag is read
        /// from the existing row, then the fingerprint and card lists are set up, then the radio
        /// options are adjusted, then a blank row is inserted for ADDCRN, and only then are labels,
        /// custom HTML, prefill and the logout timer applied. It returns false when configuration
        /// is missing or the fingerprint fails, and in both cases the payment area is hidden.
        /// </summary>
        private bool Setup()
        {
            this.paymentPlaceholder.Visible = true;

            this.placeholderStep1.Visible = false;
            this.placeholderStep2.Visible = true;

            try
            {
                // make sure this page is passed in via query string
                if (this.ResultPageURL.IIsNullOrEmpty(true))
                {
                    throw new Exception(PaymentManager.GetPaymentErrorMessage(PaymentManager.ErrorType.NoResultPageURL));
                }

                if (PaymentManager.IsAllPaymentTypesDisabled())
                {
                    throw new Exception(PaymentManager.GetPaymentErrorMessage(PaymentManager.ErrorType.NoPaymentMethodsEnabled));
                }
            }
            catch (Exception exc)
            {
                this.SetPaymentErrorNotify(exc.Message, this.errorNotifyTxt, exc);
                this.paymentPlaceholder.Visible = false;

                return false;
            }

            //show only fields
            if (this.ShowFieldsOnly)
            {
                this.buttonPlaceholder.Visible = false;
                this.headingPlaceholder.Visible = false;
            }

            if(this.UseCreditCardOnly || this.UseDirectDebitOnly)
            {
                this.HidePaymentTypes();
            }

            TransactionModel model = SynComPortSessionManager.Model.Transaction;

            // Only debtor transactions look up an existing row. "CARDBANK" in PaymentType, in any
            // case, marks a card, and an empty PaymentType leaves the flag false.
            if (model.TransactionType == TransactionType.Debtor)
            {
                DataRow existingPaymentOptionsInfoRow = this.GetExistingPaymentOptionRow();
                if (existingPaymentOptionsInfoRow != null)
                {
                    //PaymentType field will be empty when coming from installment payment
                    this.isCreditCardFlag = existingPaymentOptionsInfoRow.IGetVal("PaymentType", string.Empty).ToUpper() == "CARDBANK"; 
                }
            }

            errorNotifyTxt.Visible = false;
            //Going throug CRN get from Make Payment (External Option?)
            //Come from CRN get form Installment option selector when for a new payment method or an update to a credit card
            if (this.UserAction == PaymentManager.CRNAction.ADDCRN ||
                (this.UserAction == PaymentManager.CRNAction.EDITCRN && this.isCreditCardFlag))
            {
                // A merchant or option sequence of zero or -1 (as stored when no payment options
                // exist) skips the fingerprint, leaving the card lists unbound.
                if ((model.OnlinePaymentOptionLevelTwoSeq > 0 || model.OnlinePaymentMerchantsSeq > 0))
                {
                    if (CreateFingerPrint() == false)
                    {
                        paymentPlaceholder.Visible = false;
                        return false;
                    }

                    DataTable cardTypesDT = LookupTableManager.GetCreditCardType(getAll: false);
                    comboBoxCardType.DataSource = cardTypesDT;
                    comboBoxCardType.DataBind();

                    //Make this available on the client side so we can do further Javascript things with it.
                    if (comboBoxCardType.JSProperties.ContainsKey("cpDataSource") == false)
                    {
                        comboBoxCardType.JSProperties.Add("cpDataSource", cardTypesDT.IToJSON());
                    }

                    this.EPS_EXPIRYMONTH.SelectedIndex = DateTime.Now.Month - 1;

                    var years = this.GetExpiryYears();
                    // Each expiry year is added with the same string as text and value.
                    // PrefillExistingDetails relies on this when it finds the year by text.
                    for (int i = 0; i < years.Count; i++)
                    {
                        var year = years[i].IToString();
                        this.EPS_EXPIRYYEAR.Items.Add(year, year);
                    }

                    this.EPS_EXPIRYYEAR.SelectedIndex = 0;
                }
            }

            // This runs again after the card block so the radio list reflects the current action
            // and restrictions before the client script below runs.
            this.HidePaymentTypes();

            //After everything got setup, insert a new row into the database for being used into the next step
            //Only new payment method will have new a row inserted
            if (this.UserAction == PaymentManager.CRNAction.ADDCRN)
            {
                // The new row's sequence is stored on the session transaction.
                // IsUsingExistingPaymentTypeFlag and GetExistingPaymentOptionRow read it on later
                // requests. Because the CRN is cached by the fingerprint step, the row gets the
                // same CRN that was posted.
                SetNewRowInDatabase();
            }

            //Update Existing Payment Method
            if (this.UserAction != PaymentManager.CRNAction.ADDCRN)
            {
                // For edits, the payment type choice is hidden in the browser once the document is
                // ready, by calling the client-side script function.
                String script = RenvivikStringUtils.CreateDocumentOnReadyScript("_Syn.Payment.FeePaymentOption.HidePaymentTypeOptions();");
                this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "hidePaymentType", script, true);
            }

            if (this.UserAction == PaymentManager.CRNAction.EDITCRN ||
                this.UserAction == PaymentManager.CRNAction.ADDCRN)
            {
                buttonPrevious.Text = "Cancel";

                // Both submit buttons share the "Save" label for add and edit. The explanatory
                // edit panel appears only for EDITCRN.
                buttonNextCreditCard.Text = nextDirectDebitBtn.Text = "Save";

                //Updating existing row
                if (this.UserAction == PaymentManager.CRNAction.EDITCRN)
                {
                    editPaymentOptionInfoPlaceholder.Visible = true;
                }
            }

            //Update custom HTML
            this.customHtmlTopTxt.Text = this.ReplaceFields(PaymentManager.GetDirectDebitCustomHTMLTop().Trim());
            this.customHtmlBottomTxt.Text = this.ReplaceFields(PaymentManager.GetDirectDebitCustomHTMLBottom().Trim());
            this.customHTMLTopPlaceholder.Visible = !this.customHtmlTopTxt.Text.IIsNullOrEmpty(true);
            this.customHTMLBottomPlaceholder.Visible = !this.customHtmlBottomTxt.Text.IIsNullOrEmpty(true);

            //More than likely returning from Debit Credit URL Result (Either previously unsuccessful or credit card token check)
            if (IsUsingExistingPaymentTypeFlag ||
                IsPaymentDetailsIncorrect)
            {
                this.PrefillExistingDetails();
            }

            // The session-expiry warning uses the payment-page timings from configuration.
            // PreviousPageURL, captured on first load, is handed to the timer.
            LoginManager.SetLogoutTimerForPage(
                this.Page, 
                ConfigManager.GetManageStoredCardsExpiryWarningMessage(), 
                ConfigManager.GetPaymentRelatedPagesExpirySessionTimeMinutes(), 
                ConfigManager.GetPaymentRelatedPagesExpiryRedirectTimeCountdownSeconds(), 
                ConfigManager.GetManageStoredCardsExpiryExpiredMessage(),
                ConfigManager.GetManageStoredCardsExpiryReturnToSessionButtonText(),
                ConfigManager.GetManageStoredCardsExpiryCancelPaymentButtonText(),
                PreviousPageURL);
            return true;
        }
        /// <summary>
        /// Keeps the radio list in step with configuration. A card item is added when cards are
        /// enabled and removed otherwise. A direct-debit item is added when direct debit is enabled
        /// and removed otherwise, except while editing. The "only" flags force the matching panel
        /// visible and select its item. If both flags were true, the direct-debit block runs second
        /// and its panel settings win.
        /// </summary>
        private void HidePaymentTypes()
        {
            //Credit Card
            ListItem cardBankItem = this.radioButtonListPaymentType.Items.FindByValue("creditcard");
            if (PaymentManager.IsCreditCardEnabledFlag())
            {
                if (cardBankItem == null)
                {
                    cardBankItem = new ListItem("Credit Card", "creditcard");
                    this.radioButtonListPaymentType.Items.Add(cardBankItem);
                }

                if (this.UseCreditCardOnly)
                {
                    this.placeholderDirectDebit.Visible = false;
                    this.placeHolderCreditCard.Visible = true;
                    cardBankItem.Selected = true;
                }
            }
            else
            {
                this.radioButtonListPaymentType.Items.Remove(cardBankItem);
            }

            //Direct Debit
            ListItem eftBankAccountItem = this.radioButtonListPaymentType.Items.FindByValue("directdebit");
            if (PaymentManager.IsPaymentTypeDirectDebitEnabledFlag())
            {
                if (eftBankAccountItem == null)
                {
                    eftBankAccountItem = new ListItem("Direct Debit to Bank Account", "directdebit");
                    this.radioButtonListPaymentType.Items.Add(eftBankAccountItem);
                }

                if (this.UseDirectDebitOnly)
                {
                    this.placeholderDirectDebit.Visible = true;
                    this.placeHolderCreditCard.Visible = false;
                    eftBankAccountItem.Selected = true;
                }
            }
            else if (this.UserAction != PaymentManager.CRNAction.EDITCRN)
            {
                this.radioButtonListPaymentType.Items.Remove(eftBankAccountItem);
            }

            //Hide Both Radio & payment types panel as hiding radio button still show empty space 
            //OR Hide both radio button & payment type panel on payment plan page after clicking pay now button
            bool hideBothRadioAndPaymentTypeFlag = PageManager.CurrentPageEnum == PortalTabsEnum.PaymentPlans;
            // For example, with cards enabled, direct debit disabled and ADDCRN, only "creditcard"
            // remains. The count is 1, so the choice div is hidden and index 0 (card) is selected.
            // The div is hidden through a CSS class because hiding only the radio list leaves
            // empty space.
            if (this.radioButtonListPaymentType.Items.Count < 2 || hideBothRadioAndPaymentTypeFlag)
            {
                // The Contains check stops the class from being appended again when
                // HidePaymentTypes runs several times in one request.
                if (!this.paymentTypeDiv.Attributes["class"].Contains("hideVisibilityAndHeight"))
                {
                    this.paymentTypeDiv.Attributes["class"] += " {0}".IFormat("hideVisibilityAndHeight");
                }
                this.radioButtonListPaymentType.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Inserts a blank payment method row with status "V" for the current debtor and student,
        /// carrying the CRN. The returned sequence replaces PaymentMethodSeq on the session
        /// transaction. Passing -1 is harmless, because GetCRN ignores the sequence for ADDCRN.
        /// </summary>
        public void SetNewRowInDatabase()
        {
            int debtorStudentID = DebtorStudentID.IToInt(0);

            //Debtor is not null, create a new DebtorPaymentMethodsOnline row,
            string crn = this.GetCRN(debtorStudentID, -1);

            //Creates a new blank row for the debtor for debtorPaymentMethodsOnline
            DebtorPaymentMethodsOnlineModel model = new DebtorPaymentMethodsOnlineModel()
                                                        {
                                                            DebtorID = DebtorID,
                                                            DebtorStudentID = debtorStudentID,
                                                            CRN = crn,
                                                            Status = "V",
                                                        };

            SynComPortSessionManager.Model.Transaction.PaymentMethodSeq = DebtorManager.InsertPaymentMethodOnline(model);
        }

        private string ReplaceFields(string text)
        {
            // string.Replace substitutes every occurrence of each token, and text without tokens
            // is returned unchanged.
            text = text.Replace("{DebtorName}", CommunityManager.GetCommunityFullName(this.DebtorID));
            text = text.Replace("{EntityName}", FinanceManager.GetFinanceConfig("EntityName").IToString());

            return text;
        }

        /// <summary>
        /// Fills the card or bank fields either from query string values returned after a failed
        /// attempt or from the stored row. When the override is null, IsPaymentDetailsIncorrect
        /// decides. For example, a declined return with restext and rescode set uses the query
        /// string, while a plain edit reads the row.
        /// </summary>
        public void PrefillExistingDetails(bool? useQueryStringValuesOverrideFlag = null)
        {
            bool prefillFromQueryStringFlag = useQueryStringValuesOverrideFlag == null ? 
                                            IsPaymentDetailsIncorrect : 
                                            useQueryStringValuesOverrideFlag.IToBool();

            DataRow existingPaymentOptionsInfoRow = null;
            if (prefillFromQueryStringFlag == false)
            {
                existingPaymentOptionsInfoRow = this.GetExistingPaymentOptionRow();
            }

            // From the query string, any non-blank creditCardType marks a card. From the row,
            // PaymentType "CARDBANK" marks a card.
            this.isCreditCardFlag = prefillFromQueryStringFlag ? !PageManager.GetQueryStringValue("creditCardType").IIsNullOrEmpty(true) : existingPaymentOptionsInfoRow.IGetVal("PaymentType", string.Empty).ToUpper() == "CARDBANK";

            if (this.UserAction == PaymentManager.CRNAction.EDITCRN)
            {
                // For example, editing a card fills {CurrentPaymentType} with "credit card" and
                // {AlternativePaymentType} with "direct debit".
                string oldType = isCreditCardFlag ? "credit card" : "direct debit";
                string newType = isCreditCardFlag ? "direct debit" : "credit card";
                this.HTMLeditInfoText.InnerText =
                    this.HTMLeditInfoText.InnerText.Replace("{CurrentPaymentType}", oldType);

                this.HTMLeditInfoText.InnerText =
                    this.HTMLeditInfoText.InnerText.Replace("{AlternativePaymentType}", newType);

                this.imagePreviousCardNumberHint.Visible = true;
                this.imagePreviousCardNumberHint.ToolTip = "Previous credit card number: ";
            }


            if (isCreditCardFlag)
            {
                this.radioButtonListPaymentType.SelectedValue = "creditcard";
                comboBoxCardType.SelectedValue = prefillFromQueryStringFlag ? PageManager.GetQueryStringValue("creditCardType") : existingPaymentOptionsInfoRow.IGetVal("CreditCardType", string.Empty);
                // The issuing bank from the query string is URL-decoded once before
                // ReplacQuerystringCustomVals. The other query values below pass only through
                // ReplacQuerystringCustomVals.
                this.cardIssuingBank.Text = prefillFromQueryStringFlag ? RenvivikStringUtils.ReplacQuerystringCustomVals(HttpUtility.UrlDecode(PageManager.GetQueryStringValue("issuingBank"))) : RenvivikStringUtils.ReplacQuerystringCustomVals(existingPaymentOptionsInfoRow.IGetVal("CreditCardIssuingBank", string.Empty));
                this.cardHolderName.Text = prefillFromQueryStringFlag ? RenvivikStringUtils.ReplacQuerystringCustomVals(PageManager.GetQueryStringValue("drawer")) : RenvivikStringUtils.ReplacQuerystringCustomVals(existingPaymentOptionsInfoRow.IGetVal("Drawer", string.Empty));

                // The card number is refilled only from the query string. From the stored row the
                // box is left empty, and the stored reference appears only in the hint tooltip
                // during an edit.
                this.EPS_CARDNUMBER.Value = prefillFromQueryStringFlag ? PageManager.GetQueryStringValue("pan") : string.Empty;
                this.imagePreviousCardNumberHint.ToolTip += this.imagePreviousCardNumberHint.Visible ? existingPaymentOptionsInfoRow.IGetVal("CreditCardReference", string.Empty) : string.Empty;
                string expiryDate = PageManager.GetQueryStringValue("expirydate");

                // From the query string, the first two characters of expirydate are the month and
                // the next two the year, so "0827" gives "08" and "27". From the row, the month is
                // zero-padded with 1 as the fallback, so 3 gives "03".
                string monthValue = prefillFromQueryStringFlag ? 
                                               expiryDate.Substring(0, 2) :
                                               existingPaymentOptionsInfoRow["CreditCardExpiryMonth"].IToInt(1).ZeroFill(2);

                //From database there may be extra values that don't appear in the drop down list. Example, month "00" stored in db.
                if (EPS_EXPIRYMONTH.Items.FindByValue(monthValue) == null)
                {
                    // Any month value not in the list, such as "00", falls back to "01".
                    monthValue = "01";
                }

                this.EPS_EXPIRYMONTH.Value = monthValue;


                string yearSubStr = prefillFromQueryStringFlag ?
                                                expiryDate.Substring(2, 2) :
                                                existingPaymentOptionsInfoRow["CreditCardExpiryYear"].ToString();

                // The year is found by item text among the years Setup added. A value with no
                // matching item leaves SelectedItem set to null.
                var indexYear = this.EPS_EXPIRYYEAR.Items.FindByText(yearSubStr);
                this.EPS_EXPIRYYEAR.SelectedItem = indexYear;
            }
            else //direct debit
            {
                this.radioButtonListPaymentType.SelectedValue = "directdebit";
                this.ddFinancialInstitution.Text = prefillFromQueryStringFlag ? RenvivikStringUtils.ReplacQuerystringCustomVals(PageManager.GetQueryStringValue("issuingBank")) : RenvivikStringUtils.ReplacQuerystringCustomVals(existingPaymentOptionsInfoRow.IGetVal("EFTBankName", string.Empty));
                this.ddAccountName.Text = prefillFromQueryStringFlag ? RenvivikStringUtils.ReplacQuerystringCustomVals(PageManager.GetQueryStringValue("drawer")) : RenvivikStringUtils.ReplacQuerystringCustomVals(existingPaymentOptionsInfoRow.IGetVal("Drawer", string.Empty));
                this.ddBSB.Text = prefillFromQueryStringFlag ? PageManager.GetQueryStringValue("bsb") : existingPaymentOptionsInfoRow.IGetVal("EFTAccountBSB", string.Empty);
                this.ddAccountNo.Text = prefillFromQueryStringFlag ? PageManager.GetQueryStringValue("accountNumber") : existingPaymentOptionsInfoRow.IGetVal("EFTAccountNumber", string.Empty);
                this.ddBranchName.Text = prefillFromQueryStringFlag ? RenvivikStringUtils.ReplacQuerystringCustomVals(PageManager.GetQueryStringValue("branchName")) : RenvivikStringUtils.ReplacQuerystringCustomVals(existingPaymentOptionsInfoRow.IGetVal("EFTBranchName", string.Empty));
            }
        }

        /// <summary>
        /// Looks up the stored method by session debtor, student, PaymentMethodSeq and
        /// DebtorPaymentMethodsOnlineSeq, with no merchant filter. It returns the first row, or
        /// null when there are none.
        /// </summary>
        private DataRow GetExistingPaymentOptionRow()
        {
            //Edit mode
            DebtorTransactionModel debtorTransactionModel = SynComPortSessionManager.Model.Transaction as DebtorTransactionModel;
            var t_onlinePaymentMerchantsSeq = debtorTransactionModel.DebtorPaymentMethodsOnlineSeq;
            //Get the existing row and prefill fields
            DataTable dataTable = DebtorManager.GetPaymentMethodOnline(
                                                            SynComPortSessionManager.Model.DebtorID,
                                                            SynComPortSessionManager.Model.CurrentDebtorStudentID,
                                                            SynComPortSessionManager.Model.Transaction.PaymentMethodSeq.IToInt(0),
                                                            onlineOnly: false,
                                                            onlinePaymentMerchantsSeq: null,
                                                            debtorPaymentMethodsOnlineSeq: t_onlinePaymentMerchantsSeq);

            if (dataTable.IGotRows())
            {
                return dataTable.Rows[0];
            }

            return null;
        }

        private void SetPaymentErrorNotify(PaymentManager.ErrorType type, Label errorNotifyTxtLabel, Exception exception, string extraTxt = "")
        {
            // Showing the failure placeholder first makes the label set by PaymentManager visible.
            // The overload below does the same for a plain message.
            this.placeHolderFail.Visible = true;
            PaymentManager.SetErrorNotify(type, errorNotifyTxtLabel, exception, extraTxt);
        }

        private void SetPaymentErrorNotify(string text, Label labelErrorNotifyTxt, Exception exception)
        {
            this.placeHolderFail.Visible = true;
            PaymentManager.SetErrorNotify(text, labelErrorNotifyTxt, exception);
        }

        /// <summary>
        /// Replaces any existing session transaction with a fresh one for this debtor and student,
        /// discarding its earlier CRN and PaymentMethodSeq. It then fills in the merchant sequence
        /// and returns the new transaction.
        /// </summary>
        private DebtorTransactionModel SetDebtorTransaction(int debtorID, int debtorStudentID)
        {
            SynComPortSessionManager.Model.DebtorID = debtorID;
            SynComPortSessionManager.Model.CurrentDebtorStudentID = debtorStudentID;
            SynComPortSessionManager.Model.Transaction = new DebtorTransactionModel(debtorID, debtorStudentID);

            this.SetDebtorTransactionOnlinePaymentMerchantSeq(SynComPortSessionManager.Model.Transaction.TransactionType);

            return SynComPortSessionManager.Model.Transaction as DebtorTransactionModel;
        }
        #endregion Helper Methods
    }
}
