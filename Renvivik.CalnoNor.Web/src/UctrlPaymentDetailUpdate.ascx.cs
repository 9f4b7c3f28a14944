/*
 * Handles the return from adding or editing a stored payment method. ProcessBankTransactionDetails
 * reads card or direct-debit details and a result code and text from the query string, and logs
 * the query string with card and account numbers removed. It then saves through DebtorManager
 * according to the upper-cased action, and Display shows the success or failure panels and the
 * entered details. The query-string values are copied into private fields first, and
 * SaveToDatabase and Display both read those fields, so ProcessBankTransactionDetails must fill
 * them before either runs. IsNABProcessingSuccessFlag, derived from rescode and restext, gates
 * both the save and the displayed outcome.
 */
using Renvivik.Extensions;
using Renvivik.CalnoNor.Manager;
using Renvivik.Utilities;
using System;

namespace Renvivik.CalnoNor.Web
{
    public partial class UctrlPaymentDetailUpdate : PaymentBaseUserControl
    {
        #region - Class Level Variable(s) -
        /// <summary>
        /// True when both pan and expirydate were supplied; it selects card handling over
        /// direct-debit handling in SaveToDatabase and Display.
        /// </summary>
        private bool isCreditCardFlag;
        private string creditCardReference;
        private string creditCardExpiry;
        /// <summary>
        /// Upper-cased query-string action; SaveToDatabase accepts only ADDCRN, EDITCRN, DELETECRN
        /// and CLIENTPAY.
        /// </summary>
        private string action;
        private string crn;
        private string drawer;
        private string creditCardType;
        private string issuingBank;
        /// <summary>
        /// Filled only from a four-character expirydate; otherwise they keep their default 0.
        /// </summary>
        private int creditCardExpiryMonth;
        private int creditCardExpiryYear;
        private string accountName;
        private string bank;
        private string branchName;
        private string bsbNumber;
        private string accountNumber;
        #endregion


        #region - Properties - 
        public string ResultText
        {
            get { return PageManager.GetQueryStringValue("restext"); }
        }
        public string ResultCode
        {
            get { return PageManager.GetQueryStringValue("rescode"); }
        }

        public bool IsNABProcessingSuccessFlag
        {
            get
            {
                // Success requires restext to be exactly "Successful" (case-sensitive) and
                // rescode, converted with IToInt, to pass IIsIn(0, 8); both are re-read from the
                // query string on every access.
                bool isManualResultCodeValue = ResultCode.IToInt().IIsIn(0, 8);
                return ResultText == "Successful" && isManualResultCodeValue;
            }
        }
        #endregion

        #region - Event Methods -
        protected void Page_Load(object sender, EventArgs e)
        {
        }
        #endregion

        #region -----------------------------------------------[ UDF - [ Methods - Public ] ]----------------------------------------------------
        /// <summary>
        /// Returns the save result; paymentActiveFlag becomes DebtorActiveSeq 1 or 0 when a method
        /// is added.
        /// </summary>
        public bool ProcessBankTransactionDetails(bool paymentActiveFlag)
        {
            int debtorID = DebtorID;
            int debtorStudentID = DebtorStudentID.IToInt();
            int? paymentMethodSeq = SynComPortSessionManager.Model.Transaction.PaymentMethodSeq;
            // A stored sequence of 0 is passed on as null.
            if (paymentMethodSeq == 0) { paymentMethodSeq = null; }

            // Works on a parsed copy, so removing pan, bsb and accountNumber affects only the
            // logged text, not the values read below.
            var query = System.Web.HttpUtility.ParseQueryString(PageManager.GetQueryString());
            foreach (string key in new[] { "pan", "bsb", "accountNumber" }) { query.Remove(key); }
            string queryString = query.ToString();
            SystemManager.InsertMessage("ProcessBankTransactionDetails", queryString);
            crn = PageManager.GetQueryStringValue("CRN");
            creditCardReference = PageManager.GetQueryStringValue("pan");
            creditCardExpiry = PageManager.GetQueryStringValue("expirydate");
            // Example: expirydate "0927" gives month 9 and year 27; the year stays two digits.
            if (!creditCardExpiry.IIsNullOrEmpty(true) && creditCardExpiry.Length == 4)
            {
                creditCardExpiryMonth = creditCardExpiry.Substring(0, 2).IToInt();
                creditCardExpiryYear = creditCardExpiry.Substring(2, 2).IToInt();
            }
            // drawer doubles as the account name and issuingBank as the bank name; these text
            // values are URL-decoded and passed through ReplacQuerystringCustomVals.
            accountName = drawer = System.Web.HttpUtility.UrlDecode(PageManager.GetQueryStringValue("drawer")).ReplacQuerystringCustomVals();
            creditCardType = PageManager.GetQueryStringValue("creditCardType");
            issuingBank = bank = System.Web.HttpUtility.UrlDecode(PageManager.GetQueryStringValue("issuingBank")).ReplacQuerystringCustomVals();
            bsbNumber = PageManager.GetQueryStringValue("bsb");
            accountNumber = PageManager.GetQueryStringValue("accountNumber");
            branchName = System.Web.HttpUtility.UrlDecode(PageManager.GetQueryStringValue("branchName")).ReplacQuerystringCustomVals();
            action = PageManager.GetQueryStringValue("action");
            // Upper-casing lets the action match regardless of case; an empty action is left as
            // read, fails SaveToDatabase and skips the result text in Display.
            if (!action.IIsNullOrEmpty(true))
            {
                action = action.ToUpper();
            }
            // Missing either pan or expirydate treats the request as direct debit.
            isCreditCardFlag = !creditCardReference.IIsNullOrEmpty(true) && !creditCardExpiry.IIsNullOrEmpty(true);

            //[1]. Save details to the database
            bool isSaveToDatabaseSuccessfulFlag = SaveToDatabase(debtorID, debtorStudentID, paymentMethodSeq, paymentActiveFlag);

            //4. Prepare Output Result
            Display(isSaveToDatabaseSuccessfulFlag);

            return isSaveToDatabaseSuccessfulFlag;
        }
        #endregion

