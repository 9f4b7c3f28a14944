/*
 * Reads and writes debtor finance data for the community portal through stored procedures:
 * statements, receipts, transactions, automatic tuition charging, customer reference numbers,
 * online payment methods, payment plans and voluntary contributions. Most methods build a
 * parameter collection for one finance procedure, add named values, and run it with
 * GetSqlDataTable or GetSqlDataSet for reads or ExecuteSql for writes. Output parameters are added
 * with a null value and read through OutputParamValue only after the call has run. Each method
 * builds its own collection, so calls do not depend on one another. The exception is
 * UpdatePortalPaymentPlansSelections, which saves a selection first and then feeds the sequence it
 * gets back into one insert per chosen contribution plan.
 */
using Renvivik.Model;
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using Renvivik.Extensions;
using Renvivik.Database.Connect;
namespace Renvivik.Database
{
    public static partial class SynComPortDataAccessManager
    {
        #region Household Statement

        public static DataTable GetDebtorStatementHistory(int debtorID, int debtorStudentID, int showForMonth,
            int showForYear, bool lastNumberStatmentIssueFlag, int lastNumberStatmentIssueValue,
            int recipientCommunityID)
        {
            // The collection holds both the procedure name and the parameters, so the single
            // object passed to GetSqlDataTable is all the connection layer needs to run the call.
            var paramCollection = GetRenvivikSqlParametersFinance("finance.spDebtorStatementSet");

            paramCollection.AddParamItem("@DebtorID", debtorID);
            paramCollection.AddParamItem("@DebtorStudentID", debtorStudentID);
            paramCollection.AddParamItem("@ShowForMonth", showForMonth);
            paramCollection.AddParamItem("@ShowForYear", showForYear);

            // The caller's flag and count are passed straight through under the procedure's
            // statement-month parameter names; nothing here checks or clamps the count.
            paramCollection.AddParamItem("@DisplayLastStatementIssueMonthFlag", lastNumberStatmentIssueFlag);
            paramCollection.AddParamItem("@DisplayLastStatementIssueMonthValue", lastNumberStatmentIssueValue);
            // Ordering and the portal flag are fixed here rather than taken from the caller, so
            // every portal request for statement history asks for the same ordering.
            paramCollection.AddParamItem("@OrderFlag", "DESC");

            paramCollection.AddParamItem("@CommPortalFlag", true);
            paramCollection.AddParamItem("@RecipientCommunityID", recipientCommunityID);

            return RenvivikSqlServerConnect.GetSqlDataTable(paramCollection);
        }

        #endregion

        #region Receipt History

        /// <summary>
        /// Follows the same month, year and last-N pattern as GetDebtorStatementHistory, but also
        /// sends the signed-in user's ID and a fixed web flag instead of a community ID.
        /// </summary>
        public static DataTable ReturnReceiptHistory(int debtorID, int debtorStudentID, int userID, int showForMonth, int showForYear,
            bool lastNumberReceiptIssueFlag, int lastNumberReceiptIssueValue)
        {
            var paramCollection = GetRenvivikSqlParametersFinance("finance.spDebtorReceiptsSet");

            paramCollection.AddParamItem("@DebtorID", debtorID);
            paramCollection.AddParamItem("@DebtorStudentID", debtorStudentID);
            // The userID argument is sent under the name @LoggedInID.
            paramCollection.AddParamItem("@LoggedInID", userID);
            paramCollection.AddParamItem("@ShowForMonth", showForMonth);
            paramCollection.AddParamItem("@ShowForYear", showForYear);

            // The receipt flag and count go to parameters named for statement months, because that
            // is what this receipts procedure is called with.
            paramCollection.AddParamItem("@DisplayLastStatementIssueMonthFlag", lastNumberReceiptIssueFlag);
            paramCollection.AddParamItem("@DisplayLastStatementIssueMonthValue", lastNumberReceiptIssueValue);
            // The web flag is a fixed integer 1, not a bool, and is sent on every call.
            paramCollection.AddParamItem("@WebFlag", 1);

            return RenvivikSqlServerConnect.GetSqlDataTable(paramCollection);


        }

        #endregion

        #region Transaction History

