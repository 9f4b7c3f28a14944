/*
 * Central static helper set for online payments. It resolves which gateway provider applies (a
 * global setting first, then the per-option merchant record), reads gateway credentials and URLs
 * from configuration, and loads the three levels of payment options. It builds receipt and
 * notification email text, prepares the temporary payment parameters stored on an online receipt,
 * and maps error types to user messages. Most lookups check the cache first, query only on a miss
 * and then insert the result, using application scope for settings shared by every user and
 * session scope for per-user or per-option data. Until the session or application cache is
 * cleared, a cached value hides later configuration or database changes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.SessionState;
using System.Web.UI.WebControls;
using System.Xml.Linq;
using Renvivik.Common.SynComPort;
using Renvivik.Database;
using Renvivik.Extensions;
using Renvivik.Manager;
using Renvivik.Model;
using Renvivik.Model.Transactions;
using Renvivik.Utilities;

namespace Renvivik.CalnoNor.Manager
{
    /// <summary>
    /// Stateless apart from the shared cache and the session model. Callers may use any method at
    /// any time, but UpdateReceiptsOnlineBeforePayment must run before IsPaymentAlreadyProcessed
    /// can report anything other than false for a receipt.
    /// </summary>
    public static class PaymentManager
    {
        #region Enumerations        
       
        public enum CreditCardType
        {
            Nothing,
            VISA,
            MCARD,
            AMEX,
            DINER
        };

        public enum CRNAction
        {
            Nothing,
            ADDCRN,
            EDITCRN,
            DELETECRN,
        };

        /// <summary>
        /// Every member except Nothing has its own text in GetPaymentErrorMessage. Nothing gives an
        /// empty base message, so with extra text the result starts with ": ".
        /// </summary>
        public enum ErrorType
        {
            Nothing,
            FingerprintCreation,
            Validation,
            NABCredentialsMissing,
            CRNObtain,
            CRNAction,
            Timestamp,
            SendTransaction,
            NoAction,
            InvalidDebtor,
            PaymentMethodAlreadyProcessed,
            CrnMismatch,
            NoResultPageURL,
            ProcessPaymentRequest,
            ProcessPaymentResponse,
            DuplicatePaymentType,
            PaymentMerchantNotSetup,
            DebtorTypeNotSetup,
            EventTypeNotSetup,
            OtherTypesPaymentNotSetup,
            ProviderNotSupported,
            EncounteredErrorTryingToRecordPayment,
            NoPaymentMethodsEnabled,
            NoPaymentMethodsAvailable,
            NoCreditCardEnabled,
            BankCodeInvalid,            
            SystemProcessTransaction,
            UserNotDebtor,
            NoOnlinePaymentOptionLevelThreeSeq,
            PaymentLiveUpdateFailure,
            NABManagedStoredCardCardsNotSetupCorrectly,
            ModeNotSetupForManagedStoredCards,
            SpecificError // the message is the extra text alone
        }

        /// <summary>
        /// Within this class, GetPaymentProvider yields only None or Dialect, and
        /// GetPaymentProviderName adds NAB. EPathway and Stripe are not produced by any method
        /// here.
        /// </summary>
        public enum Provider
        {
            None,
            Dialect,
            NAB,
            EPathway,
            Stripe,
        }

        #endregion

        #region Constants

        /// <summary>
        /// Composite format for a gateway code and its text; for example, codes "A1" and "Text"
        /// become "A1 - Text".
        /// </summary>
        public const string RESPONSE_CODE_FORMAT = "{0} - {1}";

        /// <summary>
        /// Relative path appended to the core API base URL by GetNABCallBackURL. It has no leading
        /// slash because the format there inserts one.
        /// </summary>
        public const string NAB_CALLBACK_URL = "api/OnlinePayment/v1/ApplyNABPGWResponse";

        #endregion

        #region Methods

        /// <summary>
        /// IFormat fills the two placeholders in order, code first and then text.
        /// </summary>
        public static string FormatPaymentResponse(string responseCode, string responseText)
        {
            return RESPONSE_CODE_FORMAT.IFormat(responseCode, responseText);
        }

        /// <summary>
        /// Resolves the portal-wide provider once per application and caches the enum value. Only a
        /// configured name of "dialect", compared case-insensitively after ToLower, selects
        /// Dialect. Any other name, including an empty one, gives None, and None lets
        /// GetPaymentProviderName decide per merchant.
        /// </summary>
        public static Provider GetPaymentProvider()
        {
            string key = CacheManager.GenerateKey("PaymentManager", "GetPaymentProvider", new string[] { });
            object value = CacheManager.Get(key);
            var provider = Provider.None;

            if (value == null)
            {
                var providerName = ConfigManager.GetConfigValue("CommunityPortal|Payment|ProviderName", "").ToString().ToLower();
                if (providerName == "dialect")
                {
                    provider = Provider.Dialect;
                }
                else
                {
                    provider = Provider.None;
                }

                // Application scope means every session shares this answer until the cache is
                // cleared.
                CacheManager.Insert(key, provider, CacheScope.Application);
            }
            else
            {
                provider = (Provider)value;
            }
            
            return provider;
        }

        /// <summary>
        /// Resolves the provider for one level-two payment option. A global Dialect setting wins
        /// outright. With no global provider, the option's merchant row decides, and only a
        /// GatewayProviderCode of "nab" in any letter case gives NAB. A seq of 0 or less never
        /// reaches the database and gives None.
        /// </summary>
        public static Provider GetPaymentProviderName(int onlinePaymentOptionLevelTwoSeq)
        {
            // Each option seq gets its own session cache entry; for example, seq 12 produces the
            // suffix "-12".
            string key = CacheManager.GenerateKey("PaymentManager", "GetPaymentProviderName", new string[] { "-{0}".IFormat(onlinePaymentOptionLevelTwoSeq) });
            object value = CacheManager.Get(key);
            var provider = Provider.None;

            if (value == null)
            {
                var globalProvider = GetPaymentProvider();

                switch (globalProvider)
                {
                    case Provider.None:
                        // When live updates are on, the merchant is read against the finance
                        // database code. Otherwise an empty code is passed, and that empty code is
                        // the form used everywhere else in this class.
                        if (onlinePaymentOptionLevelTwoSeq > 0)
                        {
                            string dbCode = ConfigManager.GetPaymentsLiveUpdateFlag() ? SynComPortDataAccessManager.GetFinanceDatabaseCode(ConfigManager.GetDatabaseNameFinance(), ConfigManager.GetDatabaseSchemaFinance()) : string.Empty;

                            DataTable providerResult = SynComPortDataAccessManager.GetPaymentMerchant(onlinePaymentOptionLevelTwoSeq, dbCode);

                            // Only the first merchant row is examined; any other row does not
                            // affect the result.
                            if (providerResult.IGotRows()
                                && providerResult.Rows[0]["GatewayProviderCode"].IToString().ToLower() == "nab")
                            {
                                provider = Provider.NAB;
                            }
                        }
                        break;
                    case Provider.Dialect:
                        provider = globalProvider;
                        break;
                }

                // Session scope is used because the answer is tied to a specific option and may
                // differ between options.
                CacheManager.Insert(key, provider, CacheScope.Session);
            }
            else
            {
                provider = (Provider)value;
                return provider;
            }

            return provider;
        }

        /// <summary>
        /// Only the Debtor transaction type is looked up; every other type returns None without a
        /// query.
        /// </summary>
        public static Provider GetPaymentProviderName(PortalGlobal.TransactionType transactionType)
        {
            var provider = Provider.None;

            if (transactionType == PortalGlobal.TransactionType.Debtor)
            {
                // The first level-two option row for the "DEB" type code supplies the seq. With no
                // rows, 0 is passed, which GetPaymentProviderName turns into None.
                DataTable paymentOptionsLevelTwo = GetPaymentOptionsLevelTwo(transactionType);
                provider = GetPaymentProviderName(paymentOptionsLevelTwo.IGotRows() ? paymentOptionsLevelTwo.Rows[0]["OnlinePaymentOptionLevelTwoSeq"].IToInt() : 0);
            }


            return provider;
        }

        /// <summary>
        /// Every getter below reads a single configuration key and falls back to an empty string
        /// when the key is absent.
        /// </summary>
        public static string GetSecureHashSecret()
        {
            return ConfigManager.GetConfigValue("CommunityPortal|PaymentGateway|Debtor|SecureHashSecret", "").ToString();
        }


        public static string GetSecureHashSecret(ConnectionProperties aConn)
        {
            return ConfigManager.GetConfigValue("CommunityPortal|PaymentGateway|Debtor|SecureHashSecret", "").ToString();
        }

        public static string GetAccessCode()
        {
            return ConfigManager.GetConfigValue("CommunityPortal|PaymentGateway|Debtor|AccessCode", "").ToString();
        }

        public static string GetMerchantID()
        {
            return ConfigManager.GetConfigValue("CommunityPortal|PaymentGateway|Debtor|MerchantID", "").ToString();
        }

        public static string GetVirtualPaymentClientURL()
        {
            return ConfigManager.GetConfigValue("CommunityPortal|PaymentGateway|Debtor|VirtualPaymentClientURL", "").ToString();
        }

        public static string GetRedirectWarningMessage()
        {
            return ConfigManager.GetConfigValue("CommunityPortal|PaymentGateway|Debtor|RedirectMessage", "").ToString();
        }

        /// <summary>
        /// Thin pass-through to the data layer. The amount is passed in whole cents as a long, and
        /// the int result comes straight from the data access call.
        /// </summary>
        public static int AddRequestPaymentGatewayLog(int aDebtorID, string aPaymentGatewayProviderName, int aRequestVersion, string aRequestCommand, string aRequestMerchTxnRef, string aRequestVPCMerchant, string aRequestOrderInfo, long aRequestAmountCents, string aRequestSecureHash, string aRequestUrl, DateTime aRequestDateTime)
        {
            return SynComPortDataAccessManager.AddRequestPaymentGatewayLog(aDebtorID, aPaymentGatewayProviderName, aRequestVersion, aRequestCommand, aRequestMerchTxnRef, aRequestVPCMerchant, aRequestOrderInfo, aRequestAmountCents, aRequestSecureHash, aRequestUrl, aRequestDateTime); 
        }


        /// <summary>
        /// Records the gateway's reply fields against the log sequence passed in. The final flag is
        /// stored as given.
        /// </summary>
        public static void AddResponsePaymentGatewayLog(int aPaymentGatewayLogSeq, string aResponseSecureHash, string aTxnResponseCode, int aResponseVersion, string aResponseCommand, string aResponseMerchTxnRef, string aResponseMerchant, string aResponseOrderInfo, long aResponseAmountCents, int aResponseTransactionNo, string aResponseMessage, string aAcqResponseCode, string aResponseReceiptNo, string aResponseBatchNo, string aResponseAuthorisedId, string aResponseCardType, string aResponseUrl, DateTime aResponseDateTime, bool aResponseSecureHashCalculatedFlag)
        {
            SynComPortDataAccessManager.AddResponsePaymentGatewayLog(aPaymentGatewayLogSeq, aResponseSecureHash, aTxnResponseCode, aResponseVersion, aResponseCommand, aResponseMerchTxnRef, aResponseMerchant, aResponseOrderInfo, aResponseAmountCents, aResponseTransactionNo, aResponseMessage, aAcqResponseCode, aResponseReceiptNo, aResponseBatchNo, aResponseAuthorisedId, aResponseCardType, aResponseUrl, aResponseDateTime, aResponseSecureHashCalculatedFlag);
        }

        /// <summary>
        /// Hashes the ASCII bytes of the input with MD5 and returns 32 uppercase hex characters,
        /// because MD5 always yields 16 bytes and each byte becomes two characters. Any non-ASCII
        /// character is encoded as '?' before hashing, so two inputs that differ only in such
        /// characters produce the same signature.
        /// </summary>
        public static string CreateMD5Signature(string RawData)
        {
            MD5 hasher = MD5.Create();
            byte[] bytes = Encoding.ASCII.GetBytes(RawData);
            byte[] hash = hasher.ComputeHash(bytes);

            string strSecureHash = "";
            // "x2" pads each byte to two lowercase digits, so a byte of 10 becomes "0a" and later
            // "0A". Without the padding, lengths would vary and signatures would not match.
            foreach (byte b in hash)
            {
                strSecureHash += b.ToString("x2");
            }
            return strSecureHash.ToUpper();
        }

        public static string GetDirectDebitCustomHTMLTop()
        {
            return ConfigManager.GetPaymentDirectDebitCustomHTMLTop();
        }

        public static string GetDirectDebitCustomHTMLBottom()
        {
            return ConfigManager.GetPaymentDirectDebitCustomHTMLBottom();
        }

        /// <summary>
        /// Builds the absolute callback address for NAB responses. For example, base "B" and tenant
        /// code "T" give "B/api/OnlinePayment/v1/ApplyNABPGWResponse?tc=T". With no tenant code the
        /// query string is omitted, and with no configured base URL the result is an empty string.
        /// </summary>
        public static string GetNABCallBackURL()
        {
            string tc = SynComPortSessionManager.Model.TenantCode.IIsNullOrEmpty(true) ? "" : "?tc=" + SynComPortSessionManager.Model.TenantCode;
            string baseAPIURL = ConfigManager.GetCoreAPIURL();
            if (baseAPIURL.IIsNullOrEmpty(true)) return "";
            return "{0}/{1}{2}".IFormat(baseAPIURL, NAB_CALLBACK_URL, tc);
        }

        /// <summary>
        /// Loads the merchant ID, the finance database code and the decrypted merchant password for
        /// one merchant seq. It returns null when no merchant row exists. It returns a model
        /// without a password when the password query finds nothing, and that partial model is not
        /// cached, so the next call queries again.
        /// </summary>
        public static PaymentMerchantModel GetMerchantCredentialsAccountPayment(int onlinePaymentMerchantsSeq)
        {
            string key = CacheManager.GenerateKey("PaymentManager", "GetMerchantCredentialsAccountPayment", new string[] { onlinePaymentMerchantsSeq.IToString() });
            // A cast of a missing cache entry yields null, which drives the load below. An entry
            // stored under this key by anything else would fail the cast.
            PaymentMerchantModel credentials = (PaymentMerchantModel)CacheManager.Get(key);

            if (credentials == null)
            {
                DataTable merchants = SynComPortDataAccessManager.GetPaymentMerchantCredentials(onlinePaymentMerchantsSeq);
                // Only the first merchant row is read, even if the query returns several.
                if (merchants.Rows.Count>0)
                {
                    credentials = new PaymentMerchantModel();

                    DataRow merchant = merchants.Rows[0];
                    {
                        credentials.MerchantID = merchant["MerchantID"].IToString();
                        credentials.SynFinanceDatabaseCode = merchant["SynFinanceDatabaseCode"].IToString();

                        //NOTE: decrypt the stored MerchantPassword
                        var passwordCmd = @"DECLARE @OnlinePaymentMerchantsSeq INTEGER = {0}

                                            SELECT
                                                [Password] = CONVERT(VARCHAR(200), DecryptByPassphrase(@PassPhrase, {1}.fnBase64toBin(opm.MerchantPassword)))
                                            FROM dbo.OnlinePaymentMerchants opm
                                            WHERE opm.OnlinePaymentMerchantsSeq = @OnlinePaymentMerchantsSeq    
                                            ".IFormat(onlinePaymentMerchantsSeq, SynComPortDataAccessManager.GetCurrentSchemaName());
                        // The password is decrypted in SQL with DecryptByPassphrase after
                        // converting from Base64, so plain text exists only in the result and in
                        // the session cache. The sequence and schema are placed straight into the
                        // query text; the passphrase is a config value, passed as a parameter.
                        DataTable pwdTable = SynComPortDataAccessManager.RunGeneralQuery(passwordCmd, new Dictionary<string, object> { { "@PassPhrase", ConfigManager.GetConfigValue("CommunityPortal", "Payment", "MerchantPassword", "PassPhrase", "", "") } });

                        // The decryption query returns one row per matching merchant, so an empty
                        // table means no stored password row for this seq.
                        if (pwdTable.Rows.Count > 0)
                        {
                            credentials.MerchantPassword = pwdTable.Rows[0]["Password"].IToString();
                            // The model is cached in session scope only when it is complete, with
                            // ID, database code and password all set.
                            CacheManager.Insert(key, credentials, CacheScope.Session);
                        }
                        else ExceptionManager.HandleException("Payment Merchant password not setup");
                    }
                }                
            }

            return credentials;
        }

        public static string GetNABCrnFingerprintURL()
        {
            return ConfigManager.GetPaymentNABCrnFingerprintURL();
        }

        public static string GetNABCrnManagementURL()
        {
            return ConfigManager.GetPaymentNABCrnManagementURL();
        }

        public static string GetNABTransactionPaymentFingerprintURL()
        {
            return ConfigManager.GetPaymentNABTransactionPaymentFingerprintURL();
        }

        public static string GetNABTransactionPaymentSubmitURL()
        {
            return ConfigManager.GetPaymentNABTransactionPaymentSubmitURL();
        }

        public static string GetNABXMLTransactionPaymentSubmitURL()
        {
            return ConfigManager.GetPaymentNABXMLTransactionPaymentSubmitURL();
        }
        
        /// <summary>
        /// Fills the configured receipt email template. Standard fields are replaced first, then
        /// the named placeholders. The optional &lt;CreditCardDetails&gt; block is either filled
        /// with card data or removed entirely.
        /// </summary>
        public static string BuildReceipt(string description, string amount, string transactionRef, string creditCardRef, string expiryMonth, string expiryYear, string transactionDate, string comment)
        {
            var template = ConfigManager.GetPaymentReceiptEmailTemplate();
            template = EmailManager.ReplaceStandardFields(template);

            template = template.Replace("{Description}", description);
            // An empty amount is shown as "0.00". Any other value, including a non-numeric one, is
            // inserted unchanged.
            template = template.Replace("{Amount}", amount == string.Empty ? "0.00" : amount);
            template = template.Replace("{ReceiptReference}", transactionRef);
            template = template.Replace("{Date}", transactionDate);
            template = template.Replace("{SchoolName}", ConfigManager.GetSchoolName());
            template = template.Replace("{Comment}", comment);

            // Singleline lets the dot cross line breaks, and the greedy .+ spans from the first
            // opening tag to the last closing tag. When there is no block, Value is empty and the
            // card steps below change nothing.
            var regex = new Regex(@"(<CreditCardDetails>).+(</CreditCardDetails>)", RegexOptions.Singleline);
            var ccMatch = regex.Match(template);
            var ccTemplate = ccMatch.Value.IToString("");

            // All three card values must be present to show the block. If any one of them is
            // missing or blank, the block is dropped in the else branch.
            if (!creditCardRef.IIsNullOrEmpty(true) && !expiryMonth.IIsNullOrEmpty(true) && !expiryYear.IIsNullOrEmpty(true))
            {
                ccTemplate = ccTemplate.Replace("{CreditCardRef}", creditCardRef);
                ccTemplate = ccTemplate.Replace("{ExpiryMonth}", expiryMonth).Replace("{ExpiryYear}", expiryYear);

                // This second pattern trims characters from both ends of the filled block. When it
                // produces text, that text replaces the whole block.
                var m = Regex.Match(ccTemplate, @"[^(<CreditCardDetails>)].+[^(</CreditCardDetails>]", RegexOptions.Singleline);

                if (!m.Value.IIsNullOrEmpty(true))
                {
                    ccTemplate = ccTemplate.Replace(ccTemplate, m.Value);
                }

                // This guard stops a template without the block from having an empty string
                // replaced, which Replace would reject.
                if (!ccMatch.Value.IIsNullOrEmpty(true))
                {
                    template = template.Replace(ccMatch.Value.IToString(""), ccTemplate);
                }
            }
            else if (!ccTemplate.IIsNullOrEmpty(true) && !template.IIsNullOrEmpty(true))
            {
                // Removes the entire unfilled block, tags included, so a receipt without card data
                // shows no empty card section.
                template = template.Replace(ccTemplate, string.Empty);
            }

            return template;
        }

        public static void ClearTransactionReferenceID()
        {
            // Remove any Receipt reference ID
            SynComPortSessionManager.Model.Transaction.Receipt.TransactionReferenceID = string.Empty;
        }

        /// <summary>
        /// Looks up the online receipt by its reference and returns its IsPaid flag. The lookup
        /// must return a model, because the flag is read directly.
        /// </summary>
        public static bool CheckReceiptsOnlineRespForDuplicatePayment(string Reference)
        {
            ReceiptsOnlineModel receiptModel = SynComPortDataAccessManager.GetReceiptsOnline(Reference);
            return receiptModel.IsPaid;
        }

        /// <summary>
        /// The new receipt's reference is returned through the out parameter and the int result is
        /// passed on unchanged.
        /// </summary>
        public static int AddReceiptsOnline(ReceiptsOnlineModel model, decimal totalAmount, out string transactionReferenceID)
        {
            return SynComPortDataAccessManager.AddReceiptsOnline(model, totalAmount, out transactionReferenceID);
        }

        public static void UpdateReceiptsOnline(
            ReceiptsOnlineModel model,
            string CRN,
            decimal totalAmount,
            int onlinePaymentMerchantsSeq)
        {
            SynComPortDataAccessManager.UpdateReceiptsOnline(model, CRN, totalAmount, onlinePaymentMerchantsSeq);
        }

        /// <summary>
        /// Replaces the subject placeholders. The school name always comes from configuration
        /// rather than from a caller value.
        /// </summary>
        public static string ReplaceNotifyEmailSubject(string subject, string receiptReference, string amount, string description)
        {
            return subject
                    .Replace("{ReceiptReference}", receiptReference)
                    .Replace("{SchoolName}", ConfigManager.GetSchoolName())
                    .Replace("{Amount}", amount)
                    .Replace("{Description}", description);
        }

        /// <summary>
        /// Standard fields are replaced before the payment-specific placeholders, so any standard
        /// field with a matching name takes effect first.
        /// </summary>
        public static string ReplaceNotifyEmailBody(string body, string receiptReference, string amount, string comment, string date, string description)
        {
            body = EmailManager.ReplaceStandardFields(body);

            return body
                    .Replace("{ReceiptReference}", receiptReference)
                    .Replace("{Date}", date)
                    .Replace("{Amount}", amount)
                    .Replace("{Description}", description)
                    .Replace("{Comment}", comment)
                    .Replace("{SchoolName}", ConfigManager.GetSchoolName());
        }

        /// <summary>
        /// Builds the staff notification for a payment, or returns null when notifications are
        /// disabled or there is no recipient source. Recipients come from the matching level-three
        /// option row, or from a level-two row when only that seq is set. They are the staff
        /// member's default email, if any, and the option's own notify address.
        /// </summary>
        public static SimpleEmailMessage preparePaymentEmailMessage(TransactionModel transaction)
        {
            SimpleEmailMessage message = null;

            if (ConfigManager.GetPaymentNotificationEmailEnabledFlag())
            {
                DataRow itemDetails = null;
                //get other email recipient from Online Payment option 
                if (transaction.OnlinePaymentOptionLevelThreeSeq > 0
                    || transaction.OnlinePaymentOptionLevelTwoSeq > 0)
                {
                    // Passing a zero level-three seq together with a nonzero level-two seq is
                    // allowed. Only when both are zero are the values swapped to -1.
                    DataTable table = GetPaymentOptionsLevelThree(transaction.OnlinePaymentOptionLevelThreeSeq, transaction.OnlinePaymentOptionLevelTwoSeq);
                    
                    if(table.IGotRows())
                    {
                        itemDetails = table.Rows[0];
                    }
                }

                int NotifyStaffID = 0;
                string NotifyEmailAddress = string.Empty;
                if (itemDetails != null)
                {
                    NotifyStaffID = itemDetails["NotifyStaffID"].IToInt(0);
                    NotifyEmailAddress = itemDetails["NotifyEmailAddress"].IToString();
                }

                // A blank or whitespace-only address counts as absent.
                bool hasPaymentMethodEmail = NotifyEmailAddress.IIsNullOrEmpty(true) ? false : true;

                // A staff ID alone is enough to build a message. If that staff member has no
                // default email and the option has no address, the message is built with an empty
                // To list.
                if (NotifyStaffID > 0 || hasPaymentMethodEmail)
                {
                    string description = transaction.LongDescription;
                    string comment = transaction.Receipt.Comment;
                    string receiptReference = transaction.Receipt.TransactionReferenceID;
                    string amount = transaction.Amount.ToString();

                    string subject = GetPaymentReceiptNotifyEmailSubject();
                    string template = GetPaymentReceiptNotifyEmailBodyTemplate();
                    string date = DateTime.Now.ToShortDateString();

                    subject = ReplaceNotifyEmailSubject(subject, receiptReference, amount, description);
                    var body = ReplaceNotifyEmailBody(template, receiptReference, amount, comment, date, description);
                    // The staff ID may be 0 here when only the option address is set, and the
                    // result is then used only if it is non-blank.
                    string defaultEmail = CommunityManager.GetCommunityDefaultEmail(NotifyStaffID);
                    // The staff default email is added first and the option's address second.
                    // Duplicates are not removed.
                    var to = new List<string>();
                    if (!defaultEmail.IIsNullOrEmpty(true))
                    {
                        to.Add(defaultEmail);
                    }
                    if (hasPaymentMethodEmail)
                    {
                        to.Add(NotifyEmailAddress);
                    }

                    message = new SimpleEmailMessage
                    {
                        Subject = subject,
                        Body = body,
                        To = to,
                    };
                }
            }

            return message;
        }

        /// <summary>
        /// Decides whether a prepared payment has already been handled elsewhere and claims it for
        /// this portal when it has not. A null TmpPaymentParamsXML means
        /// UpdateReceiptsOnlineBeforePayment never ran, so the answer is false.
        /// </summary>
        public static bool IsPaymentAlreadyProcessed(TransactionModel transaction)
        {
            if (transaction.Receipt.TmpPaymentParamsXML == null)
            {
                return false;
            }

            // In test mode, a SuppressCoreAPICallBack setting that parses as false makes the
            // payment count as already processed. A value that does not parse, or that parses as
            // true, falls through to the normal check.
            if (IsPaymentOptionsSetInTestMode() && bool.TryParse(ConfigManager.GetConfigValue<string>("CommunityPortal", "Payment", "NAB", "Test", "SuppressCoreAPICallBack").ToLower(), out bool suppressCoreAPICallBack) && !suppressCoreAPICallBack)
            {
                return true;
            }

            // The stored parameters record which endpoint first processed the payment. Any
            // recorded value means another path already took it.
            var tmpPaymentParamsModel = RenvivikXMLUtils.DeserializeXMLStringToObject<ReceiptOnlineTempPaymentParams>(transaction.Receipt.TmpPaymentParamsXML, "");
            bool isCallBackDone = tmpPaymentParamsModel.FirstProcessingEndpoint.HasValue;
            
            // If no endpoint is recorded yet, CommunityPortal is written into the XML and the
            // receipt is updated. The method then returns that update's result instead of false.
            if(!isCallBackDone)
            {
                tmpPaymentParamsModel.FirstProcessingEndpoint = FirstProcessingEndpoint.CommunityPortal;
                string tmpPaymentParamsXML = tmpPaymentParamsModel.ISerializeToXML("");
                return SynComPortDataAccessManager.UpdateReceiptsOnlineFirstProcessingEndpoint(new ReceiptsOnlineModel()
                {
                    ReceiptsOnlineSeq = transaction.Receipt.ReceiptsOnlineSeq,
                    TmpPaymentParamsXML = tmpPaymentParamsXML,
                });
            }
            return isCallBackDone;
        }
        
        /// <summary>
        /// Snapshots the payment into TmpPaymentParamsXML on the receipt and in the database. This
        /// must happen before IsPaymentAlreadyProcessed can claim the payment. The receipt's
        /// RenvivikImportXML is left exactly as it was on entry.
        /// </summary>
        public static void UpdateReceiptsOnlineBeforePayment(TransactionModel transaction)
        {
            string verification = transaction.Receipt.RenvivikImportXML;
            int userid = LoginManager.GetUserID();

            string contactName = CommunityManager.GetCommunityFullName(userid, false);
            // CreateImportXML writes fresh import XML onto the receipt. It is read back on the
            // next line and then replaced with the saved value.
            transaction.CreateImportXML(userid, contactName);
            string renvivikImportXMLToBeVerified = transaction.Receipt.RenvivikImportXML;

            // Restores the earlier XML so the newly built version lives only inside the temporary
            // parameters.
            transaction.Receipt.RenvivikImportXML = verification;

            // Any notification is built now and stored inside the parameters so it can be sent
            // later from the saved XML.
            var message = preparePaymentEmailMessage(transaction);
            if (message != null)
            {
                message.FromEmail = ConfigManager.GetOutgoingEmailFromAddress();
                message.FromName = ConfigManager.GetPortalName();

                // Without a sender address the message is discarded, so no email is stored.
                if (message.FromEmail.IIsNullOrEmpty(true))
                {
                    message = null;
                }
            }
            
            
            // The amount stored excludes the surcharge, which is kept separately. For example, a
            // total of 103.00 with a surcharge of 3.00 stores Amount 100.00 and SurchargeAmount
            // 3.00. XDocument.Parse throws if the import XML is not well formed.
            var onlineTmpPaymentParams = new ReceiptOnlineTempPaymentParams
            {
                Amount = transaction.Amount - transaction.SurchargeAmount, 
                SurchargeAmount = transaction.SurchargeAmount,
                OnlinePaymentMerchantsSeq = transaction.OnlinePaymentMerchantsSeq,
                SecurityHash = transaction.SecurityHash,
                EmailMessage = message,
                Renvivik = XDocument.Parse(renvivikImportXMLToBeVerified).Root,
                CardType = transaction.Receipt.CreditCardType,
            };
            // The serialized XML is kept on the in-memory receipt as well, so checks later in the
            // same request see it without reloading.
            transaction.Receipt.TmpPaymentParamsXML = onlineTmpPaymentParams.ISerializeToXML("");

            SynComPortDataAccessManager.UpdateReceiptsOnlineTmpPaymentParamsXML(new ReceiptsOnlineModel()
            {
                ReceiptsOnlineSeq = transaction.Receipt.ReceiptsOnlineSeq,
                TmpPaymentParamsXML = transaction.Receipt.TmpPaymentParamsXML
            });
        }

        public static void UpdateReceiptsOnline(TransactionModel model)
        {
            SynComPortDataAccessManager.UpdateReceiptsOnline(model);
        }

        /// <summary>
        /// The cache key uses the logged-in user and the id, so each id is cached separately in
        /// the session.
        /// </summary>
        public static DataTable GetPaymentOptions(int id)
        {
            // The key includes both the logged-in user and the id. In the session cache, a
            // different user or id therefore misses and queries again.
            string key = CacheManager.GenerateKey("PaymentManager", "GetPaymentOptions", new string[] { SynComPortSessionManager.Model.CurrentLoggedInUserID.IToString(), "id-{0}".IFormat(id) });
            DataTable options = (DataTable)CacheManager.Get(key);

            if (options == null)
            {
                // As in the other option lookups, the finance database code is sent only when live
                // updates are enabled.
                options= SynComPortDataAccessManager.GetPaymentOptions(ConfigManager.GetPaymentsLiveUpdateFlag() ? SynComPortDataAccessManager.GetFinanceDatabaseCode(ConfigManager.GetDatabaseNameFinance(), ConfigManager.GetDatabaseSchemaFinance()) : string.Empty, id);
                CacheManager.Insert(key, options, CacheScope.Session);
            }

            return options;
        }

        /// <summary>
        /// Cached in the session for each level-one seq; the seq is passed to the data layer
        /// unchanged.
        /// </summary>
        public static DataTable GetPaymentOptionsLevelOne(int onlinePaymentOptionLevelOneSeq)
        {
            string key = CacheManager.GenerateKey("PaymentManager", "GetPaymentOptionsLevelOne", new string[] { "{0}".IFormat(onlinePaymentOptionLevelOneSeq)});
            DataTable options = (DataTable)CacheManager.Get(key);

            if (options == null)
            {
                options = SynComPortDataAccessManager.GetPaymentOptionsLevelOne(onlinePaymentOptionLevelOneSeq);
                CacheManager.Insert(key, options, CacheScope.Session);
            }

            return options;
        }

        /// <summary>
        /// Converts the type to its code first. An unmapped type gives an empty code, which is then
        /// cached under its own key.
        /// </summary>
        public static DataTable GetPaymentOptionsLevelTwo(PortalGlobal.TransactionType transactionType)
        {
            return GetPaymentOptionsLevelTwo(GetPaymentTypeCode(transactionType));
        }

        /// <summary>
        /// Filters level-two options by type code with the seq set to 0. The key prefix
        /// "paymentTypeCode-" keeps these entries apart from the seq-based overload.
        /// </summary>
        public static DataTable GetPaymentOptionsLevelTwo(string paymentTypeCode)
        {
            string key = CacheManager.GenerateKey("PaymentManager", "GetPaymentOptionsLevelTwo", new string[] { "paymentTypeCode-{0}".IFormat(paymentTypeCode) });
            DataTable options = (DataTable)CacheManager.Get(key);

            if (options == null)
            {
                string financeDbCode = ConfigManager.GetPaymentsLiveUpdateFlag() ? SynComPortDataAccessManager.GetFinanceDatabaseCode(ConfigManager.GetDatabaseNameFinance(), ConfigManager.GetDatabaseSchemaFinance()) : string.Empty;

                options = SynComPortDataAccessManager.GetPaymentOptionsLevelTwo(0, paymentTypeCode, financeDbCode);
                CacheManager.Insert(key, options, CacheScope.Session);
            }

            return options;
        }

        /// <summary>
        /// Looks up level-two options by seq. A seq of 0 is changed to -1 so the query is not run
        /// with 0, which GetPaymentOptionsLevelTwoAll uses to mean no filter. The key "{seq}-"
        /// differs from the type-code key form.
        /// </summary>
        public static DataTable GetPaymentOptionsLevelTwo(int onlinePaymentOptionLevelTwoSeq)
        {
            if(onlinePaymentOptionLevelTwoSeq == 0)
            {
                onlinePaymentOptionLevelTwoSeq = -1;
            }

            string key = CacheManager.GenerateKey("PaymentManager", "GetPaymentOptionsLevelTwo", new string[] { "{0}-".IFormat(onlinePaymentOptionLevelTwoSeq) });
            DataTable options = (DataTable)CacheManager.Get(key);

            if (options == null)
            {
                string financeDbCode = ConfigManager.GetPaymentsLiveUpdateFlag() ? SynComPortDataAccessManager.GetFinanceDatabaseCode(ConfigManager.GetDatabaseNameFinance(), ConfigManager.GetDatabaseSchemaFinance()) : string.Empty;

                options = SynComPortDataAccessManager.GetPaymentOptionsLevelTwo(onlinePaymentOptionLevelTwoSeq, string.Empty, financeDbCode);
                CacheManager.Insert(key, options, CacheScope.Session);
            }

            return options;
        }

        /// <summary>
        /// Passes 0 and an empty type code, the unfiltered form of the same data call. The result
        /// is cached once per session.
        /// </summary>
        public static DataTable GetPaymentOptionsLevelTwoAll()
        {
            string key = CacheManager.GenerateKey("PaymentManager", "GetPaymentOptionsLevelTwoAll", new string[] {  });
            DataTable options = (DataTable)CacheManager.Get(key);

            if (options == null)
            {
                string financeDbCode = ConfigManager.GetPaymentsLiveUpdateFlag() ? SynComPortDataAccessManager.GetFinanceDatabaseCode(ConfigManager.GetDatabaseNameFinance(), ConfigManager.GetDatabaseSchemaFinance()) : string.Empty;

                options = SynComPortDataAccessManager.GetPaymentOptionsLevelTwo(0, string.Empty, financeDbCode);
                CacheManager.Insert(key, options, CacheScope.Session);
            }

            return options;
        }

        /// <summary>
        /// Loads level-three options for a level-three seq, a level-two seq, or both. When both are
        /// 0, both become -1 so the call is never unfiltered. The published-only flag is part of
        /// the cache key because it changes the rows returned.
        /// </summary>
        public static DataTable GetPaymentOptionsLevelThree(int onlinePaymentOptionLevelThreeSeq, int onlinePaymentOptionLevelTwoSeq, bool showOnlyPublishedFlag = false)
        {
            if(onlinePaymentOptionLevelThreeSeq == 0 && onlinePaymentOptionLevelTwoSeq == 0)
            {
                onlinePaymentOptionLevelThreeSeq = -1;
                onlinePaymentOptionLevelTwoSeq = -1;
            }

            string key = CacheManager.GenerateKey("PaymentManager", "GetPaymentOptionsLevelThree", new string[] { "{0}-{1}-{2}".IFormat(onlinePaymentOptionLevelThreeSeq, onlinePaymentOptionLevelTwoSeq, showOnlyPublishedFlag) });
            DataTable options = (DataTable)CacheManager.Get(key);

            if (options == null)
            {
                options = SynComPortDataAccessManager.GetPaymentOptionsLevelThree(onlinePaymentOptionLevelThreeSeq, onlinePaymentOptionLevelTwoSeq, showOnlyPublishedFlag);
                CacheManager.Insert(key, options, CacheScope.Session);
            }

            return options;
        }

        /// <summary>
        /// Sets the merchant and transaction type on the session's current transaction, which must
        /// already exist.
        /// </summary>
        public static void SetOnlinePaymentMerchantSeq(int onlinePaymentOptionLevelTwoSeq, int onlinePaymentMerchantsSeqOverride, PortalGlobal.TransactionType paymentTypeOverride)
        {
            //get online payment values according to the id passed in
            TransactionModel model = SynComPortSessionManager.Model.Transaction;

            // An override of 0 means the merchant comes from the option. If the option has no row,
            // the model is left as it was.
            if (onlinePaymentMerchantsSeqOverride == 0)
            {
                DataTable options = GetPaymentOptionsLevelTwo(onlinePaymentOptionLevelTwoSeq);

                if (options.Rows.Count > 0)
                {
                    DataRow option = options.Rows[0];
                    model.OnlinePaymentMerchantsSeq = option["OnlinePaymentMerchantsSeq"].IToInt();
                    // The option's type code sets the transaction type. An unknown code yields
                    // None.
                    model.TransactionType = GetPaymentType(option["RefPaymentTypeCode"].IToString());
                }
            }
            else
            {
                // An explicit merchant override skips the option lookup, so the transaction type
                // is not changed here.
                model.OnlinePaymentMerchantsSeq = onlinePaymentMerchantsSeqOverride;
            }

            // A non-None type override always wins, even over the type just read from the option.
            if (paymentTypeOverride != PortalGlobal.TransactionType.None)
            {
                model.TransactionType = paymentTypeOverride;
            }
        }

        /// <summary>
        /// Mapping from transaction type to type code; GetPaymentType is its exact reverse. Any
        /// type without a code, including None, gives an empty string.
        /// </summary>
        public static string GetPaymentTypeCode(PortalGlobal.TransactionType type)
        {
            switch (type)
            {
                case PortalGlobal.TransactionType.GeneralLedger: return "GL";
                case PortalGlobal.TransactionType.Donation: return "DON";
                case PortalGlobal.TransactionType.PledgeReceipt: return "PLREC";
                case PortalGlobal.TransactionType.Event: return "EVT";
                case PortalGlobal.TransactionType.Debtor: return "DEB";
                case PortalGlobal.TransactionType.Exchange: return "EXC";
            }

            return string.Empty;
        }

        /// <summary>
        /// The match is case-sensitive, so "gl" or an empty code returns None.
        /// </summary>
        public static PortalGlobal.TransactionType GetPaymentType(string type)
        {
            switch (type)
            {
                case "GL": return PortalGlobal.TransactionType.GeneralLedger;
                case "DON": return PortalGlobal.TransactionType.Donation;
                case "PLREC": return PortalGlobal.TransactionType.PledgeReceipt;
                case "EVT": return PortalGlobal.TransactionType.Event;
                case "DEB": return PortalGlobal.TransactionType.Debtor;
                case "EXC": return PortalGlobal.TransactionType.Exchange;
            }

            return PortalGlobal.TransactionType.None;
        }

        public static string GetPaymentReceiptNotifyEmailSubject()
        {
            return ConfigManager.GetConfigValue("CommunityPortal|Email|NotificationOnlinePayment|SubjectText", "").IToString();
        }

        public static string GetPaymentReceiptNotifyEmailBodyTemplate()
        {
            return ConfigManager.GetConfigValue("System|Email|Template|NotificationOnlinePayment", "").IToString();
        }

        /// <summary>
        /// Serializes the dictionary built below, keyed by level-three seq, into JSON.
        /// </summary>
        public static string CreatePaymentOptionsLevelThreeJSON(int onlinePaymentOptionLevelThreeSeq, int onlinePaymentOptionLevelTwoSeq, bool showOnlyPublishedFlag)
        {
            var model = CreatePaymentOptionsLevelThreeModelList(onlinePaymentOptionLevelThreeSeq, onlinePaymentOptionLevelTwoSeq, showOnlyPublishedFlag);
            return model.IToJSON();
        }

        /// <summary>
        /// Builds one model per level-three row, keyed by its seq. The parameter is reused as the
        /// loop variable after the query. If two rows share a seq, Dictionary.Add throws an
        /// ArgumentException.
        /// </summary>
        public static Dictionary<int, OnlinePaymentOptionLevelThreeModel> CreatePaymentOptionsLevelThreeModelList(
            int onlinePaymentOptionLevelThreeSeq,
            int onlinePaymentOptionLevelTwoSeq,
            bool showOnlyPublishFlag)
        {
            DataTable options = GetPaymentOptionsLevelThree(onlinePaymentOptionLevelThreeSeq, onlinePaymentOptionLevelTwoSeq, showOnlyPublishFlag);
            var list = new Dictionary<int, OnlinePaymentOptionLevelThreeModel>();

            DataRowCollection rows = options.Rows;
            int count = rows.Count;
            for (int i = 0; i < count; i++)
            {
                DataRow row = rows[i];

                onlinePaymentOptionLevelThreeSeq = row["OnlinePaymentOptionLevelThreeSeq"].IToInt();
                var model = new OnlinePaymentOptionLevelThreeModel
                {
                    OnlinePaymentOptionLevelThreeSeq = onlinePaymentOptionLevelThreeSeq,
                    Description = row["Description"].IToString(),
                    Amount = row["Amount"].IToDecimal(),
                    AllowUserToChangeAmountFlag = row["AllowUserToChangeAmountFlag"].IToBool(),
                };
                list.Add(onlinePaymentOptionLevelThreeSeq, model);
            }

            return list;
        }

        /// <summary>
        /// Clears the payment wizard state on both the session model and the raw session keys, so a
        /// new payment starts with no debtor, amount, step or transaction.
        /// </summary>
        public static void ResetPaymentSessionVariables()
        {
            HttpSessionState session = HttpContext.Current.Session;
            SynComPortSessionManager.Model.CRNAction = null;
            SynComPortSessionManager.Model.DebtorID = 0;
            SynComPortSessionManager.Model.CurrentDebtorStudentID = 0;
            SynComPortSessionManager.Model.PaymentAmount = 0;
            session["SurchargeType"] = null;
            session["IsShowPaymentUpdateDetailsResultFlag"] = null;
            session["MakePaymentWizardStep"] = null;
            SynComPortSessionManager.Model.Transaction = null;

        }

        /// <summary>
        /// Debtor payments are set up correctly only if a "DEB" level-two option exists and its
        /// first row's seq passes the provider check, which also needs credit cards to be enabled.
        /// </summary>
        public static bool IsPaymentTypeDebtorSetupCorrectly()
        {
            DataTable options = GetPaymentOptionsLevelTwo(PortalGlobal.TransactionType.Debtor);
            return options.IGotRows() && IsProviderValidForOnlinePayments(options.Rows[0]["OnlinePaymentOptionLevelTwoSeq"].IToInt());
        }

        public static bool IsPaymentTypeEventSetupCorrectly(int onlinePaymentOptionLevelTwoSeq)
        {
            return IsProviderValidForOnlinePayments(onlinePaymentOptionLevelTwoSeq);
        }

        /// <summary>
        /// True if any of the other five types has a level-two option. The first one found stops
        /// the remaining lookups.
        /// </summary>
        public static bool IsPaymentTypeOthersSetupCorrectly()
        {
            return GetPaymentOptionsLevelTwo(PortalGlobal.TransactionType.GeneralLedger).IGotRows()
                || GetPaymentOptionsLevelTwo(PortalGlobal.TransactionType.Event).IGotRows()
                || GetPaymentOptionsLevelTwo(PortalGlobal.TransactionType.Donation).IGotRows()
                || GetPaymentOptionsLevelTwo(PortalGlobal.TransactionType.PledgeReceipt).IGotRows()
                || GetPaymentOptionsLevelTwo(PortalGlobal.TransactionType.Exchange).IGotRows();
        }

        public static bool IsPaymentMerchantsExist()
        {
            return GetPaymentMerchants().IGotRows();
        }

        /// <summary>
        /// Loads every merchant by passing seq 0 and caches the table in the session. The
        /// live-update flag is read on every call but affects only the database code used on a
        /// cache miss.
        /// </summary>
        public static DataTable GetPaymentMerchants()
        {
            var liveUpdate = ConfigManager.GetPaymentsLiveUpdateFlag();
            string key = CacheManager.GenerateKey("PaymentManager", "GetPaymentMerchants", new string[] { });
            object value = CacheManager.Get(key);
            DataTable merchants = null;

            if (value == null)
            {
                string dbCode = liveUpdate ? SynComPortDataAccessManager.GetFinanceDatabaseCode(ConfigManager.GetDatabaseNameFinance(), ConfigManager.GetDatabaseSchemaFinance()) : string.Empty;
                merchants = SynComPortDataAccessManager.GetPaymentMerchant(0, dbCode);
                CacheManager.Insert(key, merchants, CacheScope.Session);
            }
            else
            {
                merchants = (DataTable)value;
            }

            return merchants;
        }

        /// <summary>
        /// Credit cards must be enabled before the data layer is asked whether the option's
        /// provider is valid. A merchant seq of 0 is passed when none is given.
        /// </summary>
        public static bool IsProviderValidForOnlinePayments(int onlinePaymentOptionLevelTwoSeq, int onlinePaymentMerchantsSeq = 0)
        {
            return IsCreditCardEnabledFlag() && SynComPortDataAccessManager.GetPaymentProviderValidFlag(onlinePaymentOptionLevelTwoSeq, onlinePaymentMerchantsSeq);
        }

        /// <summary>
        /// True when at least one merchant uses "NAB" as its gateway code and no global provider is
        /// configured. The result is cached for the whole application.
        /// </summary>
        public static bool IsOnlinePaymentsActive()
        {
            var key = CacheManager.GenerateKey("PaymentManager", "IsOnlinePaymentsActive", new string[] { });
            object value = CacheManager.Get(key);
            var test = false;

            if (value == null)
            {
                DataTable dataTable = GetPaymentMerchants();
                foreach (DataRow row in dataTable.Rows)
                {
                    // This comparison is case-sensitive against "NAB", unlike the lowercase
                    // comparison in GetPaymentProviderName.
                    if (row["GatewayProviderCode"].IToString() == GetPaymentProviderNameString(Provider.NAB))
                    {
                        test = true;
                    }
                }

                // A configured global provider such as Dialect turns the result false even when
                // NAB merchants exist.
                test &= GetPaymentProvider() == Provider.None;
                CacheManager.Insert(key, test, CacheScope.Application);
            }
            else
            {
                test = (bool)value;
            }

            return test;
        }

        /// <summary>
        /// Test mode means online NAB payments are active while the NAB live flag is off.
        /// </summary>
        public static bool IsPaymentOptionsSetInTestMode()
        {
            object value = CacheManager.Get(CacheManager.GenerateKey("PaymentManager", "IsPaymentOptionsSetInTestMode", new string[] { }));
            var flag = false;
            if (value == null)
            {
                flag = ConfigManager.GetPaymentNABLiveEnabledFlag() == false && IsOnlinePaymentsActive();
            }
            else
            {
                flag = (bool)value;
            }

            return flag;
        }

        /// <summary>
        /// Credit cards need both SSL on the server and the configuration flag.
        /// </summary>
        public static bool IsCreditCardEnabledFlag()
        {
            return PageManager.IsServerSslEnabledFlag() && ConfigManager.GetPaymentCreditCardEnabledFlag(); ;
        }

        /// <summary>
        /// Same two conditions as for credit cards, using the direct debit flag.
        /// </summary>
        public static bool IsPaymentTypeDirectDebitEnabledFlag()
        {
            return PageManager.IsServerSslEnabledFlag() && ConfigManager.GetPaymentDirectDebitEnabledFlag();
        }

        /// <summary>
        /// A blank or missing bank code counts as not set.
        /// </summary>
        public static bool IsBankCodeSetCorrectlyFlag()
        {
            return GetBankCode().IIsNullOrEmpty(true) == false;
        }

        /// <summary>
        /// True when the Origin query value contains "paymentplans.aspx" in any letter case. A
        /// missing or blank value gives false.
        /// </summary>
        public static bool IsRedirectedFromPaymentPlansPage()
        {
            string queryStr = PageManager.GetQueryStringValue("Origin");

            if (queryStr.IIsNullOrEmpty(true))
            {
                return false;
            }

            return queryStr.ToLower().Contains("paymentplans.aspx");
        }

        /// <summary>
        /// Sends the cached bank code and the receipt seq to the data layer and returns its result
        /// string unchanged.
        /// </summary>
        public static string ProcessTransactionLive(int receiptsOnlineSeq, int onlinePaymentOptionLevelTwoSeq)
        {
            string bankCode = GetBankCode();

            return SynComPortDataAccessManager.ProcessPaymentTransaction(bankCode, receiptsOnlineSeq);
        }

        /// <summary>
        /// The bank code is read once per application and then served from the cache.
        /// </summary>
        public static string GetBankCode()
        {
            var key = CacheManager.GenerateKey("PaymentManager", "GetBankCode", new string[] { });
            object value = CacheManager.Get(key);
            var code = string.Empty;

            if (value == null)
            {
                code = SynComPortDataAccessManager.GetPaymentBankCode();
                CacheManager.Insert(key, code, CacheScope.Application);
            }
            else
            {
                code = (string)value;
            }

            return code;
        }

        /// <summary>
        /// Only NAB has a name here. Every other provider, including None and Dialect, returns an
        /// empty string.
        /// </summary>
        public static string GetPaymentProviderNameString(Provider provider)
        {
            switch(provider)
            {
                case Provider.NAB:
                    return "NAB";
                //Providers can be handled here, returning back a String value
            }

            return string.Empty;
        }

        /// <summary>
        /// Maps an error type to a message and appends ": " plus the extra text when that text is
        /// not blank. For example, Validation with "Amount" gives "Please make sure all fields are
        /// correct: Amount".
        /// </summary>
        public static string GetPaymentErrorMessage(ErrorType type, string extraText = "")
        {
            var errorMsg = string.Empty;

            switch (type)
            {
                case ErrorType.Validation: errorMsg = "Please make sure all fields are correct"; break;
                case ErrorType.FingerprintCreation: errorMsg = "NAB fingerprint generation failure.  Please contact {0}".IFormat(ConfigManager.GetSchoolName()); break;
                case ErrorType.NABCredentialsMissing: errorMsg = "NAB credentials missing.  Please contact the administrator"; break;
                case ErrorType.CRNObtain: errorMsg = "Unable to obtain CRN.  Please contact the administrator"; break;
                case ErrorType.CRNAction: errorMsg = "Unable to determine CRN action type.  Please contact {0}".IFormat(ConfigManager.GetSchoolName()); break;
                case ErrorType.Timestamp: errorMsg = "Invalid timestamp for fingerprint.  Please contact {0}".IFormat(ConfigManager.GetSchoolName()); break;
                case ErrorType.SendTransaction: errorMsg = "Error encountered while trying to process payment details.  Please contact {0}".IFormat(ConfigManager.GetSchoolName()); break;
                case ErrorType.NoResultPageURL: errorMsg = "ResultPageURL property must be set"; break;
                case ErrorType.ProcessPaymentRequest: errorMsg = "Payment request failed"; break;
                case ErrorType.ProcessPaymentResponse: errorMsg = "Payment process failed"; break;
                case ErrorType.DuplicatePaymentType: errorMsg = "Could not add payment type because it already exists"; break;
                case ErrorType.NoAction: errorMsg = "No action provided"; break;
                case ErrorType.InvalidDebtor: errorMsg = "Invalid debtor"; break;
                case ErrorType.CrnMismatch: errorMsg = "CRN does not match."; break;
                case ErrorType.PaymentMethodAlreadyProcessed: errorMsg = "This payment method has already been added to system."; break;
                case ErrorType.PaymentMerchantNotSetup: errorMsg = "Payment merchant not correctly setup"; break;
                case ErrorType.DebtorTypeNotSetup: errorMsg = "Online Payment type Debtor has not been set up."; break;
                case ErrorType.EventTypeNotSetup: errorMsg = "Online Payment type Event has not been set up."; break;
                case ErrorType.OtherTypesPaymentNotSetup: errorMsg = "Online Payment type Event, General Ledger or Donation has not been set up."; break;
                case ErrorType.ProviderNotSupported: errorMsg = "Payment provider not set up correctly or supported."; break;
                case ErrorType.EncounteredErrorTryingToRecordPayment: errorMsg = "Encountered error when trying to record payment option."; break;
                case ErrorType.NoPaymentMethodsEnabled: errorMsg = "Payment methods credit card and direct debit are both disabled"; break;
                case ErrorType.NoPaymentMethodsAvailable: errorMsg = "No payment methods are available."; break;
                case ErrorType.NoCreditCardEnabled: errorMsg = "Credit card payment type is not enabled."; break;
                case ErrorType.BankCodeInvalid: errorMsg = "Bank Code has not been set correctly."; break;                
                case ErrorType.SystemProcessTransaction: errorMsg = "System process"; break;
                case ErrorType.UserNotDebtor: errorMsg = "You are not a debtor"; break;
                case ErrorType.NoOnlinePaymentOptionLevelThreeSeq: errorMsg = "No OnlinePaymentOptionLevelThreeSeq has beeen selected"; break;
                case ErrorType.PaymentLiveUpdateFailure: errorMsg = "Payment could not be updated in the finance system.  Please contact {0}".IFormat(ConfigManager.GetSchoolName()); break;
                case ErrorType.NABManagedStoredCardCardsNotSetupCorrectly: errorMsg = "Managed stored cards have not been set up correctly.  Please contact {0}".IFormat(ConfigManager.GetSchoolName()); break;
                case ErrorType.ModeNotSetupForManagedStoredCards: errorMsg = "Payment mode has not been set up for managed stored cards.  Please contact {0}".IFormat(ConfigManager.GetSchoolName()); break;
                // SpecificError returns the extra text alone, even when it is empty, and skips the
                // suffix step below.
                case ErrorType.SpecificError: return extraText;
            }

            if (!extraText.IIsNullOrEmpty(true))
            {
                errorMsg = errorMsg + ": " + extraText;
            }

            return errorMsg;
        }

        /// <summary>
        /// Builds the message from the error type and then shows and logs it through the string
        /// overload.
        /// </summary>
        public static void SetErrorNotify(ErrorType type, Label errorNotifyTxtLabel, Exception exception, string extraTxt = "")
        {
            SetErrorNotify(PaymentManager.GetPaymentErrorMessage(type, extraTxt), errorNotifyTxtLabel, exception);
        }
                
        /// <summary>
        /// Writes the text to the label and makes it visible. The log entry is written only when an
        /// exception is supplied, using that exception's stack trace.
        /// </summary>
        public static void SetErrorNotify(string txt, Label errorNotifyTxtLabel, Exception exception)
        {
            errorNotifyTxtLabel.Text = txt;
            errorNotifyTxtLabel.Visible = true;

            if (exception != null)
            {
                ExceptionManager.AddExceptionLog(PageManager.GetCurrentPageUrl(), txt, exception.StackTrace.IToString(), SynComPortSessionManager.Model.CurrentLoggedInUserID, HttpContext.Current.Request.UserAgent, false, false);
            }
        }

        /// <summary>
        /// Direct debit is checked against its raw configuration flag, while credit cards also need
        /// SSL. With SSL off and direct debit configured, the result is therefore false.
        /// </summary>
        public static bool IsAllPaymentTypesDisabled()
        {
            return !ConfigManager.GetPaymentDirectDebitEnabledFlag() && !IsCreditCardEnabledFlag();
        }

        /// <summary>
        /// True when the debtor has student or sub-ledger rows and either card storage is possible
        /// or direct debit is enabled. The answer is cached in the session under the logged-in
        /// user's ID.
        /// </summary>
        public static bool IsManagedStoredCardCardsSetupCorrectly()
        {           
            var result = false;

            var portalID = SynComPortSessionManager.Model.CurrentLoggedInUserID;
            var key = CacheManager.GenerateKey("PaymentManager", "IsManagedStoredCardCardsSetupCorrectly", new string[] { portalID.ToString() });
            object value = CacheManager.Get(key);
            if (value == null)
            {
                bool storedCardManagementActivated = DebtorManager.GetDebtorStudentOrSubLedgerDataTable().Rows.Count > 0;
                bool cardStoragePossible = IsCreditCardEnabledFlag() && IsPaymentMerchantsExist() && GetPaymentOptionsLevelTwo(PortalGlobal.TransactionType.Debtor).IGotRows();
                bool payByCardPossible = IsPaymentTypeDirectDebitEnabledFlag();
                result = storedCardManagementActivated && (cardStoragePossible || payByCardPossible);
                CacheManager.Insert(key, result, CacheScope.Session);
            }
            else
            {
                result = value.IToBool();
            }
            
            return result;
        }

        //Getting current portal Id
        public static int GetModifiedByPortalID()
        {
            // A persistent admin ID greater than 0 takes precedence over the logged-in user's ID.
            if (SynComPortSessionManager.Model.PersistantAdminID > 0)
                return SynComPortSessionManager.Model.PersistantAdminID;
            else
                return SynComPortSessionManager.Model.CurrentLoggedInUserID;
        }

        /// <summary>
        /// Reports whether any terms file is configured, checking the credit card file before the
        /// direct debit file. If either is configured, the Terms folder must exist, or an exception
        /// is thrown.
        /// </summary>
        public static bool HaveTermsFlag()
        {
            if (!GetCreditCardTermsFile().IIsNullOrEmpty(true) || !GetDirectDebitTermsFile().IIsNullOrEmpty(true))
            {            
                var dir = new DirectoryInfo(HttpContext.Current.Server.MapPath("~/site/Terms/"));
                if (!dir.Exists)
                    throw new Exception("Error, No folder called 'terms' exists within the site folder.");

                if (!GetCreditCardTermsFile().IIsNullOrEmpty(true))
                {
                    var file = new FileInfo(dir.FullName + GetCreditCardTermsFile());
                    if (!file.Exists)                    
                        ExceptionManager.HandleException(new Exception("Error, The file '{0}' for credit card terms doesn't exist.".IFormat(file.Name)));
                    // A configured credit card file returns true even after a missing file has
                    // been reported, so the direct debit file is never checked.
                    return true;
                }
                else if (!GetDirectDebitTermsFile().IIsNullOrEmpty(true))
                {
                    // For direct debit, the method returns true only if the file exists. When the
                    // file is missing it is reported and, if HandleException returns, the method
                    // returns false.
                    var file = new FileInfo(dir.FullName + GetDirectDebitTermsFile());
                    if (!file.Exists)
                        ExceptionManager.HandleException(new Exception("Error,  The file '{0}' for direct debit terms doesn't exist.".IFormat(file.Name)));
                    else
                        return true;
                }                                     
            }

            return false;
        }

        /// <summary>
        /// These three getters return the configured value, or an empty string when the key is
        /// absent.
        /// </summary>
        public static string GetCreditCardTermsFile()
        {
            return ConfigManager.GetConfigValue<string>("CommunityPortal|Pages|ManageStoredCards|CreditCardTermsFile", string.Empty);
        }

        public static string GetDirectDebitTermsFile()
        {
            return ConfigManager.GetConfigValue<string>("CommunityPortal|Pages|ManageStoredCards|DirectDebitTermsFile", string.Empty);
        }

        public static string GetPaymentReceiptReceiptingErrorMessage()
        {
            return ConfigManager.GetConfigValue<string>("CommunityPortal|Pages|PaymentReceipt|ReceiptingErrorMessage", string.Empty);
        }

        /// <summary>
        /// Checks a gateway response code against the lookup table of success codes for the
        /// option's provider, ignoring letter case. Only NAB has a provider name, so for any other
        /// provider a row can match only if its GatewayProviderCode is empty. A null response
        /// throws at the ToLower call.
        /// </summary>
        public static bool IsPaymentGatewayProviderResponseSuccessful(int onlinePaymentOptionLevelTwoSeq, string response)
        {
            var gatewayProviderName = GetPaymentProviderNameString(GetPaymentProviderName(onlinePaymentOptionLevelTwoSeq)).IToString().ToLower();
            DataTable successCodes = LookupTableManager.GetLookupRefOnlinePaymentGatewayProviderSuccessCodes();
            DataRowCollection rows = successCodes.Rows;
            
            response = response.ToLower();
            foreach (DataRow row in rows)
            {
                // The first row matching both the code and the provider returns true. With no
                // match the method returns false.
                if (row["Code"].IToString().ToLower() == response && row["GatewayProviderCode"].IToString().ToLower() == gatewayProviderName)
                {
                    return true;
                }
            }
            
            return false;
        }
        #endregion

    }
}
