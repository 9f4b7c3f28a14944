/*
 * Provides payroll, leave, pay-method, staff-detail, training and emergency-contact database
 * operations as static methods of the shared DataAccessManager class, with no state kept between
 * calls. Three calling styles appear. A parameter object from GetRenvivikSqlParamsFinance or
 * GetRenvivikSqlParams is filled with AddParamItem and run by ExecuteSQL or GetSqlDataTable.
 * Name-to-value dictionaries go to RunStoredProc or RunStoredProcFinance, and output values come
 * back in a dictionary passed by ref. Inline SQL text with named parameters goes to
 * RunGeneralQueryFinance or RunGeneralNonQueryFinance. Several readers set a primary key on the
 * returned DataTable so callers can use Rows.Find with the same identifiers the update and delete
 * methods accept.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Renvivik.Common;
using log4net;
using log4net.Config;
using Renvivik.Extensions;
using Renvivik.Utilities;
using Renvivik.Model;

namespace Renvivik.Database
{
    /// <summary>
    /// This class simplifies access to the school management database.
    /// It encapsulates and hides the use of the ADO .Net interface methods.
    /// </summary>
    public static partial class DataAccessManager
    {
        #region Payroll

        /// <summary>
        /// Create a leave application
        /// </summary>
        /// <remarks>finance.spiPayrollEmployeeLeaveApplications</remarks>
        public static string AddLeaveApplication ( int staffID, string leaveCode, DateTime startDate, DateTime returnDate, Decimal units, string comment, string leaveunitscode )
        {
            // Sends the staff @ID and the leave details to
            // finance.spiPayrollEmployeeLeaveApplications, without an application sequence. The
            // other AddLeaveApplication overload and UpdateLeaveApplication call the same
            // procedure with different parameter sets. The result is whatever text the procedure
            // writes to @Message, so callers judge the outcome from that string.
            string result = string.Empty;

            var parms = GetRenvivikSqlParamsFinance( "finance.spiPayrollEmployeeLeaveApplications" );
                        
            parms.AddParamItem( "@ID", staffID );
            parms.AddParamItem( "@LeaveCode", leaveCode );
            parms.AddParamItem( "@LeaveDateStart", startDate );
            parms.AddParamItem( "@LeaveDateReturn", returnDate );
            parms.AddParamItem( "@Units", units );
            parms.AddParamItem( "@LeaveUnitsCode", leaveunitscode );
            parms.AddParamItem( "@LeaveComment", comment );
            // @Message is declared as an output with no input value. It only holds the procedure's
            // text after ExecuteSQL has run, which is why it is read after the call.
            parms.AddParamItem( "@Message", null, ParameterDirection.Output );
                        
            ExecuteSQL( parms );

            // The empty initial value of result is replaced here whenever ExecuteSQL returns
            // normally.
            result = parms.OutputParamValue( "@Message" ).ToString();

            return result;
        }


        /// <summary>
        /// Create a leave application
        /// </summary>
        /// <remarks>finance.spiPayrollEmployeeLeaveApplications</remarks>
        public static SpiPayrollEmployeeLeaveApplication_Response AddLeaveApplication ( SpiPayrollEmployeeLeaveApplication application )
        {
            // Holding the output parameter name in one local keeps its declaration and the later
            // OutputParamValue lookup in step. If the two strings differed, the lookup would ask
            // for a parameter that was never declared.
            string PayrollEmployeeLeaveApplicationsSeqOutput = "@PayrollEmployeeLeaveApplicationsSeqOut";
            var parms = GetRenvivikSqlParamsFinance( "finance.spiPayrollEmployeeLeaveApplications" );
            
            // Unlike the staff-ID overload, this one also sends the application's own sequence,
            // sub-category, status, approver and reject reason. One request object can therefore
            // carry a new application as well as the key of an existing one.
            parms.AddParamItem( "@PayrollEmployeeLeaveApplicationsSeq", application.PayrollEmployeeLeaveApplicationsSeq );
            parms.AddParamItem( "@ID", application.ID );
            parms.AddParamItem( "@LeaveCode", application.LeaveCode );
            parms.AddParamItem( "@LeaveSubCategoryCode", application.LeaveSubCategoryCode );
            parms.AddParamItem( "@LeaveDateStart", application.LeaveDateStart );
            parms.AddParamItem( "@LeaveDateReturn", application.LeaveDateReturn );
            parms.AddParamItem( "@Units", application.Units );
            parms.AddParamItem( "@LeaveUnitsCode", application.LeaveUnitsCode );
            parms.AddParamItem( "@LeaveComment", application.LeaveComment );
            // Two outputs are declared, @Message and the sequence output named by the local above.
            // Both stay empty until ExecuteSQL returns.
            parms.AddParamItem( "@Message", null, ParameterDirection.Output );
            parms.AddParamItem( "@LeaveStatusCode", application.LeaveStatusCode );
            parms.AddParamItem( PayrollEmployeeLeaveApplicationsSeqOutput , null, ParameterDirection.Output);
            parms.AddParamItem( "@ApproverID", application.ApproverID );
            parms.AddParamItem( "@RejectReason", application.RejectReason );

            ExecuteSQL( parms );

            // The response pairs the sequence output, converted with IToInt, with the message
            // text, so callers get both from one object instead of through out parameters.
            return new SpiPayrollEmployeeLeaveApplication_Response()
            {
                PayrollEmployeeLeaveApplicationsSeqOut = parms.OutputParamValue(PayrollEmployeeLeaveApplicationsSeqOutput).IToInt(),
                ErrorMessage = parms.OutputParamValue( "@Message" ).ToString()
            };
        }


        /// <summary>
        /// Update a leave application
        /// </summary>
        /// <remarks>finance.spiPayrollEmployeeLeaveApplications</remarks>
        public static string UpdateLeaveApplication ( int payrollEmployeeLeaveApplicationsSeq, string leaveCode, DateTime startDate, DateTime returnDate, Decimal units, string comment, string leaveunitscode )
        {
            // Sends the application sequence in place of the staff @ID to the same procedure the
            // Add methods use, with the same leave fields as the staff-ID AddLeaveApplication
            // overload. Sub-category, status, approver and reject reason are not sent. The
            // returned string is the @Message output.
            string result = string.Empty;

            var parms = GetRenvivikSqlParamsFinance( "finance.spiPayrollEmployeeLeaveApplications" );
                        
            parms.AddParamItem( "@PayrollEmployeeLeaveApplicationsSeq", payrollEmployeeLeaveApplicationsSeq );
            parms.AddParamItem( "@LeaveCode", leaveCode );
            parms.AddParamItem( "@LeaveDateStart", startDate );
            parms.AddParamItem( "@LeaveDateReturn", returnDate );
            parms.AddParamItem( "@Units", units );
            parms.AddParamItem( "@LeaveUnitsCode", leaveunitscode );
            parms.AddParamItem( "@LeaveComment", comment );
            parms.AddParamItem( "@Message", null, ParameterDirection.Output );
                        
            ExecuteSQL( parms );

            result = parms.OutputParamValue( "@Message" ).ToString();

            return result;
        }


        /// <summary>
        /// Delete a leave application
        /// </summary>
        /// <remarks>finance.spdPayrollEmployeeLeaveApplications</remarks>
        public static void DeleteLeaveApplication ( int payrollEmployeeLeaveApplicationsSeq, int staffId, string dbCode )
        {
            // The application is identified by its sequence, and the staff ID and the caller's
            // database code are passed as @SynDatabaseCode. Nothing is read back, so this method
            // reports no message or result.
            var parms = GetRenvivikSqlParamsFinance( "finance.spdPayrollEmployeeLeaveApplications" );
                        
            parms.AddParamItem( "@PayrollEmployeeLeaveApplicationsSeq", payrollEmployeeLeaveApplicationsSeq );
            parms.AddParamItem( "@ID", staffId );
            parms.AddParamItem( "@SynDatabaseCode", dbCode );
                        
            ExecuteSQL( parms );
        }


        /// <summary>
        /// Get the FTE history of an employee
        /// </summary>
        /// <remarks>finance.spsPayrollEmployeeFTEHistory</remarks>
        public static DataTable GetPayrollEmployeeFTEHistory(int staffID)
        {
            // The FTE history rows are returned as the procedure produced them. Unlike the leave
            // and pay-method readers, this table gets no primary key.
            var parms = GetRenvivikSqlParamsFinance( "finance.spsPayrollEmployeeFTEHistory" );
                        
            parms.AddParamItem( "@ID", staffID );
            
            return GetSqlDataTable(parms);
        }
        #endregion

        #region Staff Data

        /// <summary>
        /// Update the staff details
        /// </summary>
        /// <param name="aStaffID">staff ID</param>
        /// <param name="aSurname">surname</param>
        /// <param name="aTitle">title</param>
        /// <param name="aPreferred">preferred</param>
        /// <param name="aGiven1">given name 1</param>
        /// <param name="aGiven2">given name 2</param>
        /// <param name="aOccupPhone">occupational phone</param>
        /// <param name="aOccupEmail">corporate email</param>
        /// <param name="aEmail">personal email</param>
        /// <param name="aOccupMobilePhone">mobile phone</param>
        /// <param name="aMobilePhoneActual">actual mobile phone for use</param>
        /// <param name="aMessage">output message</param>
        public static void UpdateStaffDetails(int aStaffID, string aSurname, string aTitle, string aPreferred,
            string aGiven1, string aGiven2, string aOccupPhone, string aOccupEmail, string aEmail, 
            string aOccupMobilePhone, string aMobilePhoneActual, out string aMessage)
        {
            // The output dictionary is seeded with the @Message key so RunStoredProc has an output
            // to fill. It is passed by ref, and the indexer read afterwards needs the key to still
            // be present, otherwise it throws KeyNotFoundException.
            Dictionary<string, object> aOutputParams = new Dictionary<string, object>(1) { { "@Message", null } };

            // Each key is a stored-procedure parameter name. The eleven staff fields are passed
            // unchanged, with no trimming or defaulting in this method.
            var aParams = new Dictionary<string, object>(12) 
            {
                {"@ID", aStaffID},
                {"@Surname", aSurname},
                {"@Title", aTitle},
                {"@Preferred", aPreferred},
                {"@Given1", aGiven1},
                {"@Given2", aGiven2},
                {"@OccupPhone", aOccupPhone},
                {"@OccupEmail", aOccupEmail},
                {"@Email", aEmail},
                {"@OccupMobilePhone", aOccupMobilePhone},
                {"@MobilePhoneActual", aMobilePhoneActual}            
            };

            // The procedure name carries no schema prefix and goes through RunStoredProc, not the
            // finance variant used by the payroll calls.
            RunStoredProc("spuStaffDetails", aParams, ref aOutputParams, false);

            // The ?? turns a null output into an empty string before ToString, so aMessage is
            // empty rather than null when the procedure sets no message.
            aMessage = (aOutputParams["@Message"] ?? "").ToString();

        }

        /// <summary>
        /// Use the FinanceConfig to get the payroll year
        /// </summary>
        /// <returns>year</returns>
        public static int GetPayrollYear()
        {
            //get the settings parameters for payroll
            DataTable payrolldates = DataAccessManager.RunGeneralQueryFinance("SELECT DATEPART (YEAR, PayrollYearEndDate) FROM finance.FinanceConfig");
            // The query returns one column per FinanceConfig row, holding only the year part of
            // PayrollYearEndDate, so month and day are discarded. Only the first row is used. An
            // empty table makes Rows[0] throw. A NULL date comes back as DBNull, which
            // Convert.ToInt32 rejects with InvalidCastException.
            return Convert.ToInt32(payrolldates.Rows[0][0]);
        }

        /// <summary>
        /// update the staff address
        /// </summary>
        /// <param name="aStaffId">staff id</param>
        /// <param name="aPhoneActual">mobile phone for use</param>
        /// <param name="aHomeAddress1">home address line 1</param>
        /// <param name="aHomeAddress2">home address line 2</param>
        /// <param name="aHomeAddress3">home address line 3</param>
        /// <param name="aHomeSuburb">home suburb</param>
        /// <param name="aHomeState">home state</param>
        /// <param name="aHomePostCode">home post code</param>
        /// <param name="aMessage">output message</param>
        public static void UpdateStaffAddress(int aStaffId, string aPhoneActual, string aHomeAddress1, string aHomeAddress2, 
            string aHomeAddress3, string aHomeSuburb, string aHomeState, string aHomePostCode, out string aMessage)
        {
            // As in UpdateStaffDetails, @Message is pre-seeded in the output dictionary that
            // RunStoredProc receives by ref. The eight address fields below are passed unchanged.
            Dictionary<string, object> aOutputParams = new Dictionary<string, object>(1) { { "@Message", null } };

            var aParams = new Dictionary<string, object>(8) 
            {
                {"@ID", aStaffId},
                {"@PhoneActual", aPhoneActual},
                {"@HomeAddress1", aHomeAddress1},
                {"@HomeAddress2", aHomeAddress2},
                {"@HomeAddress3", aHomeAddress3},
                {"@HomeSuburb", aHomeSuburb},
                {"@HomeState", aHomeState},
                {"@HomePostCode", aHomePostCode}
            };

            // Runs spuStaffAddress, without a schema prefix, and then reads the message, turning a
            // null output into an empty string.
            RunStoredProc("spuStaffAddress", aParams, ref aOutputParams, false); 
            aMessage = (aOutputParams["@Message"] ?? "").ToString();
            
        }

        #endregion Staff Data

        #region Leave Summary

        /// <summary>
        /// accrued leave records
        /// </summary>
        /// <param name="aID">id</param>
        /// <param name="aIDFlag">flag for id parameter</param>
        /// <param name="aEntitlementsFlag">flag for entitlements parameter</param>
        /// <param name="aLeaveTakenFlag">flag for takens parameter</param>
        /// <param name="aAdjustmentsFlag">flag for adjustments parameter</param>
        /// <param name="aSetBalanceAtDateFlag">flag for balance at date parameter</param>
        /// <param name="aFromDate">from date</param>
        /// <param name="aFromDateFlag">from date flag</param>
        /// <param name="aToDate">to date</param>
        /// <param name="aToDateFlag">to date flag</param>
        /// <param name="aLeaveCode">leave code</param>
        /// <param name="aLeaveCodeFlag">leave code flag</param>
        /// <param name="aPostingNumber">posting number</param>
        /// <param name="aPostingNumberFlag">posting number flag</param>
        /// <param name="aRunningTotalFlag">running total flag</param>
        /// <param name="aIsSortDescendingFlag">ordering of return</param>
        /// <returns>data table</returns>
        public static DataTable GetLeaveTransactions(int aID, bool? aIDFlag, bool? aEntitlementsFlag, bool? aLeaveTakenFlag,
            bool? aAdjustmentsFlag, bool? aSetBalanceAtDateFlag, DateTime? aFromDate, bool? aFromDateFlag, DateTime? aToDate, 
            bool? aToDateFlag, string aLeaveCode, bool? aLeaveCodeFlag, int? aPostingNumber, bool? aPostingNumberFlag, 
            bool? aRunningTotalFlag, bool? aIsSortDescendingFlag)
        {
            DataTable ds = null;            
            var aParams = new Dictionary<string, object>() {{"@ID", aID}};
            // Null flags fall back to fixed defaults before being sent. @IDFlag, the from-date,
            // to-date, leave-code and posting-number flags, @RunningTotalFlag and
            // @IsSortDescendingFlag default to false. The entitlements, leave-taken, adjustments
            // and balance-at-date flags default to true. Passing null for every flag therefore
            // sends true for those four and false for the other eight.
            aParams.Add("@IDFlag", aIDFlag ?? false);
            aParams.Add("@EntitlementsFlag", aEntitlementsFlag ?? true);
            aParams.Add("@LeaveTakenFlag", aLeaveTakenFlag ?? true);
            aParams.Add("@AdjustmentsFlag", aAdjustmentsFlag ?? true);
            aParams.Add("@SetBalanceAtDateFlag", aSetBalanceAtDateFlag ?? true);
            // The filter values themselves get no defaults. A null from date, to date, leave code
            // or posting number is passed as null, each alongside its own flag.
            aParams.Add("@FromDate", aFromDate);
            aParams.Add("@FromDateFlag", aFromDateFlag ?? false);
            aParams.Add("@ToDate", aToDate);
            aParams.Add("@ToDateFlag", aToDateFlag ?? false);
            aParams.Add("@LeaveCode", aLeaveCode);
            aParams.Add("@LeaveCodeFlag", aLeaveCodeFlag ?? false);
            aParams.Add("@PostingNumber", aPostingNumber);
            aParams.Add("@PostingNumberFlag", aPostingNumberFlag ?? false);
            aParams.Add("@RunningTotalFlag", aRunningTotalFlag ?? false);
            aParams.Add("@IsSortDescendingFlag", aIsSortDescendingFlag ?? false);

            // The procedure name is given without a schema prefix, unlike the names passed to
            // GetRenvivikSqlParamsFinance.
            ds = RunStoredProcFinance("spsPayrollEmployeeLeaveTransactions", aParams);
            // Keying the table on LeaveTransactionsSeq lets callers use Rows.Find by sequence.
            // Setting the key requires that column's values to be unique and non-null, otherwise
            // DataTable throws.
            ds.PrimaryKey = new DataColumn[] {ds.Columns["LeaveTransactionsSeq"]};

            return ds;
        }


        /// <summary>
        /// Gather all the Leave Entitlements and accrual transactions for the employee as of the passed date
        /// </summary>
        public static DataTable GetLeaveEntitlements(int aID, DateTime? aDate, int? aPayrollYear, bool? aCommitFlag, int? aDataSetNo, string aLeaveCode, bool? aDebugPrintFlag, int? aPostingNumber, bool? aIncludeFutureAccruals, bool? aIncludeFuturePrerecordedTxns, bool? aVerifyBalanceFlag, bool? aCheckShowOnPayslipFlag, bool? aIncludeIfNoAccrualRules)
        {
            // Every argument is passed exactly as given, nulls included, with no defaults.
            // GetLeaveEntitlement calls the same procedure, but it defaults its commit and debug
            // flags to false, normalises its date, and does not send @IncludeIfNoAccrualRules.
            DataTable ds = null;
            var aParams = new Dictionary<string, object>() 
            {
                {"@ID", aID},
                {"@Date", aDate},
                {"@PayrollYear", aPayrollYear},
                {"@CommitFlag", aCommitFlag},
                {"@DataSetNo", aDataSetNo},
                {"@LeaveCode", aLeaveCode},
                {"@DebugPrintFlag", aDebugPrintFlag},
                {"@PostingNumber", aPostingNumber},
                {"@IncludeFutureAccruals", aIncludeFutureAccruals},
                {"@IncludeFuturePrerecordedTxns", aIncludeFuturePrerecordedTxns},
                {"@VerifyBalanceFlag", aVerifyBalanceFlag},
                {"@CheckShowOnPayslipFlag", aCheckShowOnPayslipFlag},
                {"@IncludeIfNoAccrualRules", aIncludeIfNoAccrualRules}
            };

            // @CommitFlag is forwarded unchanged, so whether the calculation is committed is
            // decided entirely by the caller's value.
            ds = RunStoredProcFinance("spuPayrollLeaveEntitlesCalc", aParams);
            // The result is keyed on LeaveSeq for Rows.Find. Duplicate or null LeaveSeq values
            // would make this assignment throw.
            ds.PrimaryKey = new DataColumn[] { ds.Columns["LeaveSeq"] };

            return ds;
        }


        /// <summary>
        ///  Get the Accrual Rules for Award/Leave codes etc
        /// </summary>
        /// <param name="aAwardCode">award code</param>
        /// <param name="aLeaveCode">leave code</param>
        /// <returns>data table</returns>
        public static DataTable GetLeaveAwardDefinitions(string aAwardCode, string aLeaveCode)
        {
            // Award and leave codes are passed unchanged, and the procedure's table is returned
            // without a primary key.
            Dictionary<string, object> aParams = new Dictionary<string, object>()
            {
                {"@AwardCode", aAwardCode},
                {"@LeaveCode", aLeaveCode}
            };

            return RunStoredProcFinance("spsPayrollLeaveAwardDefinitions", aParams);
        }

        /// <summary>
        /// Gather Leave Entitlement and accrual transactions for the employee as of the passed date
        /// </summary>
        /// <param name="aID">staff id</param>
        /// <param name="aDate">date</param>
        /// <param name="aPayrollYear">Payroll year</param>
        /// <param name="aCommitFlag">flag to allow committing data to database</param>
        /// <param name="aDataSetNo">dataset number</param>
        /// <param name="aLeaveCode">leave code</param>
        /// <param name="aDebugPrintFlag">flag to tell stored procedures to do diagnostic printing</param>
        /// <param name="aPostingNumber">posting number</param>
        /// <param name="aIncludeFutureAccruals">flag to determine if calculate future accruals and add on top of entitlements</param>
        /// <param name="aIncludeFuturePrerecordedTxns">flag to determine if future transactions before return date affect balances</param>
        /// <param name="aVerifyBalanceFlag">flag to determine verification of balance at day prior</param>
        /// <param name="aCheckShowOnPayslipFlag">flag to determine if record should be shown on payslip</param>
        /// <returns>data table</returns>
        public static DataTable GetLeaveEntitlement(int aID, object aDate, int? aPayrollYear, bool? aCommitFlag, 
            int? aDataSetNo, string aLeaveCode, bool? aDebugPrintFlag, int? aPostingNumber, bool? aIncludeFutureAccruals, 
            bool? aIncludeFuturePrerecordedTxns, bool? aVerifyBalanceFlag, object aCheckShowOnPayslipFlag)
        {
            DataTable ds = null;
            DateTime parsedDate;

            // aDate is typed object, so any value is turned into text and parsed with the current
            // culture. A null or unparseable value becomes null. A DateTime argument goes through
            // its default ToString, which drops the sub-second part before it is parsed back.
            if (aDate != null && DateTime.TryParse(aDate.ToString(), out parsedDate))
            {
                // The literal is parsed with the current culture into the earliest date. Only a
                // parsed value later than it is kept, so a default DateTime, which parses to that
                // same instant, is replaced by null, while a real date is sent as a DateTime.
                if (parsedDate > Convert.ToDateTime("1/01/0001 12:00:00 AM"))
                {
                    aDate = parsedDate;
                }
                else { aDate = null; }
            }
            else { aDate = null; }

            // @CommitFlag and @DebugPrintFlag become false when null. The other nullable flags,
            // and aCheckShowOnPayslipFlag typed as object, go through unchanged.
            var aParams = new Dictionary<string, object>() 
            {
                {"@ID", aID},
                {"@Date", aDate},
                {"@PayrollYear", aPayrollYear},
                {"@CommitFlag", aCommitFlag ?? false},
                {"@DataSetNo", aDataSetNo},
                {"@LeaveCode", aLeaveCode},
                {"@DebugPrintFlag", aDebugPrintFlag ?? false},
                {"@PostingNumber", aPostingNumber},
                {"@IncludeFutureAccruals", aIncludeFutureAccruals},
                {"@IncludeFuturePrerecordedTxns", aIncludeFuturePrerecordedTxns},
                {"@VerifyBalanceFlag", aVerifyBalanceFlag},
                {"@CheckShowOnPayslipFlag", aCheckShowOnPayslipFlag}
            };

            // Same calculation procedure as GetLeaveEntitlements. The result is again keyed on
            // LeaveSeq, so duplicate or null values there make the key assignment throw.
            ds = RunStoredProcFinance("spuPayrollLeaveEntitlesCalc", aParams);
            ds.PrimaryKey = new DataColumn[] { ds.Columns["LeaveSeq"] };

            return ds;
        }

        #endregion Leave Summary

        #region Pay Methods

        /// <summary>
        /// get the payment methods for staff
        /// </summary>
        /// <param name="aID">staff id</param>
        /// <param name="aPayRollYear">payroll year</param>
        /// <returns>data table</returns>
        public static DataTable GetPayMethods(int aID, int aPayRollYear)
        {
            // Pay methods for one staff member and payroll year come from a stored procedure
            // through the finance parameter object rather than a dictionary.
            RenvivikSqlParametersPelnoVio parms = GetRenvivikSqlParamsFinance("finance.spsPayrollEmployeeStandardPayMethods");
            parms.AddParamItem("@ID", aID);
            parms.AddParamItem("@PayrollYear", aPayRollYear);

            DataTable dt = GetSqlDataTable(parms);
            // Keying on PayrollEmployeeStandardPayMethodGUID matches the identifier that
            // UpdatePayMethod and DeletePayMethod take, so a caller can Find a row and pass its
            // key straight back.
            dt.PrimaryKey = new DataColumn[] { dt.Columns["PayrollEmployeeStandardPayMethodGUID"] };

            return dt;
        }

        /// <summary>
        /// update a pay method
        /// </summary>
        /// <param name="aPayrollEmployeeStandardPayMethodGUID">identifier</param>
        /// <param name="aPayMethodCode">method code</param>
        /// <param name="aSplitPercent">split percentage</param>
        /// <param name="aSplitAmount">split amount</param>
        /// <param name="aBankBSB">bank bsb</param>
        /// <param name="aBankAccount">bank account</param>
        /// <param name="aBankReference">bank reference</param>
        public static void UpdatePayMethod(int aPayrollEmployeeStandardPayMethodGUID, string aPayMethodCode, 
                                                        decimal aSplitPercent, object aSplitAmount, 
                                                        string aBankBSB, string aBankAccount, string aBankReference)
        {
            // The lower-case keys are referenced by name in the SQL text below, so each key must
            // match an @ name there. aSplitAmount is typed object and passed as given, while
            // aSplitPercent is a non-nullable decimal and always sends a number.
            var parms = new Dictionary<string, object>()
            {
                { "@paymethodcode", aPayMethodCode },
                { "@splitpercent", aSplitPercent },
                { "@splitamount", aSplitAmount },
                { "@bankbsb", aBankBSB },
                { "@bankaccount", aBankAccount },
                { "@bankreference", aBankReference },
                { "@guid", aPayrollEmployeeStandardPayMethodGUID} 
            };

            // All six columns are overwritten in one statement for the row whose key equals @guid.
            // The WHERE has no staff or year filter, so the key alone picks the row. A key that
            // matches nothing changes no rows and raises no SQL error.
            var sql = @"
UPDATE
    pm
SET
    pm.PayMethodCode = @paymethodcode
    , pm.SplitPercent = @splitpercent
    , pm.SplitAmount = @splitamount
    , pm.BankBSB = @bankbsb
    , pm.BankAccount = @bankaccount
    , pm.BankReference = @bankreference
FROM
    finance.PayrollEmployeeStandardPayMethods pm
WHERE pm.PayrollEmployeeStandardPayMethodGUID = @guid";

            DataAccessManager.RunGeneralNonQueryFinance(sql, parms);
        }

        /// <summary>
        /// delete a pay method
        /// </summary>
        /// <param name="aPayrollEmployeeStandardPayMethodGUID">identifier</param>
        public static void DeletePayMethod(int aPayrollEmployeeStandardPayMethodGUID)
        {
            // Deletion is by key only, with no staff or year check. A key that matches no row
            // deletes nothing.
            var parms = new Dictionary<string, object>()
            {
                { "@guid", aPayrollEmployeeStandardPayMethodGUID }
            };

            string sql = @"
DELETE
    pm
FROM
    finance.PayrollEmployeeStandardPayMethods pm
WHERE pm.PayrollEmployeeStandardPayMethodGUID = @guid";

            DataAccessManager.RunGeneralNonQueryFinance(sql, parms);
        }

        /// <summary>
        /// add a pay method
        /// </summary>
        /// <param name="aID">staff id</param>
        /// <param name="aPayrollYear">payroll year</param>
        public static void AddPayMethod(int aID, int aPayrollYear)
        {
            // Inserts a bare row for the staff member and year with PayMethodCode 'CASH' and a
            // null PayMethodSeq, leaving split, bank and other columns to whatever the table
            // supplies. Nothing looks for an existing row first, so each call adds another row
            // unless the table rejects it.
            var parms = new Dictionary<string, object>()
            {
                { "@id", aID }, {"@payrollyear", aPayrollYear} 
            };

            string sql = @"
INSERT
    finance.PayrollEmployeeStandardPayMethods (PayrollYear, ID, PayMethodSeq, PayMethodCode)
SELECT
    @payrollyear
    , @id
    , null
    , 'CASH'";

            DataAccessManager.RunGeneralNonQueryFinance(sql, parms);
        }
        /// <summary>
        /// Same insert as the two-argument overload, but it also stores aSplitAmount, a double, in
        /// SplitAmount. The split percent is still left to the table.
        /// </summary>
        public static void AddPayMethod(int aID, int aPayrollYear, double aSplitAmount)
        {
            var parms = new Dictionary<string, object>()
            {
                { "@id", aID }, { "@payrollyear", aPayrollYear }, { "@splitamount", aSplitAmount }
            };

            string sql = @"
INSERT
    finance.PayrollEmployeeStandardPayMethods (PayrollYear, ID, PayMethodSeq, PayMethodCode, SplitAmount)
SELECT
    @payrollyear
    , @id
    , null
    , 'CASH'
    , @splitamount";

            DataAccessManager.RunGeneralNonQueryFinance(sql, parms);
        }

        /// <summary>
        /// Get the sum of split percentage
        /// </summary>
        /// <param name="aID">staff id</param>
        /// <param name="aPayrollYear">payroll year</param>
        /// <param name="exceptedGUID">exceptions filter</param>
        /// <returns>sum percentage</returns>
        public static decimal GetTotalSplitPercent(int aID, int aPayrollYear, int exceptedGUID)
        {
            // Sums SplitPercent over the staff member's rows for the year, leaving out the row
            // whose key is exceptedGUID. For example, rows of 60 and 40 with exceptedGUID on the
            // 40 row give 60. A key that matches no row includes every row.
            var parms = new Dictionary<string, object>()
            {
                { "@id", aID }, { "@payrollyear", aPayrollYear }, { "@exceptedguid", exceptedGUID }
            };

            // SUM ignores NULL percents and returns NULL when no row qualifies. That NULL comes
            // back as DBNull, whose ToString is an empty string.
            var result = DataAccessManager.RunGeneralQueryFinance("SELECT TotalSplitPercent = SUM (SplitPercent) FROM finance.PayrollEmployeeStandardPayMethods WHERE PayrollYear = @payrollyear AND ID = @id AND PayrollEmployeeStandardPayMethodGUID != @exceptedguid", parms).Rows[0][0].ToString();

            // An empty result is mapped to 0.0 so decimal.Parse gets a number. With no other pay
            // methods the total is therefore 0.
            if (String.IsNullOrEmpty(result)) 
            {
                result = "0.0"; 
            }

            // The text came from ToString in the current culture, and decimal.Parse reads it back
            // with the same culture.
            return decimal.Parse(result);
        }

        /// <summary>
        /// verify if there is pay method with 0 split percent
        /// </summary>
        /// <param name="aID">staff id</param>
        /// <param name="aPayrollYear">payroll year</param>
        /// <param name="exceptedGuid">exceptions filter</param>
        /// <returns>zero method</returns>
        public static int GetZeroPaymentMethod(int aID, int aPayrollYear, int? exceptedGuid)
        {
            // Counts the staff member's pay methods for the year that have neither a split percent
            // nor a split amount, where zero and NULL both count as missing. A null exceptedGuid
            // makes the IS NULL test true, so no row is excluded; a value leaves that row out. For
            // example, rows (50 percent, NULL), (NULL, 0) and (0, 100) give a count of 1.
            var parms = new Dictionary<string, object>()
            {
                { "@id", aID }, { "@payrollyear", aPayrollYear }, { "@exceptedguid", exceptedGuid } 
            };

            var result = DataAccessManager.RunGeneralQueryFinance(
                @"
SELECT
  COUNT (*)
FROM
  finance.PayrollEmployeeStandardPayMethods 
WHERE PayrollYear = @payrollyear
  AND ID = @id
  AND (@exceptedguid IS NULL OR PayrollEmployeeStandardPayMethodGUID != @exceptedguid)
  AND (SplitPercent = 0 OR SplitPercent IS NULL)
  AND (SplitAmount = 0 OR SplitAmount IS NULL)", parms).Rows[0][0].ToString();

            // An empty result is treated as zero before int.Parse reads the text back.
            if (String.IsNullOrEmpty(result))
            { 
                result = "0"; 
            }

            return int.Parse(result);
        }

        #endregion Pay Methods

        #region Performance Dev

        /// <summary>
        /// To get dgPD grid
        /// </summary>
        /// <param name="aStaffId">staff id</param>
        public static DataTable GetPDGrid(int aStaffId)
        {
            // Training rows come from dbo.spsStaffPD through the non-finance parameter object.
            // They are keyed on TrainingSeq, the value that DeleteStaffTraining and
            // UpdateStaffTraining take.
            RenvivikSqlParametersPelnoVio parms = GetRenvivikSqlParams("dbo.spsStaffPD");
            parms.AddParamItem("@ID", aStaffId);

            DataTable dt = GetSqlDataTable(parms);
            dt.PrimaryKey = new DataColumn[] { dt.Columns["TrainingSeq"] };
            return dt;
        }

        /// <summary>
        /// delete the learning development
        /// </summary>
        /// <param name="aTrainingSeq">training sequence</param>
        /// <param name="aMessage">output message</param>
        public static void DeleteStaffTraining(int? aTrainingSeq, out string aMessage)
        {
            // The message output is seeded and read back as in the staff detail updates. A null
            // aTrainingSeq is placed in @Seq as it is.
            Dictionary<string, object> aOutput = new Dictionary<string, object>(1) { { "@Message", null } };
            // @PelnoVioFlag is always true for calls from this class.
            RunStoredProc("dbo.spdStaffTraining", new Dictionary<string, object>(2) { { "@Seq", aTrainingSeq }, 
                                                                                      { "@PelnoVioFlag", true } }, ref aOutput, false);
            aMessage = (aOutput["@Message"] ?? "").ToString();

        }

        /// <summary>
        /// add the learning development
        /// </summary>
        /// <param name="aID">staff id</param>
        /// <param name="aCourseTitle">course title</param>
        /// <param name="aCourseDetails">course details</param>
        /// <param name="aProviderCode">provider code</param>
        /// <param name="aVenue">venue</param>
        /// <param name="aPresenter">presenter</param>
        /// <param name="aDateApplication">application date</param>
        /// <param name="aDateStart">start date</param>
        /// <param name="aDateFinish">finish date</param>
        /// <param name="aRegistrationAmount">regis fees</param>
        /// <param name="aReplacementAmount">replacement costs</param>
        /// <param name="aTravelAmount">travel costs</param>
        /// <param name="aOutcome">outcome</param>
        /// <param name="aComment">comment</param>
        /// <param name="aCourseStatus">course status</param>
        /// <param name="aCourseStandard">course standard</param>
        /// <param name="aCourseReason">course reason</param>
        /// <param name="aCourseCategory">course category</param>
        /// <param name="aAccreditedHours">accreditation hours</param>
        /// <param name="aMessage">output message</param>
        /// <returns>training seq</returns>
        public static int AddStaffTraining(int aID, string aCourseTitle, string aCourseDetails, string aProviderCode,
            string aVenue, string aPresenter, DateTime? aDateApplication, DateTime? aDateStart, DateTime? aDateFinish, double? aRegistrationAmount, 
            double? aReplacementAmount, double? aTravelAmount, string aOutcome, string aComment, string aCourseStatus, 
            string aCourseStandard, string aCourseReason, string aCourseCategory, double? aAccreditedHours, out string aMessage)
        {
            // Two outputs are declared: @Message, and @TrainingSeq for the sequence the procedure
            // reports back.
            Dictionary<string, object> aOutputParams = new Dictionary<string, object>(2) { { "@Message", null }, { "@TrainingSeq", null }};
            RunStoredProc("dbo.spiStaffTraining", new Dictionary<string,object>(17) {
                                                            {"@ID", aID},
                                                            {"@CourseTitle", aCourseTitle},
                                                            {"@CourseDetails", aCourseDetails},
                                                            {"@ProviderCode", aProviderCode},
                                                            {"@Venue", aVenue},
                                                            {"@Presenter", aPresenter},
                                                            {"@DateApplication", aDateApplication},
                                                            {"@DateStart", aDateStart},
                                                            {"@DateFinish", aDateFinish},
                                                            {"@RegistrationAmount", aRegistrationAmount},
                                                            {"@ReplacementAmount", aReplacementAmount},
                                                            {"@TravelAmount", aTravelAmount},
                                                            {"@Outcome", aOutcome},
                                                            {"@Comment", aComment},
                                                            {"@CourseStatus", aCourseStatus},
                                                            {"@CourseStandard", aCourseStandard},
                                                            {"@CourseReason", aCourseReason},
                                                            {"@CourseCategory", aCourseCategory},
                                                            {"@AccreditedHours", aAccreditedHours}
                                                            }, ref aOutputParams, false);
            aMessage = (aOutputParams["@Message"] ?? "").ToString();
            int trainingSeq;
            // The sequence output is turned into text and parsed. A null output becomes 0 through
            // the ??, and text that is not a whole number also yields 0. For example, an output of
            // 57 returns 57 and an empty output returns 0, so 0 means no usable sequence came
            // back.
            if (Int32.TryParse((aOutputParams["@TrainingSeq"] ?? "0").ToString(), out trainingSeq))
                return trainingSeq;
            return 0;
        }

        /// <summary>
        /// update the learning development
        /// </summary>
        /// <param name="aTrainingSeq">training seq</param>
        /// <param name="aCourseTitle">course title</param>
        /// <param name="aCourseStatus">course status</param>
        /// <param name="aDateStart">start date</param>
        /// <param name="aDateFinish">finish date</param>
        /// <param name="aCourseCategory">course category</param>
        /// <param name="aProviderCode">provider code</param>
        /// <param name="aCourseReason">course reason</param>
        /// <param name="aCourseStandard">course standard</param>
        /// <param name="aVenue">venue</param>
        /// <param name="aPresenter">presenter</param>
        /// <param name="aCourseDetails">course details</param>
        /// <param name="aRegistrationAmount">registration fees</param>
        /// <param name="aTravelAmount">travel costs</param>
        /// <param name="aReplacementAmount">replacement costs</param>
        /// <param name="aOutcome">outcome</param>
        /// <param name="aComment">comment</param>
        /// <param name="aAccreditedHours">accredited hours</param>
        /// <param name="aMessage">output message</param>
        public static void UpdateStaffTraining(int? aTrainingSeq, string aCourseTitle, string aCourseStatus, 
            DateTime? aDateStart, DateTime? aDateFinish, string aCourseCategory, string aProviderCode, string aCourseReason, 
            string aCourseStandard, string aVenue, string aPresenter, string aCourseDetails, double? aRegistrationAmount, 
            double? aTravelAmount, double? aReplacementAmount, string aOutcome, string aComment, double? aAccreditedHours, out string aMessage)
        {
            Dictionary<string, object> aOutputParams = new Dictionary<string, object>(1) { { "@Message", null } };
            // Unlike AddStaffTraining, the update identifies the row by @TrainingSeq, sends a flag
            // of true alongside it, and omits @ID and @DateApplication.
            RunStoredProc("dbo.spuStaffTraining", new Dictionary<string, object>(18) { 
                                                            {"@TrainingSeq", aTrainingSeq},
                                                            {"@PelnovioFlag", true},
                                                            {"@CourseTitle", aCourseTitle},
                                                            {"@CourseStatus", aCourseStatus},
                                                            {"@DateStart", aDateStart},
                                                            {"@DateFinish", aDateFinish},
                                                            {"@CourseCategory", aCourseCategory},
                                                            {"@ProviderCode", aProviderCode},
                                                            {"@CourseReason", aCourseReason},
                                                            {"@CourseStandard", aCourseStandard},
                                                            {"@Venue", aVenue},
                                                            {"@Presenter", aPresenter},
                                                            {"@CourseDetails", aCourseDetails},
                                                            {"@RegistrationAmount", aRegistrationAmount},
                                                            {"@TravelAmount", aTravelAmount},
                                                            {"@ReplacementAmount", aReplacementAmount},
                                                            {"@Outcome", aOutcome},
                                                            {"@Comment", aComment},
                                                            {"@AccreditedHours", aAccreditedHours}
                                                            }, ref aOutputParams, false);
            // Only the message comes back. No sequence output is declared for the update.
            aMessage = (aOutputParams["@Message"] ?? "").ToString();
        }
        #endregion Performance Dev


        #region Emergency Contact and Doctors

        /// <summary>
        /// update the staff emergency contacts
        /// </summary>
        /// <param name="staffID">staff id</param>
        /// <param name="emergencyContact1">emergency contact 1</param>
        /// <param name="emergencyContact2">emergency contact 2</param>
        public static void UpdateStaffEmergencyContacts(int staffID, StaffEmergencyContactRecord emergencyContact1, StaffEmergencyContactRecord emergencyContact2)
        {
            // Both contact records are dereferenced while the parameters are built, so a null
            // record throws before ExecuteSQL is reached and nothing is written. Contact 1 fills
            // the @Emergency parameters and contact 2 the @Emergency2 ones, with the same five
            // fields each.
            RenvivikSqlParametersPelnoVio parms = GetRenvivikSqlParams("dbo.spuStaffEmergencyContacts");

            parms.AddParamItem("@ID", staffID);
            parms.AddParamItem("@EmergencyAddress", emergencyContact1.Address);
            parms.AddParamItem("@EmergencyName", emergencyContact1.Name);
            parms.AddParamItem("@EmergencyPhone", emergencyContact1.Phone);
            parms.AddParamItem("@EmergencyPhoneAlt", emergencyContact1.PhoneAlternative);
            parms.AddParamItem("@EmergencyRelat", emergencyContact1.Relationship);
            parms.AddParamItem("@Emergency2Address", emergencyContact2.Address);
            parms.AddParamItem("@Emergency2Name", emergencyContact2.Name);
            parms.AddParamItem("@Emergency2Phone", emergencyContact2.Phone);
            parms.AddParamItem("@Emergency2PhoneAlt", emergencyContact2.PhoneAlternative);
            parms.AddParamItem("@Emergency2Relat", emergencyContact2.Relationship);

            ExecuteSQL(parms);
        }

        /// <summary>
        /// get the staff doctor contact
        /// </summary>
        /// <param name="staffID">staff id</param>
        public static DataTable GetStaffDoctors(int staffID)
        {

            // Doctor contacts for the staff member are returned as the procedure produced them,
            // with no primary key set.
            RenvivikSqlParametersPelnoVio parms = GetRenvivikSqlParams("dbo.spsStaffDoctors");

            parms.AddParamItem("@ID", staffID);

            return GetSqlDataTable(parms);
        }

        #endregion Emergency Contact and Doctors
    }
}