        #region -----------------------------------------------[ UDF - [ Methods - Private ] ]----------------------------------------------------
        /// <summary>
        /// Dispatches on action. ADDCRN and EDITCRN write only when IsNABProcessingSuccessFlag
        /// holds; DELETECRN and CLIENTPAY do no work here and return true; any other action,
        /// including null or empty, returns false.
        /// </summary>
        private bool SaveToDatabase(int debtorID, int debtorStudentID, int? paymentMethodSeq, bool isDebtorActiveFlag)
        {
            if (action == "ADDCRN")
            {
                var paymentMethodsOnlineModel = new Model.DebtorPaymentMethodsOnlineModel
                {
                    DebtorID = debtorID,
                    DebtorStudentID = debtorStudentID,
                    Drawer = drawer,
                    DebtorActiveSeq = isDebtorActiveFlag ? 1 : 0,
                    PaymentMethodSeq = paymentMethodSeq.IToInt()
                };
                // A card gets its card fields, CARDBANK type and the session merchant sequence;
                // otherwise the bank fields are set with EFT type.
                if (isCreditCardFlag)
                {
                    paymentMethodsOnlineModel.CreditCardType = creditCardType;
                    paymentMethodsOnlineModel.CreditCardReference = creditCardReference;
                    paymentMethodsOnlineModel.CreditCardExpiryMonth = creditCardExpiryMonth;
                    paymentMethodsOnlineModel.CreditCardExpiryYear = creditCardExpiryYear;
                    paymentMethodsOnlineModel.CreditCardIssuingBank = issuingBank;
                    paymentMethodsOnlineModel.PaymentType = "CARDBANK";
                    paymentMethodsOnlineModel.OnlinePaymentMerchantsSeq = SynComPortSessionManager.Model.Transaction.OnlinePaymentMerchantsSeq; ;
                }
                else
                {
                    paymentMethodsOnlineModel.EFTAccountNumber = accountNumber;
                    paymentMethodsOnlineModel.EFTAccountBSB = bsbNumber;
                    paymentMethodsOnlineModel.EFTBranchName = branchName;
                    paymentMethodsOnlineModel.EFTBankName = issuingBank;
                    paymentMethodsOnlineModel.PaymentType = "EFT";
                }
                if (IsNABProcessingSuccessFlag)
                {
                    var transInsert = DebtorManager.UpdatePaymentMethodOnline(paymentMethodsOnlineModel);
                    // A result containing "duplicate" in any case counts as failure; any other
                    // text is treated as saved.
                    if (transInsert.ToLower().Contains("duplicate"))
                        return false;
                }
                else
                {
                    // On gateway failure the session CRN is cleared and nothing is saved.
                    SynComPortSessionManager.Model.Transaction.CRN = string.Empty;
                    return false;
                }
            }
            else if (action == "EDITCRN")
            {
                // Editing needs gateway success; each update receives the existing method sequence
                // and the CRN from the query string.
                if (!IsNABProcessingSuccessFlag)
                {
                    return false;
                }
                if (isCreditCardFlag)
                {
                    //UPD DPM CC
                    DebtorManager.UpdatePaymentMethodCreditCardOnline(debtorID, debtorStudentID, paymentMethodSeq.IToInt(), crn, creditCardReference, creditCardExpiryMonth, creditCardExpiryYear, drawer, creditCardType, issuingBank);
                }
                else
                {
                    //UPD DPM DD
                    DebtorManager.UpdatePaymentMethodDirectDebitOnline(debtorID, debtorStudentID, paymentMethodSeq.IToInt(), crn, drawer, bsbNumber, accountNumber, issuingBank, branchName);
                }
            }
            else if (action == "DELETECRN")
            {
            }
            else if (action == "CLIENTPAY")
            {
                //Done in the NEXT PAGE #UctrlPaymentConfirmation
            }
            else
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Forces the failure panel and lets PaymentManager write the message for the error type
        /// into failActionTxt.
        /// </summary>
        private void SetError(PaymentManager.ErrorType error, Exception e)
        {
            successPlaceholder.Visible = false;
            failPlaceholder.Visible = true;

            PaymentManager.SetErrorNotify(error, failActionTxt, e);
        }

        /// <summary>
        /// Success shows only when both the save and the gateway succeeded; the card and bank
        /// panels are toggled only on gateway success, otherwise they keep their markup defaults.
        /// </summary>
        private void Display(bool isSaveToDatabaseSuccessfulFlag)
        {
            //1. Show Text based on action
            bool isPaymentSuccessful = isSaveToDatabaseSuccessfulFlag && IsNABProcessingSuccessFlag;
            successPlaceholder.Visible = isPaymentSuccessful;
            failPlaceholder.Visible = !isPaymentSuccessful;

            //For credit card | bank display
            if (IsNABProcessingSuccessFlag)
            {
                ccPlaceholder.Visible = isCreditCardFlag;
                ddPlaceholder.Visible = !isCreditCardFlag;
            }

            // Without an action, no result text or details are written.
            if (action.IIsNullOrEmpty(true)) { return; }

            try
            {
                //Success
                if (isPaymentSuccessful)
                {
                    // On success BuildResultActionText returns an empty string, so the success
                    // label is cleared.
                    succssActionTxt.Text = BuildResultActionText(action);
                }
                //Card Declined
                else if (!IsNABProcessingSuccessFlag)
                {
                    // Gateway declined: the failure label gets the encoded code and text.
                    failActionTxt.Text = BuildResultActionText(action);
                }
                //Error
                else
                {
                    // Reached only when the gateway succeeded but the save failed; throwing routes
                    // to SetError, which shows the SpecificError message.
                    if (!isSaveToDatabaseSuccessfulFlag) { throw new Exception(); }
                    failActionTxt.Text = BuildResultActionText(action);
                }
            }
            catch (Exception ex)
            {
                SetError(PaymentManager.ErrorType.SpecificError, ex);
            }


            //2. Display Credit Card Details
            if (isCreditCardFlag)
            {
                // Query-string text is HTML-encoded before display; the expiry parts are integers
                // and are shown as month, slash, year.
                ccType.Text = System.Web.HttpUtility.HtmlEncode(creditCardType);
                ccHolderName.Text = System.Web.HttpUtility.HtmlEncode(drawer);
                ccIssuingBank.Text = System.Web.HttpUtility.HtmlEncode(issuingBank);
                ccNumber.Text = System.Web.HttpUtility.HtmlEncode(creditCardReference);
                ccExpiry.Text = creditCardExpiryMonth.ZeroFill(2) + "/" + creditCardExpiryYear;
            }
            else
            {
                ddFinancialInstitution.Text = System.Web.HttpUtility.HtmlEncode(bank);
                ddBranchName.Text = System.Web.HttpUtility.HtmlEncode(branchName);
                ddAccountName.Text = System.Web.HttpUtility.HtmlEncode(accountName);
                ddBSB.Text = System.Web.HttpUtility.HtmlEncode(bsbNumber);
                ddAccountNo.Text = System.Web.HttpUtility.HtmlEncode(accountNumber);
            }
        }

        /// <summary>
        /// Builds HTML for the result label: empty when the gateway succeeded, otherwise a message
        /// with the HTML-encoded rescode and restext, e.g. "Error: 05 - Declined" framed by
        /// &lt;br/&gt; tags.
        /// </summary>
        private string BuildResultActionText(string crnAction)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            if (!IsNABProcessingSuccessFlag)
            {
                sb.AppendLine("An error encountered while trying to process your request:<br/>");
                sb.AppendLine($"<br/>Error: {System.Web.HttpUtility.HtmlEncode(ResultCode)} - {System.Web.HttpUtility.HtmlEncode(ResultText)}");
                sb.Append("<br/>");
            }

            return sb.ToString();
        }
        #endregion
    }
}