            /// <summary>
            /// Takes the same filter shape as the receipt history call but reads transactions, with
            /// a fixed result ordering and the portal flag set.
            /// </summary>
            public static DataTable ReturnTransactionHistory(int debtorID, int debtorStudentID, int showForMonth, int showForYear, 
            bool lastNumberReceiptIssueFlag, int lastNumberReceiptIssueValue)
        {
            var paramCollection = GetRenvivikSqlParametersFinance("finance.spDebtorTransactionsSet");

            paramCollection.AddParamItem("@DebtorID", debtorID);
            paramCollection.AddParamItem("@DebtorStudentID", debtorStudentID);
            paramCollection.AddParamItem("@ShowForMonth", showForMonth);
            paramCollection.AddParamItem("@ShowForYear", showForYear);

            paramCollection.AddParamItem("@DisplayLastStatementIssueMonthFlag", lastNumberReceiptIssueFlag);
            paramCollection.AddParamItem("@DisplayLastStatementIssueMonthValue", lastNumberReceiptIssueValue);
            // A fixed -1 is sent as the ordering argument; the caller cannot change the order of
            // the rows.
            paramCollection.AddParamItem("@orderResults", -1);

            // This procedure takes the portal flag under the name @ComPortalFlag, spelled
            // differently from the @CommPortalFlag used by the statement procedure.
            paramCollection.AddParamItem("@ComPortalFlag", 1);

            return RenvivikSqlServerConnect.GetSqlDataTable(paramCollection);
        }


        /// <summary>
        /// Calls the same transactions procedure as ReturnTransactionHistory, but filters by a
        /// single statement ID and sends no month, year or last-N values, leaving those to the
        /// procedure's own defaults.
        /// </summary>
        public static DataTable returnTransactionHistoryForSingleStatement(int debtorID,
            int debtorStudentID, int statementID)
        {
            var paramCollection = GetRenvivikSqlParametersFinance("finance.spDebtorTransactionsSet");

            paramCollection.AddParamItem("@DebtorID", debtorID);
            paramCollection.AddParamItem("@DebtorStudentID", debtorStudentID);

            paramCollection.AddParamItem("@StatementID", statementID);
            paramCollection.AddParamItem("@orderResults", -1);

            paramCollection.AddParamItem("@ComPortalFlag", 1);


            return RenvivikSqlServerConnect.GetSqlDataTable(paramCollection);
        }
        #endregion

        #region Debtor Auto Tuition SP

        /// <summary>
        /// Passes every charging option through as a nullable value, so a caller can leave any
        /// option unset. Returns the rows the procedure yields, and reports the posting number
        /// through the out parameter.
        /// </summary>
        public static DataTable GetDebtorAutoTuition(int? aFileYear, int? aFileSemester,
                                                     DateTime? aPostingDate, string aPostingDescription, DateTime? aProcessDate,
                                                     DateTime? aTransactionDate, int? aPeriod, bool? aWhatIfFlag, bool? aChargeYear11Flag,
                                                     bool? aChargeYear12Flag, bool? aIncludeNotChargedAsSibFlag, string aStudentCampus,
                                                     int? aYearLevelFrom, int? aYearLevelTo, bool? aAllTuitionVariationTypesFlag,
                                                     string aTuitionVariationType, bool? aTuitionVariationIncludeFlag, out int? aPostingNumber,
            bool? aClosePostingFlag, string aSpecialBillingType, bool? aClearSpecialBillingTypeFlag, bool? aProcessEntryDateFlag, int? aDebtorID,
            int? aDebtorStudentID)
        {
            RenvivikSqlParameters paramCollection = GetRenvivikSqlParametersFinance("finance.spiDebtorAutoTuition");

            paramCollection.AddParamItem("@FileYear", aFileYear);
            paramCollection.AddParamItem("@FileSemester", aFileSemester);
            paramCollection.AddParamItem("@PostingDate", aPostingDate);
            paramCollection.AddParamItem("@PostingDescription", aPostingDescription);
            paramCollection.AddParamItem("@ProcessDate", aProcessDate);
            paramCollection.AddParamItem("@TransactionDate", aTransactionDate);
            paramCollection.AddParamItem("@Period", aPeriod);
            paramCollection.AddParamItem("@WhatIfFlag", aWhatIfFlag);
            paramCollection.AddParamItem("@ChargeYear11Flag", aChargeYear11Flag);
            paramCollection.AddParamItem("@ChargeYear12Flag", aChargeYear12Flag);
            paramCollection.AddParamItem("@IncludeNotChargedAsSibFlag", aIncludeNotChargedAsSibFlag);
            paramCollection.AddParamItem("@StudentCampus", aStudentCampus);
            paramCollection.AddParamItem("@YearLevelFrom", aYearLevelFrom);
            paramCollection.AddParamItem("@YearLevelTo", aYearLevelTo);
            paramCollection.AddParamItem("@AllTuitionVariationTypesFlag", aAllTuitionVariationTypesFlag);
            paramCollection.AddParamItem("@TuitionVariationType", aTuitionVariationType);
            paramCollection.AddParamItem("@TuitionVariationIncludeFlag", aTuitionVariationIncludeFlag);
            paramCollection.AddParamItem("@ClosePostingFlag", aClosePostingFlag);
            paramCollection.AddParamItem("@SpecialBillingType", aSpecialBillingType);
            paramCollection.AddParamItem("@ClearSpecialBillingTypeFlag", aClearSpecialBillingTypeFlag);
            paramCollection.AddParamItem("@ProcessEntryDateFlag", aProcessEntryDateFlag);
            paramCollection.AddParamItem("@DebtorID", aDebtorID);
            paramCollection.AddParamItem("@DebtorStudentID", aDebtorStudentID);

            // Declared as output with a null starting value; the procedure fills it while the call
            // runs.
            paramCollection.AddParamItem("@PostingNumber", null, ParameterDirection.Output);

            // The table must be fetched before the output is read, since the posting number is
            // only filled once the procedure has run.
            DataTable tbl = RenvivikSqlServerConnect.GetSqlDataTable(paramCollection);
            // Converted with IToInt, passing -1, and assigned to the out parameter on every path
            // that returns a table.
            aPostingNumber = paramCollection.OutputParamValue("@PostingNumber").IToInt(-1);

            return tbl;
        }

        
        #endregion

