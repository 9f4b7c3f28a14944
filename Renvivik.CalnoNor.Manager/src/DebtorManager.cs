/*
 * Works out which debtor id applies to a portal user and serves that debtor's finance data: ledger
 * tables, statement checks, instalment frequency, contact details and online payment methods. Most
 * methods forward to SynComPortDataAccessManager, adding the logged-in user id from LoginManager
 * or SynComPortSessionManager where the data layer needs it. Several lookups are cached for the
 * session, either through CacheManager with keys built from the user and debtor ids or directly in
 * the ASP.NET session, so repeated calls in one session reuse the first result. Methods that touch
 * HttpContext, the session or the session model need a live web request.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Renvivik.Common;
using Renvivik.Common.Database;
using static Renvivik.Common.Database.DatabaseEnums;
using Renvivik.Common.SynComPort;
using static Renvivik.Common.SynComPort.Finance;
using Renvivik.Database;
using Renvivik.Extensions;
using Renvivik.Model;
using Renvivik.Model.Finance;
using System.Data.SqlClient;
using System.Web;
using System.Web.SessionState;

namespace Renvivik.CalnoNor.Manager
{
    public static class DebtorManager
    {
        public const string __s_DebtorID = "8170B278-6561-460E-8CAE-9E2DCD000401";
        public const string __s_DebtorStudentID = "49F1EC98-455B-4FCB-A4C3-8393996BA563";
        public const string __s_InstallmentFrequency = "569B6C34-3A1E-4586-8902-B522E86725A9";

        /// <summary>
        /// Fixed parts of the session cache keys built by GetValidDebtorIds and
        /// ValidateStatementId.
        /// </summary>
        public const string __ValidateDebtorIdsCacheKey = "DebtorManagerValidateDebtorId";
        public const string __ValidateStatementIdsCacheKey = "DebtorManagerValidateStatementIds";

        /// <summary>
        /// Uses the logged-in user with the default flags, so the spouse fallback runs and a
        /// missing debtor id falls back to the user id instead of throwing.
        /// </summary>
        public static int GetDebtorID()
        {
            return GetDebtorID(LoginManager.GetUserID());
        }

        /// <summary>
        /// Only -1 from the lookups counts as "no debtor"; any other value, 0 included, is returned
        /// as found. Example: user 500 has no debtor row (-1), spouse 501 has debtor 900 and no
        /// primary-only flag, so the result is 900; if 501 had the flag, the result would fall back
        /// to 500.
        /// </summary>
        public static int GetDebtorID(int aUserID, bool aSpouseLookupFlag = false, bool NoIdIsFatal = false)
        {
            int vDebtorID = SynComPortDataAccessManager.GetDebtorID(aUserID);

            // In a spouse lookup, a primary-only flag on this user discards the id just read, so
            // that user is not used as a debtor.
            if (aSpouseLookupFlag && DebtorPrimOnlyFlag(aUserID))
            {
                vDebtorID = -1;
            }

            // The spouse pass runs only once. It reads the spouse's own debtor row directly, so it
            // cannot recurse.
            if (vDebtorID == -1 && !aSpouseLookupFlag)
            {
                // A spouse whose primary-only flag is set is skipped outright, leaving -1.
                int vSideNestedCommunityID = CommunityManager.GetSpouseID(aUserID);
                vDebtorID = DebtorPrimOnlyFlag(vSideNestedCommunityID) ? -1 : SynComPortDataAccessManager.GetDebtorID(vSideNestedCommunityID);
            }

            // With nothing found, the caller either gets an exception (NoIdIsFatal) or the user's
            // own id as the debtor id.
            if (vDebtorID == -1)
            {
                if (NoIdIsFatal)
                    throw new Exception(String.Format("Could not find a suitable debtor ID value for Community ID {0}", aUserID));

                return aUserID;
            }

            return vDebtorID;
        }


        #region ValidDebtorId  
        
        public static Dictionary<int, int> GetValidDebtorIds()
        {
            string vCacheKey = CacheManager.GenerateKey("debtorManager", "ValidateDebtorId", __ValidateDebtorIdsCacheKey, LoginManager.GetUserID().ToString());

            Dictionary<string, object> vParams = new Dictionary<string, object>();
            int vValue = LoginManager.GetUserID();
            vParams.Add("@DebtorId", vValue);

            Dictionary<int, int> vValidDebidIDs = CacheManager.Get<Dictionary<int, int>>(vCacheKey);
            if (vValidDebidIDs == null)
            {
                vValidDebidIDs = SynComPortDataAccessManager.RunDatabaseFunction<int, int>(vParams, dbFunctions.fnrPORTAL_DebtorStudentValidDebtorIds, dbSchemas.Finance);
                CacheManager.Insert(vCacheKey, vValidDebidIDs, CacheScope.Session);
            }

            return vValidDebidIDs;
        }

        /// <summary>
        /// Checks the id against the dictionary's values, not its keys. On success returnValue
        /// echoes the input; on failure it is set to -1 and false is returned.
        /// </summary>
        public static bool ValidateDebtorId(int idToValidate, out int returnValue)
        {
            returnValue = idToValidate;

            if (GetValidDebtorIds().ContainsValue(idToValidate))
            {
                return true;
            }

            returnValue = -1;
            return false;
        }

        #endregion

        #region IsValidStatementId 

        /// <summary>
        /// The cache key holds the user id and validatedDebtorId, so each debtor id checked in the
        /// session has its own statement list.
        /// </summary>
        public static bool ValidateStatementId(int valueToValidate, int validatedDebtorId)
        {
            // Lookup and caching follow GetValidDebtorIds, but the database function gets the
            // validated debtor id, and the statement key must appear among the dictionary's
            // values.
            string vCacheKey = CacheManager.GenerateKey("debtorManager", "ValidateDebtorId", __ValidateStatementIdsCacheKey, LoginManager.GetUserID().ToString(), validatedDebtorId.ToString());
            Dictionary<string, object> vParams = new Dictionary<string, object>();
            vParams.Add("@DebtorId", validatedDebtorId);

            Dictionary<int, int> vStatementIDs = CacheManager.Get<Dictionary<int, int>>(vCacheKey);
            if (vStatementIDs == null)
            {
                vStatementIDs = SynComPortDataAccessManager.RunDatabaseFunction<int, int>(vParams, dbFunctions.fnrPORTAL_DebtorStudentValidStatementKeys, dbSchemas.Finance);
                CacheManager.Insert(vCacheKey, vStatementIDs, CacheScope.Session);
            }

            if (vStatementIDs.ContainsValue(valueToValidate))
            {
                return true;
            }

            return false;
        }

        #endregion

        /// <summary>
        /// Reads the primary-only flag that GetDebtorID uses to leave a user or spouse out of
        /// debtor resolution.
        /// </summary>
        public static bool DebtorPrimOnlyFlag(int aUserID)
        {
            return SynComPortDataAccessManager.DebtorPrimOnlyFlag(aUserID);
        }

        /// <summary>
        /// Returns the student or sub-ledger table for the logged-in user's debtor, cached in
        /// session scope under a key holding the resolved debtor id.
        /// </summary>
        public static DataTable GetDebtorStudentOrSubLedgerDataTable()
        {
            // OverDue shows the current user PrimaryCommunity
            int vCommunityID = LoginManager.GetUserID();

            // Actual debtor/communityID
            int vDebtorCommunityID = GetDebtorID(vCommunityID);

            // Community id is fallback if the studentledger/sub ledger is turned off
            if (vDebtorCommunityID.IIsIn(new int[] { 0, -1 }))
            {
                // GetDebtorID already maps -1 to the user id, but a 0 from the data layer passes
                // through it; both are replaced by the user's own id here.
                vDebtorCommunityID = vCommunityID;
            }

            DataTable vTable = null;
            string vKey = CacheManager.GenerateKey("DebtorManager", "GetDebtorStudentOrSubLedgerDataTable", vDebtorCommunityID.ToString());
            // Cache miss is detected by a null object; a hit is cast back to DataTable.
            object vObj = CacheManager.Get(vKey);
            if (vObj == null)
            {
                vTable = SynComPortDataAccessManager.GetDebtorStudentOrSubLedgerDataTable(vDebtorCommunityID);
                CacheManager.Insert(vKey, vTable, CacheScope.Session);
            }
            else
            {
                vTable = (DataTable)vObj;
            }

            return vTable;
        }



        /// <summary>
        /// Debtor student id 0 names the main debtor ledger. For any other id the community name is
        /// used, unless sub-ledgers are switched on and a sub-ledger description row exists, in
        /// which case the first row's Description wins.
        /// </summary>
        public static string GetStudentOrSubLedgerDebtorName(int aDebtorStudentID)
        {
            string vResult = "";

            if (aDebtorStudentID == 0)
            {
                vResult = "Main debtors";
            }
            else
            {
                vResult = CommunityManager.GetCommunityNameByID(aDebtorStudentID);

                // The sub-ledger flag is read through the data layer on each call; this class does
                // not cache it.
                bool vActiveFlag = GetFinanceConfigDebtorSubLedgerActiveFlag();

                if (vActiveFlag)
                {
                    // Description if SUB ledger
                    DataTable vTable = SynComPortDataAccessManager.GetluDebtorSubLedgerDescriptionDataTable(aDebtorStudentID);
                    if (vTable.Rows.Count > 0)
                    {
                        vResult = vTable.Rows[0]["Description"].ToString();
                    }
                }
            }


            return vResult;

        }

        public static string GetDebtorStatementReportSuffix(int aDebtorStudentIDParam)
        {
            return SynComPortDataAccessManager.GetDebtorStatementReportSuffix(aDebtorStudentIDParam);
        }

        public static DataTable GetDebtorStatementControl(int statementNumber)
        {
            return SynComPortDataAccessManager.GetDebtorStatementControl(statementNumber);
        }

        public static DataTable GetLastDebtorStatement(DebtorModel m)
        {
            return SynComPortDataAccessManager.GetLastDebtorStatement(m);
        }

        public static DataTable GetLastVisibleDebtorStatement(DebtorModel m)
        {
            return SynComPortDataAccessManager.GetLastVisibleDebtorStatement(m);
        }


        /// <summary>
        /// Return list of String SPIN's for each recipient of the statements for the provided Debtor (parent) and Debtor (chidl)
        /// </summary>
        /// <param name="debtorID"></param>
        /// <returns></returns>
        public static DataTable GetDebtorStatementRecipients(int debtorID, int debtorStudentID)
        {
            // The logged-in user id is passed along with the debtor pair.
            return SynComPortDataAccessManager.GetDebtorStatementRecipients(debtorID, debtorStudentID, LoginManager.GetUserID());
        }

        /// <summary>
        /// DEBTOR INSTALMENTS FREQUENCY
        /// </summary>
        /// <returns></returns>
        public static DataTable GetLookupInstalmentFrequency()
        {
            // Reads the instalment frequency lookup table from the finance database with no extra
            // filter argument.
            return LookupTableManager.GetFromFinance("dbo.LookupDebtorInstalmentFrequency", null);
        }

        /// <summary>
        /// Arguments are forwarded unchanged, except that a null aWhatIfFlag becomes true.
        /// aPostingNumber is whatever the data layer writes to its out parameter.
        /// </summary>
        public static DataTable GetDebtorAutoTuition(int? aFileYear,
                                            int? aFileSemester,
                                            DateTime? aPostingDate,
                                            string aPostingDescription,
                                            DateTime? aProcessDate,
                                            DateTime? aTransactionDate,
                                            int? aPeriod,
                                            bool? aWhatIfFlag,
                                            bool? aChargeYear11Flag,
                                            bool? aChargeYear12Flag,
                                            bool? aIncludeNotChargedAsSibFlag,
                                            string aStudentCampus,
                                            int? aYearLevelFrom,
                                            int? aYearLevelTo,
                                            bool? aAllTuitionVariationTypesFlag,
                                            string aTuitionVariationType,
                                            bool? aTuitionVariationIncludeFlag,
                                            out int? aPostingNumber,
                                            bool? aClosePostingFlag,
                                            string aSpecialBillingType,
                                            bool? aClearSpecialBillingTypeFlag,
                                            bool? aProcessEntryDateFlag,
                                            int? aDebtorID,
                                            int? aDebtorStudentID)
        {
            return SynComPortDataAccessManager.GetDebtorAutoTuition(aFileYear,
                                                aFileSemester,
                                                aPostingDate,
                                                aPostingDescription,
                                                aProcessDate,
                                                aTransactionDate,
                                                aPeriod,
                                                aWhatIfFlag ?? true,
                                                aChargeYear11Flag,
                                                aChargeYear12Flag,
                                                aIncludeNotChargedAsSibFlag,
                                                aStudentCampus,
                                                aYearLevelFrom,
                                                aYearLevelTo,
                                                aAllTuitionVariationTypesFlag,
                                                aTuitionVariationType,
                                                aTuitionVariationIncludeFlag,
                                                out aPostingNumber,
                                                aClosePostingFlag,
                                                aSpecialBillingType,
                                                aClearSpecialBillingTypeFlag,
                                                aProcessEntryDateFlag,
                                                aDebtorID,
                                                aDebtorStudentID);


        }
        /// <summary>
        /// The finance configuration value is converted with IToString and used as the fallback
        /// when a debtor has no override.
        /// </summary>
        public static string GetDefaultDebtorInstalmentsFrequency()
        {

            return FinanceManager.GetFinanceConfig("DebtorInstalmentsFrequency").IToString();
        }
        /// <summary>
        /// Writes the new frequency through the data layer; any message it returns comes back in
        /// aMessage.
        /// </summary>
        public static void UpdateDebtorInstalmentFreq(int aDebtorID, int aDebtorStudentID, string aDebtorInstalmentFreq, out string aMessage)
        {
            SynComPortDataAccessManager.UpdateDebtorInstalmentFreq(aDebtorID, aDebtorStudentID, aDebtorInstalmentFreq, out aMessage);
        }

        /// <summary>
        /// Returns the debtor's own instalment frequency, or the configured default when the debtor
        /// has none. The result is kept in the ASP.NET session, so later calls in the session skip
        /// the database.
        /// </summary>
        public static string GetDebtorOverrideInstallmentFrequency(int aDebtorId, int aDebtorStudentID)
        {
            // Session key: the GUID prefix followed directly by the debtor id and the debtor
            // student id, e.g. debtor 12 and student 0 give the prefix plus "120".
            string vKey = __s_InstallmentFrequency + aDebtorId.IToString() + aDebtorStudentID.IToString();

            HttpSessionState session = HttpContext.Current.Session;
            string loResult = session[vKey].IToString();
            // An empty session entry counts as a miss, so an empty result from both sources is
            // looked up again on the next call.
            if (loResult.IIsNullOrEmpty())
            {
                loResult = SynComPortDataAccessManager.GetDebtorOverrideInstallmentFrequency(aDebtorId, aDebtorStudentID);
                if (loResult.IIsNullOrEmpty())
                {
                    loResult = GetDefaultDebtorInstalmentsFrequency();
                }
                // Once stored, the value is reused for the rest of the session; no method in this
                // class removes the key.
                session[vKey] = loResult;
            }
            return loResult;
        }

        /// <summary>
        /// Gets debtor community details for the model.  It will also internally cache the results for the provided user and debtor
        /// for this current session.
        /// </summary>
        /// <param name="debtorID"></param>
        /// <param name="debtorStudentID"></param>
        /// <returns></returns>
        public static DataTable GetCommunityDetails(int debtorID, int debtorStudentID)
        {
            // The query is wrapped in a delegate and handed to CacheManager.CacheMethodResult in
            // session scope, keyed by class, method and both ids. GetEmailAddress,
            // GetPaymentAutoDeductMethod and GetEmailPreferredCode all read this one cached table.
            var Func = new Func<DataTable>(delegate() { return SynComPortDataAccessManager.GetDebtorCommunityDetails(debtorID, debtorStudentID); });
            return CacheManager.CacheMethodResult<DataTable>(
                Func, CacheScope.Session, false, true, "DebtorManager", "GetCommunityDetails", debtorID.ToString(), debtorStudentID.ToString());
        }

        /// <summary>
        /// Reads EmailAddress from the first row, or returns an empty string when the table has no
        /// rows.
        /// </summary>
        public static string GetEmailAddress(int debtorID, int debtorStudentID)
        {
            DataTable vTable = GetCommunityDetails(debtorID, debtorStudentID);
            if (!vTable.IGotRows())
                return String.Empty;

            return vTable.Rows[0]["EmailAddress"].IToString();
        }

        /// <summary>
        /// Reads PaymentAutoDeductMethod from the first row, or returns an empty string when the
        /// table has no rows.
        /// </summary>
        public static string GetPaymentAutoDeductMethod(int debtorID, int debtorStudentID)
        {
            DataTable vTable = GetCommunityDetails(debtorID, debtorStudentID);
            if (!vTable.IGotRows())
                return String.Empty;

            return vTable.Rows[0]["PaymentAutoDeductMethod"].IToString();
        }

        /// <summary>
        /// With no rows, the code is D, the default of a debtor's EmailAddressCode. A stored code that
        /// does not match a DebtorEmailCode member in upper case throws.
        /// </summary>
        public static DebtorEmailCode GetEmailPreferredCode(int debtorID)
        {
            // The debtor's own record (no debtor student).
            return GetEmailPreferredCode(debtorID, 0);
        }

        public static DebtorEmailCode GetEmailPreferredCode(int debtorID, int debtorStudentID)
        {
            DataTable vTable = GetCommunityDetails(debtorID, debtorStudentID);
            string vResult = vTable.IGotRows() ? vTable.Rows[0]["EmailAddressCode"].IToString() : DebtorEmailCode.D.ToString();
            // Upper-casing lets a stored lower-case code such as "d" parse to the D member.
            return (DebtorEmailCode)Enum.Parse(typeof(DebtorEmailCode), vResult.ToUpper());

        }

        #region MYSTUDIES Payment Functions

        public static string GetNewCRN(int debtorID, int debtorStudentID)
        {
            // In a QUATAVIO setup with live NAB payments off, a timestamp stands in for the CRN and the
            // database is not touched.
            if (ConfigManager.GetIsQUATAVIO() && !ConfigManager.GetPaymentNABLiveEnabledFlag())
            {
                return DateTime.Now.IToTimestamp();
            }

            // Otherwise the data layer issues the CRN for the debtor and debtor student pair.
            return SynComPortDataAccessManager.GetDebtorNewCRN(debtorID, debtorStudentID);
        }
        #endregion

        #region Direct Payment Methods

        /// <summary>
        /// Overwrites three fields on the caller's model before the insert: the modifier becomes
        /// the logged-in user, auto payment is allowed, and the split percent is set to 100. Caller
        /// values in those fields are lost. The returned int comes straight from the data layer.
        /// </summary>
        public static int InsertPaymentMethodOnline(DebtorPaymentMethodsOnlineModel model)
        {
            int vMaxVal = 100;
            model.ModifiedByPortalID = LoginManager.GetUserID();

            // always allow auto payment even though the feature is disabled
            model.AllowAutoPaymentFlag = true;

            // Always use maximum value to avoid errors.
            model.AutoPaymentSplitPercent = (decimal)vMaxVal;

            return SynComPortDataAccessManager.InsertDebtorPaymentMethodOnline(model);

        }

        /// <summary>
        /// The fixed arguments leave the payment type null, so every type is returned. onlineOnly has no
        /// counterpart in finance.spsDebtorPaymentMethodsOnline (every row it returns is an online method).
        /// </summary>
        public static DataTable GetPaymentMethodOnline(int debtorID, int? debtorStudentID, int? paymentMethodSeq = null, bool showHiddenFlag = false, int? onlinePaymentMerchantsSeq = null, int debtorPaymentMethodsOnlineSeq = 0, bool onlineOnly = false)
        {
            // Forwards paymentMethodSeq, showHiddenFlag, the merchant sequence and the
            // online-method sequence, and adds the logged-in user id; the other positions hold
            // fixed values.
            return SynComPortDataAccessManager.GetDebtorPaymentMethodOnline(debtorID,
                                                                            debtorStudentID,
                                                                            paymentMethodSeq,
                                                                            null,
                                                                            true,
                                                                            showHiddenFlag,
                                                                            LoginManager.GetUserID(),
                                                                            onlinePaymentMerchantsSeq,
                                                                            false,
                                                                            debtorPaymentMethodsOnlineSeq,
                                                                            false);

        }

        /// <summary>
        /// Same data call as GetPaymentMethodOnline, with payment type "EFT", hidden methods
        /// excluded and the online-method sequence fixed at 0.
        /// </summary>
        public static DataTable GetPaymentMethodDirectDebitOnline(int debtorID, int? debtorStudentID, int? onlinePaymentMerchantsSeq)
        {
            return SynComPortDataAccessManager.GetDebtorPaymentMethodOnline(debtorID,
                                                                            debtorStudentID,
                                                                            null,
                                                                            "EFT",
                                                                            true,
                                                                            false,
                                                                            LoginManager.GetUserID(),
                                                                            onlinePaymentMerchantsSeq,
                                                                            false,
                                                                            0,
                                                                            false);

        }

        /// <summary>
        /// Reads "CARDBANK" methods and keeps only rows whose DebtorID equals the logged-in user
        /// from the session model, not the debtorID argument. Example: rows for debtors 10 and 20
        /// with user 10 logged in leave only debtor 10's rows.
        /// </summary>
        public static DataTable GetPaymentMethodCreditCardsOnline(int debtorID, int? debtorStudentID, int? onlinePaymentMerchantsSeq)
        {
            DataTable vResult = SynComPortDataAccessManager.GetDebtorPaymentMethodOnline(debtorID,
                                                                            debtorStudentID,
                                                                            null,
                                                                            "CARDBANK",
                                                                            true,
                                                                            false,
                                                                            LoginManager.GetUserID(),
                                                                            onlinePaymentMerchantsSeq,
                                                                            false,
                                                                            0,
                                                                            false);

            var vCollection = from row in vResult.AsEnumerable()
                              where row["DebtorID"].IToInt() == SynComPortSessionManager.Model.CurrentLoggedInUserID
                              select row;

            // CopyToDataTable throws on an empty sequence, so no match returns a fresh DataTable,
            // which has no columns.
            if (vCollection.Count() == 0)
                return new DataTable();

            return vCollection.CopyToDataTable();

        }

        public static DataTable GetPaymentMethodCreditCardsOnlineDistinct(int debtorID, int? debtorStudentID, int? onlinePaymentMerchantsSeq)
        {
            // Same as the card lookup, except that the ninth and eleventh arguments are true, and
            // no filtering by logged-in user is done here.
            return SynComPortDataAccessManager.GetDebtorPaymentMethodOnline(debtorID,
                                                                            debtorStudentID,
                                                                            null,
                                                                            "CARDBANK",
                                                                            true,
                                                                            false,
                                                                            LoginManager.GetUserID(),
                                                                            onlinePaymentMerchantsSeq,
                                                                            true,
                                                                            0,
                                                                            true);

        }

        /// <summary>
        /// The owner is always the logged-in user. Created-by and modified-by go to the persistent
        /// admin when one is set (above 0), otherwise to the owner. Example: admin 77 acting for
        /// user 500 gives owner 500 and created/modified 77; with no admin, all three are 500.
        /// </summary>
        public static string UpdatePaymentMethodOnline(DebtorPaymentMethodsOnlineModel model)
        {
            int vCommunityIDOwner = LoginManager.GetUserID();
            int vCommunityPortalEditor = SynComPortSessionManager.Model.PersistantAdminID > 0 ? SynComPortSessionManager.Model.PersistantAdminID : vCommunityIDOwner;
            // The editor can only be 0 or less when there is no admin, and then it equals the
            // owner, so both branches store the same ids.
            bool isUseAdminID = vCommunityPortalEditor > 0;

            model.OwnerID = vCommunityIDOwner;
            if (isUseAdminID)
            {
                model.ModifiedByPortalID = vCommunityPortalEditor;
                model.CreatedByID = vCommunityPortalEditor;
            }
            else
            {
                model.ModifiedByPortalID = vCommunityIDOwner;
                model.CreatedByID = vCommunityIDOwner;
            }

            return SynComPortDataAccessManager.UpdateDebtorPaymentMethodOnline(model);
        }

        /// <summary>
        /// Builds a "CARDBANK" model and sends it straight to the data layer. The modifier comes
        /// from PaymentManager, and owner and created-by are not set, unlike
        /// UpdatePaymentMethodOnline.
        /// </summary>
        public static string UpdatePaymentMethodCreditCardOnline(int debtorID, int debtorStudentID, int paymentMethodSeq, string crn, string cardRef, int expiryMonth, int expiryYear, string cardName, string cardType, string issuingBank)
        {
            return SynComPortDataAccessManager.UpdateDebtorPaymentMethodOnline(new DebtorPaymentMethodsOnlineModel()
            {
                DebtorID = debtorID,
                DebtorStudentID = debtorStudentID,
                PaymentType = "CARDBANK",
                PaymentMethodSeq = paymentMethodSeq,
                CRN = crn,
                CreditCardType = cardType,
                CreditCardReference = cardRef,
                CreditCardExpiryMonth = expiryMonth,
                CreditCardExpiryYear = expiryYear,
                Drawer = cardName,
                CreditCardIssuingBank = issuingBank,
                ModifiedByPortalID = PaymentManager.GetModifiedByPortalID()
            });
        }

        /// <summary>
        /// Builds an "EFT" model. The arguments come in BSB-then-account order but fill
        /// EFTAccountBSB and EFTAccountNumber by name. The modifier comes from PaymentManager.
        /// </summary>
        public static string UpdatePaymentMethodDirectDebitOnline(int debtorID, int debtorStudentID, int paymentMethodSeq, string crn, string drawer, string bsbNumber, string accountNumber, string bankName, string branchName)
        {
            return SynComPortDataAccessManager.UpdateDebtorPaymentMethodOnline(new DebtorPaymentMethodsOnlineModel()
            {
                DebtorID = debtorID,
                DebtorStudentID = debtorStudentID,
                PaymentType = "EFT",
                PaymentMethodSeq = paymentMethodSeq,
                CRN = crn,
                Drawer = drawer,
                EFTAccountNumber = accountNumber,
                EFTAccountBSB = bsbNumber,
                EFTBankName = bankName,
                EFTBranchName = branchName,
                ModifiedByPortalID = PaymentManager.GetModifiedByPortalID()
            });
        }

        /// <summary>
        ///  Mark a payment method as inactive, the user is trying to delete it. This does not actually delete it.
        /// </summary>
        /// <param name="debtorPaymentMethodsOnlineSeq"></param>
        /// <param name="debtorID"></param>
        /// <param name="debtorStudentID"></param>
        /// <param name="paymentMethodSeq"></param>
        public static void DeletePaymentMethod(int debtorPaymentMethodsOnlineSeq, int debtorID, int debtorStudentID, int paymentMethodSeq)
        {
            // The deactivation is recorded against the PaymentManager modifier id.
            int vModifiedByPortalID = PaymentManager.GetModifiedByPortalID();

            SynComPortDataAccessManager.DeleteDebtorPaymentMethodOnline(debtorPaymentMethodsOnlineSeq, debtorID, debtorStudentID, paymentMethodSeq, vModifiedByPortalID);

        }

        /// <summary>
        /// Sends the active sequence for one method, identified by the debtor pair and payment
        /// method sequence; crn is not placed in the model.
        /// </summary>
        public static void SetPaymentMethodActive(int debtorID, int debtorStudentID, int paymentMethodSeq, string crn, int debtorActiveSeq)
        {

            SynComPortDataAccessManager.UpdateDebtorPaymentMethodOnlineActiveSeq(new DebtorPaymentMethodsOnlineModel
            {
                DebtorID = debtorID,
                DebtorStudentID = debtorStudentID,
                PaymentMethodSeq = paymentMethodSeq,
                DebtorActiveSeq = debtorActiveSeq,
                ModifiedByPortalID = PaymentManager.GetModifiedByPortalID()
            });

        }

        public static void UpdateAllPaymentMethodInactive(int debtorID, int debtorStudentID)
        {
            // The model carries -1 in PaymentMethodSeq and DebtorActiveSeq; the debtor pair and
            // the modifier are the only values supplied.
            SynComPortDataAccessManager.UpdateDebtorAllPaymentMethodInactive(new DebtorPaymentMethodsOnlineModel
            {
                DebtorID = debtorID,
                DebtorStudentID = debtorStudentID,
                PaymentMethodSeq = -1,
                DebtorActiveSeq = -1,
                ModifiedByPortalID = PaymentManager.GetModifiedByPortalID()
            });
        }


        #endregion

        public static DataTable GetDebtorBalance(int debtorID, int debtorStudentID)
        {
            return SynComPortDataAccessManager.GetDebtorBalance(debtorID, debtorStudentID);
        }

        /// <summary>
        /// Returns BPAYReference from the first row, or an empty string when no row comes back.
        /// </summary>
        public static string GetBPayReference(int debtorID, int debtorStudentID)
        {
            DataTable vTable = SynComPortDataAccessManager.GetDebtorBpayReference(debtorID, debtorStudentID);
            if (vTable.Rows.Count > 0)
            {
                return vTable.Rows[0]["BPAYReference"].IToString();
            }

            return String.Empty;
        }

        public static DataTable GetDebtorVoluntaryContributions(int debtorID, int debtorStudentID)
        {
            return SynComPortDataAccessManager.GetDebtorVoluntaryContributions(debtorID, debtorStudentID);
        }

        public static bool GetFinanceConfigDebtorSubLedgerActiveFlag()
        {
            // Read through the data layer on every call, with no caching in this class.
            return SynComPortDataAccessManager.GetFinanceConfigDebtorSubLedgerActiveFlag();
        }
    }
}
