/*
 * Lists the user's stored cards in a grid grouped by debtor, lets one be chosen, and charges it by
 * posting an XML periodic trigger request to the URL from PaymentManager. Page_Load binds the grid
 * on each request with a session transaction; when FirstCardInRowAsSelected is set, it selects the
 * first data row and raises UsePaymentClick. SetCardInRowSelected copies the chosen row's CRN and
 * card type into ViewState and registers client script with the card details. CreateXMLRequest
 * reads SelectedCRN, so a selection should exist before ProccessPayment runs. On success,
 * ProccessPayment writes the response code, text, expiry, reference and CRN into the session
 * transaction model.
 */
using QUATAVIO.WebControls;
using DevExpress.Web;
using Renvivik.Extensions;
using Renvivik.Model;
using Renvivik.CalnoNor.Manager;
using Renvivik.Utilities;
using System;
using System.Data;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace Renvivik.CalnoNor.Web
{
    public partial class UctrlPaymentExisting : PaymentBaseUserControl
    {
        public delegate void PostbackEventHandler(object sender, EventArgs e);

        /// <summary>
        /// Raised by Setup with the auto-selected row's values, in SetCardInRowSelected's field
        /// order, when a handler is attached.
        /// </summary>
        public event UsePaymentClickEventHandler UsePaymentClick;
        public delegate void UsePaymentClickEventHandler(object[] selectedCreditCardDetails);

        #region - Properties-
        /// <summary>
        /// Kept in ViewState so the selection survives postbacks; the stored value is read through
        /// IToString.
        /// </summary>
        public string SelectedCRN
        {
            get { return ViewState[nameof(SelectedCRN)].IToString(); }
            set { ViewState[nameof(SelectedCRN)] = value; }
        }

        public string SelectedCardTypeDescription
        {
            get { return ViewState[nameof(SelectedCardTypeDescription)].IToString(); }
            set { ViewState[nameof(SelectedCardTypeDescription)] = value; }
        }
        public string SelectedCardType
        {
            get { return ViewState[nameof(SelectedCardType)].IToString(); }
            set { ViewState[nameof(SelectedCardType)] = value; }
        }

        /// <summary>
        /// Plain property, not kept across requests; Setup clears it after one auto-selection.
        /// </summary>
        public bool FirstCardInRowAsSelected { get; set; }

        /// <summary>
        /// Before the grid has a data source, this queries the source directly and returns 0 when
        /// it is null; afterwards it uses the grid's VisibleRowCount.
        /// </summary>
        public int CreditCardRowsCount
        {
            get
            {
                if (creditCardGrid.DataSource == null)
                {
                    var ds = GetCreditCardDataSource();
                    if (ds != null)
                        return ds.Rows.Count;
                    else
                        return 0;
                }

                else
                    return creditCardGrid.VisibleRowCount;
            }
        }

        /// <summary>
        /// Filled from the gateway response by ProccessPayment and used in the failure message.
        /// </summary>
        public string ResponseCode { get; set; }
        public string ResponseText { get; set; }
        public string CreditCardReference { get; set; }
        
        /// <summary>
        /// Set by SetCardInRowSelected; the matching row's button is disabled during cell
        /// preparation, which then resets this to 0.
        /// </summary>
        public int SelectedDebtorPaymentMethodsOnlineSeq { get; set; }

        public ASPxGridView CreditCardGrid { get { return creditCardGrid; } }
        #endregion

        #region -----------------------------------------------[ Event Methods  ]----------------------------------------------------
        protected void Page_Load(object sender, EventArgs e)
        {
            // Without a session transaction, nothing is bound or selected.
            if (SynComPortSessionManager.Model.Transaction == null)
                return;
            Setup();
        }

        /// <summary>
        /// Configures each row's use-card button: it is shown only for rows the user owns whose
        /// ProcessStatus is c (any case) or empty, and disabled for the selected row and for
        /// expired cards.
        /// </summary>
        protected void creditCardGrid_OnHtmlDataCellPrepared(object sender, DevExpress.Web.ASPxGridViewTableDataCellEventArgs e)
        {
            var colName = e.DataColumn.Name;
            if (colName == "UseCard")
            {
                int visIndex = e.VisibleIndex;
                ASPxGridView curGrid = sender as ASPxGridView;
                var gridDataColumn = (GridViewDataColumn)curGrid.Columns[colName];
                var isOwner = curGrid.GetRowValuesByKeyValue(e.KeyValue, "OwnerFlag").IToBool();

                if (colName == "UseCard")
                {
                    var btn = curGrid.FindRowCellTemplateControl(visIndex, gridDataColumn, "useCardBtn") as QUATAVIOButton;
                    btn.PostBackUrl = PageManager.GetCurrentPageWithNoQueryStrings(Request);

                    string status = curGrid.GetRowValuesByKeyValue(e.KeyValue, "ProcessStatus").IToString().ToLower();

                    btn.Visible = (status == "c" || status == "") && isOwner;

                    int dpmo = curGrid.GetRowValuesByKeyValue(e.KeyValue, "DebtorPaymentMethodsOnlineSeq").IToInt();
                    // Resetting to 0 after the first match stops later rows from matching the same
                    // sequence.
                    if (dpmo == SelectedDebtorPaymentMethodsOnlineSeq)
                    {
                        SelectedDebtorPaymentMethodsOnlineSeq = 0;
                        btn.Enabled = false;
                    }

                    if (btn.Enabled)
                    {
                        // Expiry is expected as MM/YY. Example: "09/27" gives 1 Sep 2027 plus one
                        // month, 1 Oct 2027, so the button stays enabled through September and is
                        // disabled from 1 Oct 2027; a value without exactly one slash disables it.
                        var expiry = curGrid.GetRowValuesByKeyValue(e.KeyValue, "CreditCardExpiry").IToString().Split('/');
                        if (expiry.Length == 2)
                        {
                            var dt = new DateTime(int.Parse("20" + expiry[1]), int.Parse(expiry[0]), 1).AddMonths(1);//To remove 30 days expired.
                            if (dt <= DateTime.Today)
                                btn.Enabled = false;
                        }
                        else
                            btn.Enabled = false;
                    }
                }
            }
        }
        #endregion

        #region -----------------------------------------------[ UDF - [ Methods - Public ] ]----------------------------------------------------
        /// <summary>
        /// Reads only the first selected row. It stores CRN and card type in ViewState and the row
        /// sequence in SelectedDebtorPaymentMethodsOnlineSeq, and registers a document-ready call
        /// with the JavaScript-encoded reference, expiry and drawer. Returns the seven values in
        /// the requested field order, or null with SelectedCRN empty when nothing is selected.
        /// </summary>
        public object[] SetCardInRowSelected()
        {
            SelectedCRN = string.Empty;
            object[] returnValue = null;
            foreach (object[] paymentTypeItem in creditCardGrid.GetSelectedFieldValues("CreditCardType", "CreditCardTypeDescription", "CRN", "Drawer", "CreditCardReference", "CreditCardExpiry", "DebtorPaymentMethodsOnlineSeq"))
            {
                int debtorMethodsOnlineSeq = paymentTypeItem[6].IToInt();
                SelectedCardType = paymentTypeItem[0].IToString();
                SelectedCardTypeDescription = paymentTypeItem[1].IToString();
                SelectedCRN = paymentTypeItem[2].IToString();
                string drawerTxt = paymentTypeItem[3].IToString();
                string ccRefTxt = paymentTypeItem[4].IToString();
                string ccExpiry = paymentTypeItem[5].IToString();

                SelectedDebtorPaymentMethodsOnlineSeq = debtorMethodsOnlineSeq;
                string script = "_Syn.Payment.MakePayment.SetExistingSelectedCardDetails(\"{0}\", \"{1}\", \"{2}\")".IFormat(new object[] { System.Web.HttpUtility.JavaScriptStringEncode(ccRefTxt), System.Web.HttpUtility.JavaScriptStringEncode(ccExpiry), System.Web.HttpUtility.JavaScriptStringEncode(drawerTxt) });
                var csName = "SetExistingSelectedCardDetails";

                string javascriptText = script.CreateDocumentOnReadyScript();
                // With a fixed type and key, a second registration in the same request is ignored
                // by ClientScriptManager.
                Page.ClientScript.RegisterClientScriptBlock(GetType(), csName, javascriptText, true);

                returnValue = paymentTypeItem;
                break;
            }

            return returnValue;
        }
        #endregion

        #region -----------------------------------------------[ UDF - [ Methods - Private ] ]----------------------------------------------------
        /// <summary>
        /// Shows the card container and hides the failure panel before binding; the label appears
        /// only when the grid has visible rows.
        /// </summary>
        private void Setup()
        {
            placeholderCreditCardContainer.Visible = true;
            placeHolderFail.Visible = false;

            BindGrid();
            paymentTypeToUseTxt.Visible = creditCardGrid.VisibleRowCount > 0;

            if (FirstCardInRowAsSelected)
            {
                FirstCardInRowAsSelected = false;
                // Grouping adds group rows among the visible rows, so the loop skips them to
                // select the first data row.
                for (var i = 0; i < creditCardGrid.VisibleRowCount; i++)
                {
                    if (!creditCardGrid.IsGroupRow(i))
                    {
                        creditCardGrid.Selection.SelectRow(i);
                        var results = SetCardInRowSelected();
                        if (UsePaymentClick != null)
                        {
                            UsePaymentClick(results);
                        }

                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Grouping by DebtorName and expanding all groups after binding keeps every card row
        /// visible under its debtor heading.
        /// </summary>
        private void BindGrid()
        {
            creditCardGrid.DataSource = GetCreditCardDataSource();
            creditCardGrid.DataBind();
            creditCardGrid.GroupBy(creditCardGrid.Columns["DebtorName"]);
            creditCardGrid.ExpandAll();
        }

        private DataTable GetCreditCardDataSource()
        {
            var userID = LoginManager.GetUserID();
            // Returns null, leaving the grid empty, when credit cards are disabled or the debtor
            // payment setup check fails.
            if (!PaymentManager.IsCreditCardEnabledFlag() || !PaymentManager.IsPaymentTypeDebtorSetupCorrectly()) { return null; }
            int onlinePaymentMerchantsSeq = SynComPortSessionManager.Model.Transaction.OnlinePaymentMerchantsSeq;
            // Cards are filtered by the current user and the session's merchant sequence.
            return DebtorManager.GetPaymentMethodCreditCardsOnlineDistinct(userID, null, onlinePaymentMerchantsSeq);
        }
        #endregion

        #region -----------------------------------------------[ UDF - [ Methods - Public ] ]----------------------------------------------------
        /// <summary>
        /// Returns true only when the gateway reports successful as yes and the response fields
        /// parse; each failure path shows a notification and returns false.
        /// </summary>
        public bool ProccessPayment()
        {
            bool hasError = true;
            var xmlStr = CreateXMLRequest();

            // An empty request means CreateXMLRequest has already reported missing credentials.
            if (xmlStr.IIsNullOrEmpty(true)) { placeholderCreditCardContainer.Visible = false; return false; }

            // ContentLength is the UTF-8 byte count; StreamWriter's default encoding is UTF-8
            // without a byte-order mark, so the written body matches it.
            var data = Encoding.UTF8.GetBytes(xmlStr);
            var request = (HttpWebRequest)WebRequest.Create(PaymentManager.GetNABXMLTransactionPaymentSubmitURL());
            request.ContentLength = data.Length;
            request.ContentType = "text/xml";
            request.Method = "POST";
            request.KeepAlive = false;

            System.IO.StreamWriter requestStream = null;
            try
            {
                requestStream = new System.IO.StreamWriter(request.GetRequestStream());
                requestStream.Write(xmlStr);

            }
            catch (Exception e)
            {
                // Here false marks a failed write; the check below returns before any response is
                // read.
                hasError = false;
                placeholderCreditCardContainer.Visible = false;
                SetPaymentErrorNotify(PaymentManager.ErrorType.ProcessPaymentRequest, errorNotifyTxt, e, e.Message);

            }
            finally
            {
                // Closing the writer flushes the body into the request stream before GetResponse
                // is called.
                if (requestStream != null) { requestStream.Close(); }
            }
            if (!hasError) { return false; }

            #region - WS Response -
            HttpWebResponse response;
            try
            {
                // GetResponse throws WebException for failed connections and non-success HTTP
                // status codes, which are reported as response errors.
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (Exception e)
            {
                placeholderCreditCardContainer.Visible = false;
                SetPaymentErrorNotify(PaymentManager.ErrorType.ProcessPaymentResponse, errorNotifyTxt, e, e.Message);
                return false;
            }

            using (var streamReader = new System.IO.StreamReader(response.GetResponseStream()))
            {
                try
                {
                    var result = streamReader.ReadToEnd();
                    streamReader.Close();

                    bool isSuccessful = false;
                    var xmlDoc = new XmlDocument();
                    // A null resolver stops the parser from fetching external resources named in
                    // the response.
                    xmlDoc.XmlResolver = null;
                    xmlDoc.LoadXml(result);
                    var ele = xmlDoc.DocumentElement;
                    ResponseCode = GetXMLNodeValue(ele, "//responseCode");
                    ResponseText = GetXMLNodeValue(ele, "//responseText");
                    // Only the exact text yes counts as success; a missing node reads as empty.
                    isSuccessful = GetXMLNodeValue(ele, "//successful") == "yes";
                    CreditCardReference = GetXMLNodeValue(ele, "//pan");

                    // Throwing sends a decline to the catch, which reports the code and text.
                    if (!isSuccessful) { throw new Exception(); }
                    // Example: expiryDate "09/27" gives month 9 and year 27.
                    var expiryDate = GetXMLNodeValue(ele, "//expiryDate").Split('/');
                    var expiryMonth = expiryDate[0].IToInt();
                    var expiryYear = expiryDate[1].IToInt();
                    var authID = GetXMLNodeValue(ele, "//transactionReference");
                    #endregion

                    //Update to Manager
                    TransactionModel model = SynComPortSessionManager.Model.Transaction;
                    model.Code = ResponseCode;
                    model.Text = ResponseText;
                    model.ExpiryMonth = expiryMonth;
                    model.ExpiryYear = expiryYear;
                    model.Receipt.TransactionReferenceID = authID;
                    model.CreditCardRef = CreditCardReference;
                    model.CreditCardTypeDescription = SelectedCardTypeDescription;
                    model.CRN = SelectedCRN;
                    return true;
                }
                catch (Exception e)
                {
                    // The message is "code - text", e.g. "05 - Declined"; the selection is then
                    // re-applied, which registers its client script again for the rendered page.
                    var extraErrorMsg = "{0} - {1}".IFormat(new object[] { ResponseCode, ResponseText });
                    SetPaymentErrorNotify(PaymentManager.ErrorType.ProcessPaymentResponse, errorNotifyTxt, e, extraErrorMsg);
                    SetCardInRowSelected();
                    return false;
                }
                finally { response.Dispose(); }
            }
        }

        /// <summary>
        /// Returns the inner text of the first node matching the XPath anywhere in the document (//
        /// prefix), or an empty string when none matches.
        /// </summary>
        private string GetXMLNodeValue(XmlElement ele, string xPathToNode)
        {
            var node = ele.SelectSingleNode(xPathToNode);
            if (node != null)
                return node.InnerText;
            return string.Empty;
        }

        /// <summary>
        /// Builds the periodic trigger message for the selected CRN; after notifying, it returns an
        /// empty string when the merchant ID or password is missing.
        /// </summary>
        private string CreateXMLRequest()
        {
            #region - Values -
            TransactionModel transactionModel = SynComPortSessionManager.Model.Transaction;
            var merchantDetails = PaymentManager.GetMerchantCredentialsAccountPayment(transactionModel.OnlinePaymentMerchantsSeq);
            var crn = SelectedCRN;
            // Amount is sent in cents: 12.34 becomes 1234.
            var amount = Convert.ToInt64(SynComPortSessionManager.Model.Transaction.Amount * 100);
            var msgTimeStamp = GetTimestamp(true);
            // The message ID reuses the timestamp value.
            var msgID = msgTimeStamp;
            var merchantID = merchantDetails.MerchantID;
            var merchantPassword = merchantDetails.MerchantPassword;

            try
            {
                // Throwing hands an exception to SetPaymentErrorNotify in the catch.
                if (merchantID.IIsNullOrEmpty(true) || merchantPassword.IIsNullOrEmpty(true)) { throw new Exception(); }
            }
            catch (Exception e)
            {
                SetPaymentErrorNotify(PaymentManager.ErrorType.NABCredentialsMissing, errorNotifyTxt, e);
                return string.Empty;
            }

            var periodicType = 8;
            // The transaction reference is taken from the session receipt.
            var authID = transactionModel.Receipt.TransactionReferenceID;
            #endregion

            // Element order follows the Add calls: RequestType, MessageInfo, MerchantInfo, then
            // Periodic holding one PeriodicList (count 1) with one PeriodicItem (ID 1) that ends
            // with CreditCardInfo.
            XElement requestXMLMessageEle = new XElement("NABTransactionMessage", new XElement("RequestType", "Periodic"));
            XElement messageInfoEle = new XElement("MessageInfo");
            XElement merchantInfoEle = new XElement("MerchantInfo");
            XElement periodicEle = new XElement("Periodic");
            var creditCardEle = new XElement("CreditCardInfo");
            XElement periodicList = new XElement("PeriodicList", new XAttribute("count", 1));
            XElement periodicItem = new XElement("PeriodicItem",
                                        new XAttribute("ID", 1),
                                        new XElement("actionType", "trigger"),
                                        new XElement("periodicType", periodicType),
                                        new XElement("crn", crn),
                                        new XElement("transactionReference", authID),
                                        new XElement("amount", amount),
                                        new XElement("currency", "AUD")
                                   );

            creditCardEle.Add(new XElement("recurringFlag", "no"));
            messageInfoEle.Add(new XElement("messageID", msgID),
                                new XElement("messageTimestamp", msgTimeStamp),
                                new XElement("timeoutValue", 60),
                                new XElement("apiVersion", "spxml-4.2"));

            merchantInfoEle.Add(new XElement("merchantID", merchantID),
                                new XElement("password", merchantPassword));

            periodicItem.Add(creditCardEle);
            periodicList.Add(periodicItem);
            periodicEle.Add(periodicList);

            requestXMLMessageEle.Add(messageInfoEle);
            requestXMLMessageEle.Add(merchantInfoEle);
            requestXMLMessageEle.Add(periodicEle);

            return requestXMLMessageEle.ToString();
        }

        /// <summary>
        /// Shows the failure panel, then PaymentManager writes the message for the error type, with
        /// extraTxt, into the given label.
        /// </summary>
        private void SetPaymentErrorNotify(PaymentManager.ErrorType type, System.Web.UI.WebControls.Label errorNotifyTxtLabel, Exception e, string extraTxt = "")
        {
            placeHolderFail.Visible = true;
            PaymentManager.SetErrorNotify(type, errorNotifyTxtLabel, e, extraTxt);
        }
        #endregion
    }
}