        #region Get New CRN

        /// <summary>
        /// Returns the CRN column of the first row the procedure yields, or an empty string when it
        /// yields no rows.
        /// </summary>
        public static string GetDebtorNewCRN(int debtorID, int debtorStudentID)
        {
            var paramCollection = GetRenvivikSqlParametersFinance("finance.spgDebtorCRN");
            paramCollection.AddParamItem("@DebtorID", debtorID);
            paramCollection.AddParamItem("@DebtorStudentID", debtorStudentID);

            var tbl = RenvivikSqlServerConnect.GetSqlDataTable(paramCollection);

            var tStr = string.Empty;

            // Only the first row is read; any further rows are ignored.
            if (tbl.IGotRows())
                tStr = tbl.Rows[0]["CRN"].IToString();
            
            return tStr;

        }

        #endregion

        #region Debtor Payment Methods Online

        public static string UpdateDebtorPaymentMethodOnline(DebtorPaymentMethodsOnlineModel model)
        {
            var paramCollection = GetRenvivikSqlParametersFinance("finance.spuDebtorPaymentMethodsOnline");

            paramCollection.AddParamItem("@DebtorID", model.DebtorID);
            paramCollection.AddParamItem("@DebtorStudentID", model.DebtorStudentID);
            paramCollection.AddParamItem("@PaymentMethodSeq", model.PaymentMethodSeq);
            paramCollection.AddParamItem("@DebtorActiveSeq", model.DebtorActiveSeq);
            paramCollection.AddParamItem("@PaymentType", model.PaymentType);
            paramCollection.AddParamItem("@Drawer", model.Drawer);
            paramCollection.AddParamItem("@CreditCardType", model.CreditCardType);
            paramCollection.AddParamItem("@CreditCardReference", model.CreditCardReference);
            paramCollection.AddParamItem("@CreditCardExpiryMonth", model.CreditCardExpiryMonth);
            paramCollection.AddParamItem("@CreditCardExpiryYear", model.CreditCardExpiryYear);
            paramCollection.AddParamItem("@CreditCardIssuingBank", model.CreditCardIssuingBank);
            paramCollection.AddParamItem("@EFTAccountBSB", model.EFTAccountBSB);
            paramCollection.AddParamItem("@EFTAccountNumber", model.EFTAccountNumber);
            paramCollection.AddParamItem("@EFTBranchName", model.EFTBranchName);
            paramCollection.AddParamItem("@EFTBankName", model.EFTBankName);
            paramCollection.AddParamItem("@AllowAutoPaymentFlag", model.AllowAutoPaymentFlag);
            paramCollection.AddParamItem("@AutoPaymentSplitPercent", model.AutoPaymentSplitPercent);
            paramCollection.AddParamItem("@AutoPaymentSplitAmount", model.AutoPaymentSplitAmount);
            paramCollection.AddParamItem("@Comment", model.Comment);
            paramCollection.AddParamItem("@OnlinePaymentMerchantsSeq", model.OnlinePaymentMerchantsSeq);
            paramCollection.AddParamItem("@ModifiedByPortalID", model.ModifiedByPortalID);
            paramCollection.AddParamItem("@OwnerID", model.OwnerID);
            paramCollection.AddParamItem("@CreatedByID", model.CreatedByID);

            // Starts as null and is read only after ExecuteSql returns, so its value is the text
            // the procedure wrote.
            paramCollection.AddParamItem("@Output", null, ParameterDirection.Output);

            RenvivikSqlServerConnect.ExecuteSql(paramCollection);

            return paramCollection.OutputParamValue("@Output").IToString();
        }

