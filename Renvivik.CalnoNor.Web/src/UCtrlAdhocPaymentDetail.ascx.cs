/*
 * Collects card details for a one-off card payment and prepares the values the bank needs
 * alongside them. Initialise runs Setup, which binds the card-type list, fills the expiry lists,
 * sets the callback URL and then calls RecreateFingerPrint. That step builds the merchant,
 * reference, amount and timestamp fields, posts them to the fingerprint URL, and stores the
 * returned hash in a hidden field and on the session transaction. After the bank returns,
 * IsSuccess and DisplayError read rescode, restext and card details from the query string. Every
 * reported failure goes through SetPaymentErrorNotify, which reveals the fail panel.
 */
namespace Renvivik.CalnoNor.Web
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Data;
    using System.IO;
    using System.Net;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using SynComPort = Renvivik.CalnoNor;
    using QUATAVIO.WebControls;
    using DevExpress.Web;
    using Renvivik.Common;
    using Renvivik.Extensions;
    using Renvivik.Model;
    using Renvivik.CalnoNor.Manager;

    public class UCtrlAdhocPaymentDetail : PaymentBaseUserControl
    {
        #region FIELDS

        /// <summary>
        /// Hidden fields filled on the server by Setup, CreateBankMandatoryRequestFields and
        /// CreateFingerPrint; EPS_CARDTYPE is only cleared, by Clear.
        /// </summary>
        protected HiddenField EPS_FINGERPRINT;
        protected HiddenField EPS_REDIRECT;
        protected HiddenField EPS_RESULTURL;
        protected HiddenField EPS_CALLBACKURL;
        protected HiddenField EPS_RESULTPARAMS;
        protected HiddenField EPS_TIMESTAMP;
        protected HiddenField EPS_MERCHANT;
        protected HiddenField EPS_REFERENCEID;
        protected HiddenField EPS_AMOUNT;
        protected HiddenField EPS_CARDTYPE;
        protected PlaceHolder placeHolderFail;
        protected Label errorNotifyTxt;
        protected PlaceHolder placeholderCreditCardAdhoc;
        protected QUATAVIOComboBox cardType;
        protected ASPxTextBox EPS_CARDNUMBER;
        protected QUATAVIOComboBox EPS_EXPIRYMONTH;
        protected QUATAVIOComboBox EPS_EXPIRYYEAR;
        protected ASPxImage ccvTooltip;
        protected ASPxTextBox EPS_CCV;

        /// <summary>
        /// Subscribers receive a one-element array holding the selected card type value.
        /// </summary>
        public delegate void SelectedCreditCardTypeEventHandler(object[] selectedCreditCardDetails);

        public event SelectedCreditCardTypeEventHandler SelectedCreditCardType;

        /// <summary>
        /// ResponseCode and ResponseText are filled by DisplayError from the rescode and restext
        /// query values.
        /// </summary>
        public string ResponseCode { get; set; }

        public string ResponseText { get; set; }

        /// <summary>
        /// Set by DisplayError from the pan query value when card details are restored.
        /// </summary>
        public string CreditCardReference { get; set; }

        /// <summary>
        /// Holds the last card type selected or restored; written both by the selection handler and
        /// by DisplayError.
        /// </summary>
        public string CreditCardType_ { get; set; }

        #endregion


        #region PAGE EVENTS

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        #endregion


        #region EVENTS

        protected void cardType_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            // The selected value is stored only when a subscriber exists; with none,
            // CreditCardType_ keeps its earlier value.
            if (this.SelectedCreditCardType != null)
            {
                this.CreditCardType_ = cardType.SelectedValue;
                this.SelectedCreditCardType(new object[] { this.CreditCardType_ });
            }
        }

        #endregion


        #region METHODS

        public void Clear()
        {
            EPS_CARDNUMBER.Value = EPS_CARDTYPE.Value = string.Empty;
            // Picks the month by position, which assumes twelve entries in calendar order; in
            // March, Month is 3 and index 2 is chosen.
            EPS_EXPIRYMONTH.SelectedIndex = DateTime.Now.Month - 1;
            // Index 0 is the first year Setup added from GetExpiryYears.
            EPS_EXPIRYYEAR.SelectedIndex = 0;

            this.cardType.SelectedValue = string.Empty;
        }

        /// <summary>
        /// Supplies the bank transaction URL from PaymentManager as the submit target.
        /// </summary>
        public override string GetSubmitActionURL()
        {
            return PaymentManager.GetNABTransactionPaymentSubmitURL();
        }

        /// <summary>
        /// Must run before the control is used; without it the card list, expiry lists, callback
        /// URL and fingerprint stay empty.
        /// </summary>
        public void Initialise()
        {
            Setup();
        }

        #endregion


        #region HELPER METHODS

        /// <summary>
        /// The fail panel is reset first so an earlier error does not linger, and the fingerprint
        /// comes last because it may show that panel again and hide the card entry area.
        /// </summary>
        private void Setup()
        {
            // Hide the fail panel
            this.placeHolderFail.Visible = false;
            this.errorNotifyTxt.Text = String.Empty;

            //
            // Get the online payment types, filtered by their service level - those configured as "AddOn" only
            //
            DataTable cardTypes = LookupTableManager.GetCreditCardType(String.Empty, true);
            this.cardType.DataSource = cardTypes;
            this.cardType.DataBind();

            // JSProperties is keyed, and adding an existing key would throw, so the guard lets
            // Setup run again; the client keeps the first serialised list.
            if (!this.cardType.JSProperties.ContainsKey("cpDataSource"))
            {
                this.cardType.JSProperties.Add("cpDataSource", cardTypes.IToJSON());
            }

            //
            // Create the expiry years avaliable
            //
            List<int> expiryYears = GetExpiryYears();
            // Each year is added with identical text and value, so the selected expiry year is the
            // string form of the number.
            for (int i = 0, n = expiryYears.Count; i < n; i++)
            {
                string value = expiryYears[i].IToString();
                EPS_EXPIRYYEAR.Items.Add(value, value);
            }

            // Defaults the expiry to the current month and the first listed year.
            this.EPS_EXPIRYMONTH.SelectedIndex = DateTime.Now.Month - 1;
            this.EPS_EXPIRYYEAR.SelectedIndex = 0;

            this.EPS_CALLBACKURL.Value = PaymentManager.GetNABCallBackURL();
            this.RecreateFingerPrint();
        }

        public void RecreateFingerPrint()
        {
            // A fingerprint is requested only when the session transaction's provider is valid for
            // online payments; otherwise the fingerprint field and the session hash keep what they
            // held.
            if (PaymentManager.IsProviderValidForOnlinePayments(SynComPortSessionManager.Model.Transaction.OnlinePaymentOptionLevelTwoSeq))
            {
                CreateFingerPrint();
            }
        }

        /// <summary>
        /// Returns false after reporting any failure, and true only once a reply has passed the
        /// hash and timestamp checks and been stored. The request is a form-encoded POST of the
        /// mandatory fields, and the whole reply body is treated as the fingerprint.
        /// </summary>
        private bool CreateFingerPrint()
        {
            bool success = true;
            //
            // Generate the fingerprint using the Bank's required passphrase, timestamp..
            //
            string post = CreateBankMandatoryRequestFields();
            // An empty post means the reference ID or the merchant credentials were missing; only
            // the credentials case has already shown an error.
            if (post.IIsNullOrEmpty(true)) return false;

            // ContentLength must equal the UTF-8 byte count of the body, which exceeds the
            // character count when the post holds non-ASCII characters.
            byte[] data = Encoding.UTF8.GetBytes(post);
            //
            // Prepare web request...
            // 
            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(PaymentManager.GetNABTransactionPaymentFingerprintURL());
            httpWebRequest.ContentLength = data.Length;
            httpWebRequest.ContentType = "application/x-www-form-urlencoded";
            httpWebRequest.Method = "POST";
            httpWebRequest.KeepAlive = false;

            //
            // Add the parameter..
            //
            StreamWriter requestWriter = null;
            // A failure opening or writing the request stream is reported and stops the method
            // before any response is requested.
            try
            {
                requestWriter = new StreamWriter(httpWebRequest.GetRequestStream());
                requestWriter.Write(post);
            }
            catch(Exception e)
            {
                success = false;
                SetPaymentErrorNotify(PaymentManager.ErrorType.FingerprintCreation, this.errorNotifyTxt, e, e.Message);
            }
            finally
            {
                // Closing the writer ends the request body, and only after that is the response
                // requested.
                if (requestWriter != null) requestWriter.Close();
            }

            if (!success) return false;

            HttpWebResponse webResponse;
            try
            {
                // GetResponse throws WebException for non-success HTTP statuses as well as
                // connection failures; any error response is closed before reporting.
                webResponse = (HttpWebResponse)httpWebRequest.GetResponse();
            }
            catch (WebException e)
            {
                if (e.Response != null) e.Response.Close();
                SetPaymentErrorNotify(PaymentManager.ErrorType.FingerprintCreation, this.errorNotifyTxt, e, e.Message);
                return false;
            }

            using (StreamReader responseReader = new StreamReader(webResponse.GetResponseStream()))
            {
                string response = responseReader.ReadToEnd();
                responseReader.Close();

                try
                {
                    // A valid reply must be non-empty, contain no "error" in any letter case and
                    // match the Hash128 pattern. Anything else is thrown with the reply as its
                    // message, so that text reaches the error display, and the card entry area is
                    // hidden.
                    if (response.IIsNullOrEmpty(true) || response.ToLower().Contains("error") || !Regex.IsMatch(response, Utilities.RenvivikStringUtils.GetRegexPattern(Utilities.RenvivikStringUtils.RegexPatterns.Hash128)))
                    {
                        throw new Exception(response);
                    }
                }
                catch(Exception e)
                {
                    SetPaymentErrorNotify(PaymentManager.ErrorType.FingerprintCreation, this.errorNotifyTxt, e, e.Message);
                    this.placeholderCreditCardAdhoc.Visible = false;

                    return false;
                }

                try
                {
                    // Checked only after the hash test passes; a reply mentioning "timestamp" is
                    // reported as a timestamp error with no extra text.
                    if (response.ToLower().Contains("timestamp"))
                    {
                        throw new Exception();
                    }
                }
                catch (Exception e)
                {
                    SetPaymentErrorNotify(PaymentManager.ErrorType.Timestamp, this.errorNotifyTxt, e);
                    return false;
                }
                finally
                {
                    webResponse.Dispose();
                }
                
                // The same URL-encoded reply goes to the page field and to the session
                // transaction's SecurityHash.
                this.EPS_FINGERPRINT.Value = HttpUtility.UrlEncode(response);
                SynComPortSessionManager.Model.Transaction.SecurityHash = HttpUtility.UrlEncode(response);
            }

            return success;
        }
        
        /// <summary>
        /// Creates the http post fields required by bank
        /// </summary>
        private string CreateBankMandatoryRequestFields()
        {
            // Besides building the body posted for the fingerprint, fills the hidden merchant,
            // timestamp, result URL, reference and amount fields. Returns an empty string, with no
            // error shown, when the receipt has no reference ID.
            TransactionModel transactionModel = SynComPortSessionManager.Model.Transaction;
 
            // Transactions much have a reference ID sent from the portal
            if (transactionModel.Receipt.TransactionReferenceID == null) return String.Empty;

            // Retrieve the selected payment merchant
            PaymentMerchantModel merchant = PaymentManager.GetMerchantCredentialsAccountPayment(transactionModel.OnlinePaymentMerchantsSeq);
            
            string merchantID, merchantPasswd = string.Empty;
            // A null merchant, a blank ID and a blank password all land in the catch, so each
            // gives the same NABCredentialsMissing error and hides the card entry area.
            try
            {
                merchantID = merchant.MerchantID;
                merchantPasswd = merchant.MerchantPassword;

                if (merchantID.IIsNullOrEmpty(true) || merchantPasswd.IIsNullOrEmpty(true))
                    throw new Exception();
            }
            catch(Exception e)
            {
                SetPaymentErrorNotify(PaymentManager.ErrorType.NABCredentialsMissing, this.errorNotifyTxt, e);
                this.placeholderCreditCardAdhoc.Visible = false;

                return string.Empty;
            }

            // Variables for merchant, password, reference ID, amount and timestamp
            string referenceId = transactionModel.Receipt.TransactionReferenceID;
            // One timestamp value goes into both the post and EPS_TIMESTAMP, so the fingerprint
            // and the submitted form carry the same time.
            string timestamp = GetTimestamp(false);
            // Amount is formatted with two decimals: 12.5 becomes 12.50 and 7 becomes 7.00.
            string amount = String.Format("{0:F2}", SynComPortSessionManager.Model.Transaction.Amount);

            // ..the passphrase is now used for y getting fingerprint
            StringBuilder postData = new StringBuilder();
            // The result reads
            // EPS_MERCHANT=id&EPS_PASSWORD=pw&EPS_REFERENCEID=ref&EPS_AMOUNT=12.50&EPS_TIMESTAMP=ts,
            // with each value inserted as it is.
            postData.Append(string.Format("EPS_MERCHANT={0}", merchantID));
            postData.Append(string.Format("&EPS_PASSWORD={0}", merchantPasswd));
            postData.Append(string.Format("&EPS_REFERENCEID={0}", referenceId));
            postData.Append(string.Format("&EPS_AMOUNT={0}", amount));
            postData.Append(string.Format("&EPS_TIMESTAMP={0}", timestamp));

            // Timestamp and merchant are URL-encoded for the hidden fields, while reference and
            // amount are stored unchanged.
            this.EPS_TIMESTAMP.Value = HttpUtility.UrlEncode(timestamp);            
            this.EPS_MERCHANT.Value = HttpUtility.UrlEncode(merchantID);
            this.EPS_RESULTURL.Value = GetResultURL();
            this.EPS_REFERENCEID.Value = referenceId;
            this.EPS_AMOUNT.Value = amount;

            // Return the created post-string
            return postData.IToString();
        }

        /// <summary>
        /// Returns the URL for which the result page should load
        /// </summary>
        private string GetResultURL()
        {
            // Joins the left part of the current request URL with ResultPageURL, then adds
            // isAdhocResult=true and a cardType parameter holding the literal token
            // [creditCardType] rather than a value.
            StringBuilder resultUrl = new StringBuilder(PageManager.GetLeftPartURL(Request) + this.ResultPageURL);

            // Append the card type by web-context, as the bank sometimes
            // doesn't return the card type
            resultUrl.Append("?isAdhocResult=true&cardType=[creditCardType]");

            return resultUrl.IToString();
        }

        public bool IsSuccess()
        {
            // rescode and restext are combined by PaymentManager, and the combined string is
            // judged against the session transaction's provider.
            string responseCode = Request.QueryString["rescode"];
            string responseText = Request.QueryString["restext"];
            string paymentResponse = PaymentManager.FormatPaymentResponse(responseCode, responseText);

            return PaymentManager.IsPaymentGatewayProviderResponseSuccessful(SynComPortSessionManager.Model.Transaction.OnlinePaymentOptionLevelTwoSeq, paymentResponse);
        }

        public void DisplayError(Exception e, bool includeCreditCardUpdatesFlag)
        {
            NameValueCollection credistCardCollection = Request.QueryString;
            string expirydate = credistCardCollection["expirydate"];
            if (includeCreditCardUpdatesFlag)
            {
                EPS_CARDNUMBER.Value = this.CreditCardReference = credistCardCollection["pan"];
                // With the flag set, card details are copied back from the query string.
                // expirydate is split by position, so 0927 puts 09 in the month list and 27 in the
                // year list, and it needs at least four characters.
                EPS_EXPIRYMONTH.Value = expirydate.Substring(0, 2);
                EPS_EXPIRYYEAR.Value = expirydate.Substring(2, 2);
                this.CreditCardType_ = this.cardType.SelectedValue = credistCardCollection["cardType"];
            }

            this.ResponseCode = credistCardCollection["rescode"];
            this.ResponseText = credistCardCollection["restext"];

            // Code and text come straight from the query string, so both are HTML-encoded before
            // being joined as "code - text" and passed on for display.
            string paymentResponse = StringX.IFormat("{0} - {1}", HttpUtility.HtmlEncode(this.ResponseCode), HttpUtility.HtmlEncode(this.ResponseText));

            // Setup for the error display..
            SetPaymentErrorNotify(PaymentManager.ErrorType.ProcessPaymentResponse, this.errorNotifyTxt, e, paymentResponse);
        }

        private void SetPaymentErrorNotify(PaymentManager.ErrorType type, Label errorNotifyTxtLabel, Exception exception, string extraTxt = "")
        {
            // The fail panel is shown before PaymentManager fills the label, so every error
            // reported through here becomes visible.
            this.placeHolderFail.Visible = true;
            PaymentManager.SetErrorNotify(type, errorNotifyTxtLabel, exception, extraTxt);
        }

        #endregion
    }
}