        public static int InsertDebtorPaymentMethodOnline(DebtorPaymentMethodsOnlineModel model)
        {
            var paramCollection = GetRenvivikSqlParametersFinance("finance.spiDebtorPaymentMethodsOnline");

            paramCollection.AddParamItem("@DebtorID", model.DebtorID);
            paramCollection.AddParamItem("@DebtorStudentID", model.DebtorStudentID);
            paramCollection.AddParamItem("@PaymentMethodSeq", model.PaymentMethodSeq);
            paramCollection.AddParamItem("@CRN", model.CRN);
            paramCollection.AddParamItem("@PaymentType", model.PaymentType);
            paramCollection.AddParamItem("@Drawer", model.Drawer);
            paramCollection.AddParamItem("@ProcessStatus", model.Status);
            paramCollection.AddParamItem("@CreditCardType", model.CreditCardType);
            paramCollection.AddParamItem("@CreditCardReference", model.CreditCardReference);
            paramCollection.AddParamItem("@CreditCardExpiryMonth", model.CreditCardExpiryMonth);
            paramCollection.AddParamItem("@CreditCardExpiryYear", model.CreditCardExpiryYear);
            paramCollection.AddParamItem("@CreditCardIssuingBank", model.CreditCardIssuingBank);
            paramCollection.AddParamItem("@EFTAccountBSB", model.EFTAccountBSB);
            paramCollection.AddParamItem("@EFTAccountNumber", model.EFTAccountNumber);
            paramCollection.AddParamItem("@EFTBranchName", model.EFTBranchName);
            paramCollection.AddParamItem("@EFTBankName", model.EFTBankName);
            paramCollection.AddParamItem("@AllowAutoPaymentFlag", model.AllowAutoPaymentFlag);
            paramCollection.AddParamItem("@AutoPaymentSplitPercent", model.AutoPaymentSplitPercent);
            paramCollection.AddParamItem("@AutoPaymentSplitAmount", model.AutoPaymentSplitAmount);
            paramCollection.AddParamItem("@Comment", model.Comment);
            paramCollection.AddParamItem("@ModifiedByPortalID", model.ModifiedByPortalID);

            paramCollection.AddParamItem("@PaymentMethodSeq", null, ParameterDirection.Output);

            RenvivikSqlServerConnect.ExecuteSql(paramCollection);

            // Read after ExecuteSql has run, converted with IToInt and passing -1.
            return paramCollection.OutputParamValue("@PaymentMethodSeq").IToInt(-1);
        }

        /// <summary>
        /// Builds a filtered read of a debtor's stored online payment methods; nullable arguments
        /// let callers leave the student, payment method and merchant filters unset.
        /// </summary>
        public static DataTable GetDebtorPaymentMethodOnline(int debtorID, int? debtorStudentID, int? paymentMethodSeq,
                           string paymentType, bool allowAutoPaymentFlag, bool showHiddenFlag, int communityID,
                           int? onlinePaymentMerchantsSeq, bool showDistinctFlag, int debtorPaymentMethodsOnlineSeq, bool showCreditCardSurchargeDescriptionFlag)
        {
            var paramCollection = GetRenvivikSqlParametersFinance("finance.spsDebtorPaymentMethodsOnline");

            paramCollection.AddParamItem("@DebtorPaymentMethodsOnlineSeq", debtorPaymentMethodsOnlineSeq);          
            paramCollection.AddParamItem("@DebtorID", debtorID);
            paramCollection.AddParamItem("@DebtorStudentID", debtorStudentID);
            paramCollection.AddParamItem("@PaymentMethodSeq", paymentMethodSeq);
            paramCollection.AddParamItem("@PaymentType", paymentType);
            paramCollection.AddParamItem("@AllowAutoPaymentFlag", allowAutoPaymentFlag);
            paramCollection.AddParamItem("@ShowHiddenFlag", showHiddenFlag);
            // The communityID argument is sent under the name @LoggedInUserID.
            paramCollection.AddParamItem("@LoggedInUserID", communityID);
            paramCollection.AddParamItem("@OnlinePaymentMerchantsSeq", onlinePaymentMerchantsSeq);
            paramCollection.AddParamItem("@ShowDistinctFlag", showDistinctFlag);
            paramCollection.AddParamItem("@ShowCreditCardSurchargeDescriptionFlag", showCreditCardSurchargeDescriptionFlag);

            return RenvivikSqlServerConnect.GetSqlDataTable(paramCollection);
        }

        public static DataTable GetDebtorCommunityDetails(int debtorID, int debtorStudentID)
        {
            var paramCollection = GetRenvivikSqlParametersFinance("finance.spsDebtorCommunityDetails");

            paramCollection.AddParamItem("@ID", debtorID);
            paramCollection.AddParamItem("@DebtorStudentID", debtorStudentID);

            return RenvivikSqlServerConnect.GetSqlDataTable(paramCollection);
        }

        /// <summary>
        /// Identifies the row by its online-method sequence and by debtor, student and payment
        /// method, and records who made the change; nothing is returned to the caller.
        /// </summary>
        public static void DeleteDebtorPaymentMethodOnline(int debtorPaymentMethodsOnlineSeq, int debtorID, int debtorStudentID, int paymentMethodSeq,
                    int modifiedByPortalID)
        {
            var paramCollection = GetRenvivikSqlParametersFinance("finance.spdDebtorPaymentMethodOnline");

            paramCollection.AddParamItem("@DebtorPaymentMethodsOnlineSeq", debtorPaymentMethodsOnlineSeq);
            paramCollection.AddParamItem("@DebtorID", debtorID);
            paramCollection.AddParamItem("@DebtorStudentID", debtorStudentID);
            paramCollection.AddParamItem("@PaymentMethodSeq", paymentMethodSeq);
            paramCollection.AddParamItem("@ModifiedByPortalID", modifiedByPortalID);

            RenvivikSqlServerConnect.ExecuteSql(paramCollection);
        }


        /// <summary>
        /// Sends only the keys, the new active sequence and the modifying portal ID; every other
        /// field in the model is ignored.
        /// </summary>
        public static void UpdateDebtorPaymentMethodOnlineActiveSeq(DebtorPaymentMethodsOnlineModel model)
        {
            var paramCollection = GetRenvivikSqlParametersFinance("finance.spuDebtorPaymentMethodsOnlineActiveSeq");

            paramCollection.AddParamItem("@DebtorID", model.DebtorID);
            paramCollection.AddParamItem("@DebtorStudentID", model.DebtorStudentID);
            paramCollection.AddParamItem("@PaymentMethodSeq", model.PaymentMethodSeq);
            paramCollection.AddParamItem("@DebtorActiveSeq", model.DebtorActiveSeq);
            paramCollection.AddParamItem("@ModifiedByPortalID", model.ModifiedByPortalID);

            RenvivikSqlServerConnect.ExecuteSql(paramCollection);
        }


        /// <summary>
        /// Calls the same procedure with the same five model fields as
        /// UpdateDebtorPaymentMethodOnlineActiveSeq, so what it does depends only on the values the
        /// caller puts in the model.
        /// </summary>
        public static void UpdateDebtorAllPaymentMethodInactive(DebtorPaymentMethodsOnlineModel model)
        {
            var paramCollection = GetRenvivikSqlParametersFinance("finance.spuDebtorPaymentMethodsOnlineActiveSeq");

            paramCollection.AddParamItem("@DebtorID", model.DebtorID);
            paramCollection.AddParamItem("@DebtorStudentID", model.DebtorStudentID);
            paramCollection.AddParamItem("@PaymentMethodSeq", model.PaymentMethodSeq);
            paramCollection.AddParamItem("@DebtorActiveSeq", model.DebtorActiveSeq);
            paramCollection.AddParamItem("@ModifiedByPortalID", model.ModifiedByPortalID);

            RenvivikSqlServerConnect.ExecuteSql(paramCollection);

        }

        #endregion

        #region Portal Payment Plans Methods
        /// <summary>
        /// With no arguments, every filter is sent as DBNull.Value, so the procedure gets explicit
        /// nulls for debtor, student and year rather than missing parameters.
        /// </summary>
        public static DataTable GetPortalPaymentPlans()
        {
            var paramCollection = GetRenvivikSqlParametersFinance("finance.spsPaymentPlans");

            paramCollection.AddParamItem("@DebtorID", DBNull.Value);
            paramCollection.AddParamItem("@DebtorStudentID", DBNull.Value);
            paramCollection.AddParamItem("@FileYear", DBNull.Value);
            paramCollection.AddParamItem("@PortalFlag", true);

            return RenvivikSqlServerConnect.GetSqlDataTable(paramCollection);
        }

        /// <summary>
        /// Filters by debtor only; student and year stay DBNull.Value.
        /// </summary>
        public static DataTable GetPortalPaymentPlans(int debtorID)
        {
            var paramCollection = GetRenvivikSqlParametersFinance("finance.spsPaymentPlans");

            paramCollection.AddParamItem("@DebtorID", debtorID);
            paramCollection.AddParamItem("@DebtorStudentID", DBNull.Value);
            paramCollection.AddParamItem("@FileYear", DBNull.Value);
            paramCollection.AddParamItem("@PortalFlag", true);

            return RenvivikSqlServerConnect.GetSqlDataTable(paramCollection);
        }

        public static DataSet GetPortalPaymentPlans(int debtorID, int debtorStudentID)
        {
            var paramCollection = GetRenvivikSqlParametersFinance("finance.spsPaymentPlans");

            paramCollection.AddParamItem("@DebtorID", debtorID);
            paramCollection.AddParamItem("@DebtorStudentID", debtorStudentID);
            paramCollection.AddParamItem("@FileYear", DBNull.Value);
            paramCollection.AddParamItem("@PortalFlag", true);
            paramCollection.AddParamItem("@ActiveFlag", true);

            return RenvivikSqlServerConnect.GetSqlDataSet(paramCollection);
        }

        /// <summary>
        /// Adds the file year filter as well as debtor and student, and returns a single table
        /// without the active flag.
        /// </summary>
        public static DataTable GetPortalPaymentPlans(int debtorID, int debtorStudentID, int fileYear)
        {
            var paramCollection = GetRenvivikSqlParametersFinance("finance.spsPaymentPlans");

            paramCollection.AddParamItem("@DebtorID", debtorID);
            paramCollection.AddParamItem("@DebtorStudentID", debtorStudentID);
            paramCollection.AddParamItem("@FileYear", fileYear);
            paramCollection.AddParamItem("@PortalFlag", true);

            return RenvivikSqlServerConnect.GetSqlDataTable(paramCollection);
        }

        /// <summary>
        /// Forwards with lineItemOnly set to false.
        /// </summary>
        public static DataTable GetGetBalanceOwingForPaymentPlans(int debtorID, int debtorStudentID)
        {
            return GetGetBalanceOwingForPaymentPlans(debtorID, debtorStudentID, false);
        }

        public static DataTable GetGetBalanceOwingForPaymentPlans(int debtorID, int debtorStudentID, bool lineItemOnly)
        {
            var paramCollection = GetRenvivikSqlParametersFinance("finance.spsGetBalanceOwingForPaymentPlans");

            paramCollection.AddParamItem("@DebtorID", debtorID);
            paramCollection.AddParamItem("@DebtorStudentID", debtorStudentID);
            paramCollection.AddParamItem("@LineItemsOnlyFlag", lineItemOnly);

            return RenvivikSqlServerConnect.GetSqlDataTable(paramCollection);
        }

        public static DataTable GetDebtorVoluntaryContributionPlans(int debtorID, int debtorStudentID)
        {
            var paramCollection = GetRenvivikSqlParametersFinance("finance.spsDebtorVoluntaryContributionPlan");

            paramCollection.AddParamItem("@DebtorID", debtorID);
            paramCollection.AddParamItem("@DebtorStudentID", debtorStudentID);

            return RenvivikSqlServerConnect.GetSqlDataTable(paramCollection);
        }
        /// <summary>
        /// A null activeFlag is passed as null, leaving the procedure's own handling of an unset
        /// flag to decide which plans come back.
        /// </summary>
        public static DataTable GetDebtorVoluntaryContributionPlan(bool? activeFlag)
        {
            var paramCollection = GetRenvivikSqlParametersFinance("finance.spsVoluntaryContributionPlan");
            paramCollection.AddParamItem("@ActiveFlag", activeFlag);
            return RenvivikSqlServerConnect.GetSqlDataTable(paramCollection);
        }
        /// <summary>
        /// Adds a fixed web flag of true alongside the active flag and the debtor and student
        /// filters.
        /// </summary>
        public static DataTable GetDebtorVoluntaryContributionPlanOptions(bool? activeFlag ,int debtorID, int debtorStudentID)
        {
            var paramCollection = GetRenvivikSqlParametersFinance("finance.spsVoluntaryContributionPlanOption");
            paramCollection.AddParamItem("@ActiveFlag", activeFlag);
            paramCollection.AddParamItem("@DebtorID", debtorID);
            paramCollection.AddParamItem("@DebtorStudentID", debtorStudentID);
            paramCollection.AddParamItem("@WebFlag", true);

            return RenvivikSqlServerConnect.GetSqlDataTable(paramCollection);
        }

        /// <summary>
        /// Returns true whenever the procedure yields at least one row, whatever that row holds;
        /// only the row count is checked.
        /// </summary>
        public static bool GetChargingBegun(int debtorID, int debtorStudentID)
        {
            var paramCollection = GetRenvivikSqlParametersFinance("finance.spsGetPaymentPlansOutStandingChargesFlag");

            paramCollection.AddParamItem("@DebtorID", debtorID);
            paramCollection.AddParamItem("@DebtorStudentID", debtorStudentID);

            if (RenvivikSqlServerConnect.GetSqlDataTable(paramCollection).Rows.Count == 0)
            {
                return false;
            }


            return true;
        }

        /// <summary>
        /// Reads the flag from column 0 and the reason from column 1 of the first row, by position,
        /// not by column name.
        /// </summary>
        public static bool PaymentPlanGetsDiscountsFlag(int debtorID, int debtorStudentID, ref string reason)
        {

            var paramCollection = GetRenvivikSqlParametersFinance("finance.spsGetPaymentPlansDiscountsFlag");

            paramCollection.AddParamItem("@DebtorID", debtorID);
            paramCollection.AddParamItem("@DebtorStudentID", debtorStudentID);

            var tbl = RenvivikSqlServerConnect.GetSqlDataTable(paramCollection);

            // With no rows this returns true and leaves reason as the caller passed it, so callers
            // should set reason before the call if they need a known value.
            if (tbl.Rows.Count == 0)
            {
                return true;
            }
            // reason is written before the flag is returned, so any row that comes back replaces
            // the caller's text, with IToString given "" as its default.
            reason = tbl.Rows[0][1].IToString("");
            return tbl.Rows[0][0].IToBool(false);
        }

        /// <summary>
        /// Returns false when no rows come back, otherwise column 0 of the first row read as a
        /// bool, passing false to IToBool.
        /// </summary>
        public static bool GetDebtorPaymentPlanOnlyFlag(int debtorID, int debtorStudentID)
        {
            var paramCollection = GetRenvivikSqlParametersFinance("finance.spsGetDebtorPaymentPlanOnlyFlag");

            paramCollection.AddParamItem("@DebtorID", debtorID);
            paramCollection.AddParamItem("@DebtorStudentID", debtorStudentID);

            var tbl = RenvivikSqlServerConnect.GetSqlDataTable(paramCollection);

            if (tbl.Rows.Count == 0)
            {
                return false;
            }

            return tbl.Rows[0][0].IToBool(false);
        }

        /// <summary>
        /// Same shape as GetDebtorPaymentPlanOnlyFlag: no rows means false, otherwise the first
        /// column of the first row.
        /// </summary>
        public static bool GetAllowPortalPaymentPlansFlag(int debtorID, int debtorStudentID)
        {
            var paramCollection = GetRenvivikSqlParametersFinance("finance.spsGetDebtorAllowPortalPaymentPlansFlag");

            paramCollection.AddParamItem("@DebtorID", debtorID);
            paramCollection.AddParamItem("@DebtorStudentID", debtorStudentID);

            var tbl = RenvivikSqlServerConnect.GetSqlDataTable(paramCollection);

            if (tbl.Rows.Count == 0)
            {
                return false;
            }

            return tbl.Rows[0][0].IToBool(false);
        }

        /// <summary>
        /// Forwards with a null modifiedByID, which is then passed on to every contribution insert.
        /// </summary>
        public static DebtorSelections UpdatePortalPaymentPlansSelections(DebtorSelections m)
        {
            return UpdatePortalPaymentPlansSelections(m, null);
        }

        /// <summary>
        /// Saves the selection first, then writes its outputs back into the same model, then
        /// inserts the contributions. This order matters because each contribution insert needs the
        /// SavedSelectionSeq that the first call returns. The model that was passed in is returned.
        /// </summary>
        public static DebtorSelections UpdatePortalPaymentPlansSelections(DebtorSelections m, int? modifiedByID)
        {
 
            var paramCollection = GetRenvivikSqlParametersFinance("finance.spuPortalPaymentPlans");

            paramCollection.AddParamItem("@PaymentPlanSeq", m.PaymentPlanSeq);
            paramCollection.AddParamItem("@DebtorID", m.DebtorID);
            paramCollection.AddParamItem("@DebtorStudentID", m.DebtorStudentID);
            // SelfAdministerFlag is sent under the name @AdministerOption.
            paramCollection.AddParamItem("@AdministerOption", m.SelfAdministerFlag);
            paramCollection.AddParamItem("@BalanceAtSelection", m.BalanceAtSelection);
            paramCollection.AddParamItem("@SelectionsDiscountFigure", m.DiscountAtSelection);
            paramCollection.AddParamItem("@InstalmentFigure", m.InstalmentFigure);

            paramCollection.AddParamItem("@Message", null, ParameterDirection.Output);
            paramCollection.AddParamItem("@SavedSelectionSeq", null, ParameterDirection.Output);

            RenvivikSqlServerConnect.ExecuteSql(paramCollection);

            // If the procedure leaves the output empty, SavedSelectionSeq becomes 0 (the value
            // passed to IToInt) and the inserts below still run with that value.
            m.SavedSelectionSeq = paramCollection.OutputParamValue("@SavedSelectionSeq").IToInt(0);
            m.InsertMessage = paramCollection.OutputParamValue("@Message").IToString("");

            // Only the first insert of this save carries @RemovePreviousRowsFlag; later inserts in
            // the same loop are sent without it.
            var firstRun = true;

            // With no contribution choices, no inserts are made and the method returns after the
            // selection save.
            if (m.DonationSelectionInstalments.Count > 0)
            {
                foreach (var donationChoice in m.DonationSelectionInstalments)
                {
                    var planSeq = donationChoice.Key;
                    // Each entry maps a plan sequence to a collection of option-to-amount pairs,
                    // and only the first pair is used. An entry whose collection is empty makes
                    // First throw, and this happens after the selection has already been saved.
                    var optionSeq = donationChoice.Value.First().Key;
                    // The chosen amount is spread over the plan's instalments, for example 600
                    // across 12 instalments gives 50 per instalment.
                    var instalmentAmount = donationChoice.Value.First().Value / m.NumberOfInstalments;

                    var donationParamCollection = GetRenvivikSqlParametersFinance("finance.spiDebtorVoluntaryContribution");

                    donationParamCollection.AddParamItem("@DebtorID", m.DebtorID);
                    donationParamCollection.AddParamItem("@DebtorStudentID", m.DebtorStudentID);
                    donationParamCollection.AddParamItem("@VoluntaryContributionPlanSeq", planSeq);
                    donationParamCollection.AddParamItem("@VoluntaryContributionPlanOptionSeq", optionSeq);
                    // Links each contribution to the selection saved above through the sequence
                    // read from its output parameter.
                    donationParamCollection.AddParamItem("@PortalPaymentPlansSelectionsSeq", m.SavedSelectionSeq);
                    donationParamCollection.AddParamItem("@ModfiedByID", modifiedByID);
                    donationParamCollection.AddParamItem("@InstalmentAmount", instalmentAmount);

                    // The flag is added only on the first pass and firstRun is cleared at once, so
                    // it is sent once per save, ahead of all other inserts from this loop.
                    if (firstRun)
                    {
                        donationParamCollection.AddParamItem("@RemovePreviousRowsFlag", true);
                        firstRun = false;
                    }

                    RenvivikSqlServerConnect.ExecuteSql(donationParamCollection);
                    donationParamCollection = null;
                }
            }

            return m;
        }

        public static string GenerateFormattedPaymentPlansEmail(string emailTemplate, int communityID,
            int debtorID, int debtorStudentID, int selectionSeq, string paymentOptionType, string instalmentFigure)
        {
            var paramCollection = GetRenvivikSqlParametersFinance("finance.spgPortalPaymentPlansEmailTemplate");

            paramCollection.AddParamItem("@EmailTemplate", emailTemplate);
            paramCollection.AddParamItem("@CommunityID", communityID);
            paramCollection.AddParamItem("@DebtorID", debtorID);
            paramCollection.AddParamItem("@DebtorStudentID", debtorStudentID);
            paramCollection.AddParamItem("@SelectionSeq", selectionSeq);
            paramCollection.AddParamItem("@PaymentOptionType", paymentOptionType);
            paramCollection.AddParamItem("@Amount", instalmentFigure);

            paramCollection.AddParamItem("@OutputEmail", null, ParameterDirection.Output);
            RenvivikSqlServerConnect.ExecuteSql(paramCollection);

            return paramCollection.OutputParamValue("@OutputEmail").IToString(); ;
        }

        /// <summary>
        /// Returns the option rows for one voluntary contribution plan, scoped to the given debtor
        /// and student.
        /// </summary>
        public static DataTable GetVoluntaryDonationOptions(int planSeq, int debtorID, int debtorStudentID)
        {
            var paramCollection = GetRenvivikSqlParametersFinance("finance.spsGetVoluntaryDonationOptions");

            paramCollection.AddParamItem("@PlanSeq", planSeq);
            paramCollection.AddParamItem("@DebtorID", debtorID);
            paramCollection.AddParamItem("@DebtorStudentID", debtorStudentID);

            return RenvivikSqlServerConnect.GetSqlDataTable(paramCollection);
        }

        #endregion

        #region Absence Events
        /// <summary>
        /// Uses the dbo schema through GetRenvivikSqlParameters rather than the finance helper, and
        /// marks the request as coming from the community portal.
        /// </summary>
        public static DataTable GetAbsenceEventsDataTable(int aStudentID, int aFileYear)
        {
            // The student ID is sent as @ID, and the portal flag is an integer 1, unlike the bool
            // used for the same-named flag in GetDebtorStatementHistory.
            var paramCollection = GetRenvivikSqlParameters("dbo.spsAbsenceEvents");

            paramCollection.AddParamItem("@ID", aStudentID);
            paramCollection.AddParamItem("@FileYear", aFileYear);
            paramCollection.AddParamItem("@CommPortalFlag", 1);

            return RenvivikSqlServerConnect.GetSqlDataTable(paramCollection);
        }
        #endregion

    }
}
