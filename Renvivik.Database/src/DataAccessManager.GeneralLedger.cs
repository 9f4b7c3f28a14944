/*
 * Wraps finance and task stored procedures behind static calls that build a parameter set, run it
 * and turn the result into plain .NET values. Each method starts from GetRenvivikSqlParamsFinance
 * for finance-schema procedures or GetRenvivikSqlParams for dbo procedures, then adds named
 * parameters. Methods that need output parameters call ExecuteSQL and read them by name only after
 * it returns. Methods that need rows call GetSqlDataTable or GetSqlDataSet. Several general ledger
 * lookups share finance.spGeneralLedgerSet and differ only in which parameters they send. No state
 * is kept between calls.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using Renvivik.Common;
using Renvivik.Model;
using Renvivik.Extensions;
using Renvivik.Common.SynComPort;
using Renvivik.Common.PelnoVio;
using System.ComponentModel;

namespace Renvivik.Database
{
    public static partial class DataAccessManager
    {
        #region Methods

        /// <summary>
        /// Fills the model's Out* string properties from the procedure's output parameters and
        /// returns the same instance the caller passed in, so the caller's object is changed as
        /// well.
        /// </summary>
        public static GetCalcTaxAndExtendedPriceModel GetCalcTaxAndExtendedPrice(GetCalcTaxAndExtendedPriceModel model)
        {
            // The ten input values go in first and eight output slots follow; every output is read
            // back by name, so the order of the output registrations does not matter.
            RenvivikSqlParametersPelnoVio renvivikParams = GetRenvivikSqlParamsFinance("finance.spgCalcTaxAndExtendedPrice");
            renvivikParams.AddParamItem("@PricesIncludeTaxFlag", model.PricesIncludeTaxFlag);
            renvivikParams.AddParamItem("@InclExclTaxFlag", model.InclExclTaxFlag);
            renvivikParams.AddParamItem("@QuantitySold", model.QuantitySold);
            renvivikParams.AddParamItem("@UnitPrice", model.UnitPrice);
            renvivikParams.AddParamItem("@OriginalTaxCode", model.OriginalTaxCode);
            renvivikParams.AddParamItem("@TaxCode", model.TaxCode);
            renvivikParams.AddParamItem("@Discount1AmountIn", model.Discount1AmountIn);
            renvivikParams.AddParamItem("@Discount1PercentIn", model.Discount1PercentIn);
            renvivikParams.AddParamItem("@Discount2AmountIn", model.Discount2AmountIn);
            renvivikParams.AddParamItem("@Discount2PercentIn", model.Discount2PercentIn);
            // The null value only reserves the output slot; its direction is what makes the
            // procedure's result come back into the parameter set.
            renvivikParams.AddParamItem("@Discount2AmountOut", null, ParameterDirection.Output);
            renvivikParams.AddParamItem("@Discount1AmountOut", null, ParameterDirection.Output);
            renvivikParams.AddParamItem("@ExtendedPrice", null, ParameterDirection.Output);
            renvivikParams.AddParamItem("@TaxFreePrice", null, ParameterDirection.Output);
            renvivikParams.AddParamItem("@TaxAmount", null, ParameterDirection.Output);
            renvivikParams.AddParamItem("@TaxAmountInclOrExcl", null, ParameterDirection.Output);
            renvivikParams.AddParamItem("@ExtendedPriceInclOrExcl", null, ParameterDirection.Output);
            renvivikParams.AddParamItem("@TaxFreePriceInclOrExcl", null, ParameterDirection.Output);

            // ExecuteSQL must run before any OutputParamValue call, because the output values
            // exist only after execution.
            ExecuteSQL(renvivikParams);
            // Each output is stored as text through ToString, so numeric formatting is left to
            // whatever the returned object produces, and the model keeps strings rather than
            // decimals.
            model.OutDiscount2AmountOut = renvivikParams.OutputParamValue("@Discount2AmountOut").ToString();
            model.OutDiscount1AmountOut = renvivikParams.OutputParamValue("@Discount1AmountOut").ToString();
            model.OutExtendedPrice = renvivikParams.OutputParamValue("@ExtendedPrice").ToString();
            model.OutTaxFreePrice = renvivikParams.OutputParamValue("@TaxFreePrice").ToString();
            model.OutTaxAmount = renvivikParams.OutputParamValue("@TaxAmount").ToString();
            model.OutExtendedPriceInclOrExcl = renvivikParams.OutputParamValue("@ExtendedPriceInclOrExcl").ToString();
            model.OutTaxFreePriceInclOrExcl = renvivikParams.OutputParamValue("@TaxFreePriceInclOrExcl").ToString();
            model.OutTaxAmountInclOrExcl = renvivikParams.OutputParamValue("@TaxAmountInclOrExcl").ToString();

            return model;
        }

        public static bool ForeignCurrencyEnabledFlag()
        {
            // Reads the first row of the finance configuration result and expects at least one
            // row; an empty table makes Rows[0] throw. A value that IToBool cannot turn into a
            // bool yields the false fallback passed here.
            return GetSqlDataTable(GetRenvivikSqlParamsFinance("finance.spsFinanceConfigSettings")).Rows[0][
                "ForeignCurrencyEnabledFlag"].IToBool(false);
        }

        /// <summary>
        /// Returns a DataSet rather than a DataTable so every result set the totals procedure
        /// produces reaches the caller.
        /// </summary>
        public static DataSet GetPurchaseOrderAuthorisationDataSet(int orderNumber)
        {
            RenvivikSqlParametersPelnoVio renvivikParams = GetRenvivikSqlParamsFinance("finance.spsPurchaseOrderGetTotals");
            renvivikParams.AddParamItem("@OrderNumber", orderNumber);
            // @PelnoVioFlag is always true on this path.
            renvivikParams.AddParamItem("@PelnoVioFlag", true);

            return GetSqlDataSet(renvivikParams);
        }

        public static DataTable GetPurchaseOrderAuthoriseStaffDetails(string businessUnitCode, int userID)
        {
            RenvivikSqlParametersPelnoVio renvivikParams = GetRenvivikSqlParamsFinance("finance.spsPurchaseOrderAuthoriseStaff");
            renvivikParams.AddParamItem("@BusinessUnitCode", businessUnitCode);
            renvivikParams.AddParamItem("@ID", userID);
            renvivikParams.AddParamItem("@PelnoVioFlag", true);

            return GetSqlDataTable(renvivikParams);
        }

        /// <summary>
        /// Returns the first column of the first row as text, or an empty string when the procedure
        /// gives no table or no rows, so callers can treat an empty string as "no answer".
        /// </summary>
        public static string CheckOrderWithinGLYear(int OrderNumber)
        {
            RenvivikSqlParametersPelnoVio renvivikParams = GetRenvivikSqlParamsFinance("finance.spsCheckOrderWithinGLYear");
            renvivikParams.AddParamItem("@OrderNumber", OrderNumber);
            DataTable dtReturnValue = GetSqlDataTable(renvivikParams);
            if (dtReturnValue == null || dtReturnValue.Rows.Count == 0)
            {
                return string.Empty;
            }
            else
            {
                // IToString("") is given an empty string as its fallback, matching the empty
                // result of the no-rows branch above.
                return dtReturnValue.Rows[0][0].IToString("");
            }
        }

        /// <summary>
        /// Get the last general ledger code and year used for a purchase order or requisition
        /// </summary>
        /// <param name="businessUnitCode">Business Unit Code for the search</param>
        /// <param name="creditorID">Creditor ID for the search</param>
        public static DataTable GetPurchaseOrdersRequisitionLastGL(string businessUnitCode, int creditorID)
        {
            // Both the business unit code and creditor ID are passed through as given, with no
            // check for null or zero.
            RenvivikSqlParametersPelnoVio renvivikParams = GetRenvivikSqlParamsFinance("finance.spsPurchaseOrdersRequisitionLastGL");
            renvivikParams.AddParamItem("@BusinessUnitCode", businessUnitCode);
            renvivikParams.AddParamItem("@CreditorID", creditorID);

            return GetSqlDataTable(renvivikParams);
        }

        #endregion

        /// <summary>
        /// Runs an inline scalar SQL function instead of a stored procedure. The single field is
        /// converted with IToBool, with false as the fallback.
        /// </summary>
        public static bool GetIsPayrollEncrypted()
        {
            return ReturnSingleField("SELECT dbo.fnIsPayrollEncrypted()", false).IToBool(false);
        }


        /// <summary>
        /// Turns the procedure's text message into a status code: -1 when the message, lowercased,
        /// equals "invalid password" and 0 for any other message.
        /// </summary>
        public static int GetPayrollAuthenticate(string password)
        {
            RenvivikSqlParametersPelnoVio renvivikParams = GetRenvivikSqlParamsFinance("finance.spgPayrollAuthenticate");
            renvivikParams.AddParamItem("@Password", password);
            // VerifyFlag and RefreshFlag are both sent as 0 on every call, so callers cannot
            // change how the procedure treats the password.
            renvivikParams.AddParamItem("@VerifyFlag", 0);
            renvivikParams.AddParamItem("@RefreshFlag", 0);
            renvivikParams.AddParamItem("@Message", null, ParameterDirection.Output);
            ExecuteSQL(renvivikParams);
            // Lowercasing lets "Invalid Password" or "INVALID PASSWORD" both map to -1. Any other
            // wording, including an empty message, maps to 0.
            return renvivikParams.OutputParamValue("@Message").ToString().ToLower() == "invalid password" ? -1 : 0;
        }

        #region General Ledger

        /// <summary>
        /// Search over all ledger rows: each criterion from the model is forwarded as given, and
        /// the procedure decides how empty or null criteria filter the result.
        /// </summary>
        public static DataTable GetGeneralLedgerAll(int userID, GeneralLedgerSearchCriteriaModel glSearch)
        {
            RenvivikSqlParametersPelnoVio renvivikParams = GetRenvivikSqlParamsFinance("finance.spGeneralLedgerSet");
            renvivikParams.AddParamItem("@ID", userID);
            renvivikParams.AddParamItem("@GLYear", glSearch.Year);
            renvivikParams.AddParamItem("@GLCode", glSearch.Code);
            renvivikParams.AddParamItem("@GLDescription", glSearch.Description);
            renvivikParams.AddParamItem("@ActiveFlag", glSearch.Active);
            renvivikParams.AddParamItem("@GLCOACode", glSearch.COACode);
            renvivikParams.AddParamItem("@CostCentreCode", glSearch.CostCentre);
            renvivikParams.AddParamItem("@GLDivisionCode", glSearch.Division);
            renvivikParams.AddParamItem("@GovernmentReturnCategory", glSearch.GovernmentReturnCategory);
            renvivikParams.AddParamItem("@GLSubAllocationCode", glSearch.SubAllocationCode);
            return GetSqlDataTable(renvivikParams);
        }

        public static DataTable GetGeneralLedgerDetail(int glYear, string glCode)
        {
            RenvivikSqlParametersPelnoVio renvivikParams = GetRenvivikSqlParamsFinance("finance.spGeneralLedgerSet");
            renvivikParams.AddParamItem("@GLYear", glYear);
            renvivikParams.AddParamItem("@GLCode", glCode);
            renvivikParams.AddParamItem("@Count", 1);
            return GetSqlDataTable(renvivikParams);
        }

        /// <summary>
        /// Looks a row up by its sequence number. GLCode and GLYear are sent as DBNull explicitly
        /// so the shared procedure receives them as database nulls rather than values.
        /// </summary>
        public static DataTable GetGeneralLedgerDetailBySeq(int glSeq)
        {
            RenvivikSqlParametersPelnoVio renvivikParams = GetRenvivikSqlParamsFinance("finance.spGeneralLedgerSet");
            renvivikParams.AddParamItem("@GeneralLedgerSeq", glSeq);
            renvivikParams.AddParamItem("@GLCode", DBNull.Value);
            renvivikParams.AddParamItem("@GLYear", DBNull.Value);
            return GetSqlDataTable(renvivikParams);
        }

        public static string GetGeneralLedgerGLCode(int glSeq)
        {
            RenvivikSqlParametersPelnoVio renvivikParams = GetRenvivikSqlParamsFinance("finance.spGeneralLedgerSet");
            renvivikParams.AddParamItem("@GeneralLedgerSeq", glSeq);
            renvivikParams.AddParamItem("@GLCode", DBNull.Value);
            renvivikParams.AddParamItem("@GLYear", DBNull.Value);
            renvivikParams.AddParamItem("@Count", 1);
            return GetSqlDataTable(renvivikParams).Rows[0]["GLCode"].ToString();
        }

        public static int GetGeneralLedgerDefaultYear()
        {
            // The direct (int) cast needs the GLYear column to come back as a boxed int. A DBNull
            // or another numeric type such as long or decimal throws InvalidCastException, and an
            // empty result throws at Rows[0].
            return (int)GetSqlDataTable(GetRenvivikSqlParamsFinance("finance.spsGLDefaultYear")).Rows[0]["GLYear"];
        }

        /// <summary>
        /// Passes year and code straight to the running balance procedure and returns its rows
        /// unchanged.
        /// </summary>
        public static DataTable GetGeneralLedgerBudgetMonthRunningBalance(int glYear, string glCode)
        {
            RenvivikSqlParametersPelnoVio renvivikParams = GetRenvivikSqlParamsFinance("finance.spgGLBudgetMonthRunningBalance");
            renvivikParams.AddParamItem("@GLYear", glYear);
            renvivikParams.AddParamItem("@GLCode", glCode);
            return GetSqlDataTable(renvivikParams);
        }

        /// <summary>
        /// Returns the monthly budget rows and also passes back one scalar through the out
        /// parameter, read from an output parameter of the same procedure call.
        /// </summary>
        public static DataTable GetGeneralLedgerMonthlyBuget(int glYear, string glCode, out decimal purchaseOrderOutstandingLastYear)
        {
            RenvivikSqlParametersPelnoVio renvivikParams = GetRenvivikSqlParamsFinance("finance.spsGeneralLedgerMonthlyBudgets");
            renvivikParams.AddParamItem("@GLYear", glYear);
            renvivikParams.AddParamItem("@GLCode", glCode);
            renvivikParams.AddParamItem("@PurchaseOrderOutstandingLastYear", null, ParameterDirection.Output);

            // GetSqlDataTable runs the procedure, so the output parameter can be read right after
            // it without a separate ExecuteSQL call.
            DataTable r = GetSqlDataTable(renvivikParams);
            object po = renvivikParams.OutputParamValue("@PurchaseOrderOutstandingLastYear");
            // A null reference becomes 0. Any other value is turned into text and parsed with
            // decimal.Parse, so "1250.50" gives 1250.50m. Text that is not a number makes Parse
            // throw.
            purchaseOrderOutstandingLastYear = po == null ? 0 : decimal.Parse(po.IToString());
            return r;
        }

        /// <summary>
        /// Returns the actual journal rows for one ledger year and code.
        /// </summary>
        public static DataTable GetGeneralLedgerJournalActual(int glYear, string glCode)
        {
            RenvivikSqlParametersPelnoVio renvivikParams = GetRenvivikSqlParamsFinance("finance.spsGLJournalsActual");
            renvivikParams.AddParamItem("@GLYear", glYear);
            renvivikParams.AddParamItem("@GLCode", glCode);
            return GetSqlDataTable(renvivikParams);
        }

        /// <summary>
        /// Calls spsGeneralLedgerBudgetTotals, which is a different procedure from
        /// spsGeneralLedgerBudgetsTotal in the next method despite the close names, so the two are
        /// not interchangeable.
        /// </summary>
        public static DataTable GetGeneralLedgerBudgetTotals(int glYear, string glCode)
        {
            RenvivikSqlParametersPelnoVio renvivikParams = GetRenvivikSqlParamsFinance("finance.spsGeneralLedgerBudgetTotals");
            renvivikParams.AddParamItem("@GLYear", glYear);
            renvivikParams.AddParamItem("@GLCode", glCode);
            return GetSqlDataTable(renvivikParams);
        }

        /// <summary>
        /// Calls the singular "BudgetsTotal" procedure. Keep this name apart from the BudgetTotals
        /// call above when changing either one.
        /// </summary>
        public static DataTable GetGeneralLedgerBudgetsTotal(int glYear, string glCode)
        {
            RenvivikSqlParametersPelnoVio renvivikParams = GetRenvivikSqlParamsFinance("finance.spsGeneralLedgerBudgetsTotal");
            renvivikParams.AddParamItem("@GLYear", glYear);
            renvivikParams.AddParamItem("@GLCode", glCode);
            return GetSqlDataTable(renvivikParams);
        }

        /// <summary>
        /// Returns posting rows for one ledger year and code.
        /// </summary>
        public static DataTable GetGeneralLedgerPostings(int glYear, string glCode)
        {
            RenvivikSqlParametersPelnoVio renvivikParams = GetRenvivikSqlParamsFinance("finance.spsGeneralLedgerPostings");
            renvivikParams.AddParamItem("@GLYear", glYear);
            renvivikParams.AddParamItem("@GLCode", glCode);
            return GetSqlDataTable(renvivikParams);
        }

        /// <summary>
        /// Sorting is done by the procedure: sortField names the column and reverseSortOrderFlag
        /// flips the order. The filter values, including a creditorID of 0, are forwarded without
        /// any check here.
        /// </summary>
        public static DataTable GetGeneralLedgerJournals(int glYear, string glCode, string sortField, bool reverseSortOrderFlag, string glCOACode, string costCentreCode, string glDivisionCode, int creditorID, string glSubAllocationCode)
        {
            RenvivikSqlParametersPelnoVio renvivikParams = GetRenvivikSqlParamsFinance("finance.spsGeneralLedgerJournals");
            renvivikParams.AddParamItem("@GLYear", glYear);
            renvivikParams.AddParamItem("@GLCode", glCode);
            renvivikParams.AddParamItem("@SortField", sortField);
            renvivikParams.AddParamItem("@ReverseSortOrderFlag", reverseSortOrderFlag);
            renvivikParams.AddParamItem("@GLCOACode", glCOACode);
            renvivikParams.AddParamItem("@CostCentreCode", costCentreCode);
            renvivikParams.AddParamItem("@GLDivisionCode", glDivisionCode);
            renvivikParams.AddParamItem("@CreditorID", creditorID);
            renvivikParams.AddParamItem("@GLSubAllocationCode", glSubAllocationCode);
            return GetSqlDataTable(renvivikParams);
        }

        /// <summary>
        /// Each filter on the purchase order model is forwarded as given, and the three flags
        /// choose which complete orders, incomplete orders and requisitions the procedure includes.
        /// </summary>
        public static DataTable GetGeneralLedgerPurchaseOrders(PurchaseOrderGeneralLedgerModel po)
        {
            RenvivikSqlParametersPelnoVio renvivikParams = GetRenvivikSqlParamsFinance("finance.spsGeneralLedgerPurchOrdDetail");
            renvivikParams.AddParamItem("@GLYear", po.GLYear);
            renvivikParams.AddParamItem("@GLCode", po.GLCode);
            renvivikParams.AddParamItem("@BusinessUnitCode", po.BusinessUnitCode);
            renvivikParams.AddParamItem("@ShowCompleteOrdersFlag", po.ShowCompleteOrdersFlag);
            renvivikParams.AddParamItem("@ShowIncompleteOrdersFlag", po.ShowIncompleteOrdersFlag);
            renvivikParams.AddParamItem("@IncludeRequisitionsFlag", po.IncludeRequisitionsFlag);

            return GetSqlDataTable(renvivikParams);
        }

        #endregion

        public static DataTable GetCustomAlertIcons(int idValue)
        {
            RenvivikSqlParametersPelnoVio renvivikParams = GetRenvivikSqlParams("dbo.spsStudentCustomIcons");
            renvivikParams.AddParamItem("@ID", idValue);
            return GetSqlDataTable(renvivikParams);
        }

        public static DataTable GetCustomAlertIcons(string csvValue)
        {
            RenvivikSqlParametersPelnoVio renvivikParams = GetRenvivikSqlParams("dbo.spsStudentCustomIcons");
            renvivikParams.AddParamItem("@ID", 0);
            renvivikParams.AddParamItem("@IDCSV", csvValue);
            return GetSqlDataTable(renvivikParams);
        }

        /// <summary>
        /// Get task record
        /// </summary>
        /// <param name="userID">UserID</param>
        /// <param name="allocatedToMeFlag">Allocated to me</param>
        /// <param name="completedFlag">Completed tasks</param>
        /// <param name="originatedByMeFlag">Originated by me</param>
        /// <param name="showSubTasksFlag">Show subtasks</param>
        /// <returns>Task</returns>
        public static DataTable GetTaskList(int userID,
                                            bool allocatedToMeFlag,
                                            bool completedFlag,
                                            bool originatedByMeFlag,
                                            bool showSubTasksFlag
                                            )
        {
            // Uses the dbo helper rather than the finance one because the task procedures live in
            // the dbo schema.
            RenvivikSqlParametersPelnoVio renvivikParams = GetRenvivikSqlParams("dbo.spsTasks");
            renvivikParams.AddParamItem("@UserID", userID);
            renvivikParams.AddParamItem("@AllocatedToMeFlag", allocatedToMeFlag);
            // completedFlag is sent under the procedure name @CompleteFlag, not @CompletedFlag.
            renvivikParams.AddParamItem("@CompleteFlag", completedFlag);
            renvivikParams.AddParamItem("@OriginatedByMeFlag", originatedByMeFlag);
            // The sort field is fixed to DueDate and templates are always left out
            // (@ShowTemplatesFlag 0); callers cannot change either.
            renvivikParams.AddParamItem("@CurrentSortFieldName", "DueDate");
            renvivikParams.AddParamItem("@ShowSubTasksFlag", showSubTasksFlag);
            renvivikParams.AddParamItem("@ShowTemplatesFlag", 0);
            return GetSqlDataTable(renvivikParams);

        }

        /// <summary>
        /// add task
        /// </summary>
        /// <param name="tasksSeq">tasksSeq</param>
        /// <param name="parentTasksSeq">Parent Task</param>
        /// <param name="description"> Description</param>
        /// <param name="dueDate"> dueDate</param>
        /// <param name="startDate">Start Date</param>
        /// <param name="closedDate">Closed dateFlag</param>
        /// <param name="comments"> Comment</param>
        /// <param name="originatorID"> Originator</param>
        /// <param name="allocatedToID"> Allocated task id</param>
        /// <param name="originalEstimateHours">Original estimated hours</param>
        /// <param name="currentEstimateHours">Current estimate hours</param>
        /// <param name="elapsedHours">elapsed hours</param>
        /// <param name="statusCode">status Code</param>
        /// <param name="taskTemplatesSeq">Task template sequence</param>
        /// <param name="markClosedFlag">Is it a closed flag</param>
        /// <param name="resource">resource</param>
        /// <param name="entryKey">entry Key</param>
        /// <returns>Task sequence number</returns>
        public static int AddTask(int? tasksSeq,
                                    int? parentTasksSeq,
                                    string description,
                                    DateTime? dueDate,
                                    DateTime? startDate,
                                    DateTime? closedDate,
                                    string comments,
                                    int? originatorID,
                                    int? allocatedToID,
                                    decimal? originalEstimateHours,
                                    decimal? currentEstimateHours,
                                    decimal? elapsedHours,
                                    string statusCode,
                                    int? taskTemplatesSeq,
                                    bool markClosedFlag,
                                    string resource,
                                    string entryKey)
        {
            // Sends every task field and reads the new or saved sequence back from @TasksSeqOut
            // after execution.
            RenvivikSqlParametersPelnoVio renvivikParams = GetRenvivikSqlParams("dbo.spiTasks");
            renvivikParams.AddParamItem("@TasksSeq", tasksSeq);
            // Because parentTasksSeq is nullable, the lifted comparison is false for null as well
            // as for 0 or negative values. In those cases @ParentTasksSeq is left out entirely, so
            // the procedure uses its own default. For example, 15 is sent, while null and 0 are
            // not.
            if (parentTasksSeq > 0)
            {
                renvivikParams.AddParamItem("@ParentTasksSeq", parentTasksSeq);
            }
            renvivikParams.AddParamItem("@Description", description);
            renvivikParams.AddParamItem("@DueDate", dueDate);
            renvivikParams.AddParamItem("@StartDate", startDate);
            renvivikParams.AddParamItem("@ClosedDate", closedDate);
            // The comments argument goes to @Comment, and originatorID goes to @OriginatedByID.
            renvivikParams.AddParamItem("@Comment", comments);
            renvivikParams.AddParamItem("@OriginatedByID", originatorID);
            renvivikParams.AddParamItem("@AllocatedToID", allocatedToID);
            renvivikParams.AddParamItem("@OriginalEstimateHours", originalEstimateHours);
            renvivikParams.AddParamItem("@CurrentEstimateHours", currentEstimateHours);
            renvivikParams.AddParamItem("@ElapsedHours", elapsedHours);
            renvivikParams.AddParamItem("@StatusCode", statusCode);
            renvivikParams.AddParamItem("@TaskTemplatesSeq", taskTemplatesSeq);
            renvivikParams.AddParamItem("@MarkClosedFlag", markClosedFlag);
            renvivikParams.AddParamItem("@Resource", resource);
            renvivikParams.AddParamItem("@EntryKey", entryKey);
            renvivikParams.AddParamItem("@TasksSeqOut", null, ParameterDirection.Output);

            ExecuteSQL(renvivikParams);
            // IToInt is given 0 as its fallback for an output value that cannot be turned into an
            // int.
            return renvivikParams.OutputParamValue("@TasksSeqOut").IToInt(0);
        }

        /// <summary>
        /// Add task from template
        /// </summary>
        /// <param name="taskTemplatesSeq">Task Template Sequence</param>
        /// <param name="parentTasksSeq">Parent Task</param>
        /// <param name="resource">Resource</param>
        /// <param name="resourceKey">Resource Key</param>
        /// <returns>Task sequence number</returns>
        public static int AddTaskFromTemplate(int taskTemplatesSeq, int parentTasksSeq, string resource, string resourceKey)
        {
            // Creates a task from a template and returns the sequence the procedure writes to
            // @TasksSeq.
            RenvivikSqlParametersPelnoVio renvivikParams = GetRenvivikSqlParams("dbo.spiTaskFromTemplate");
            renvivikParams.AddParamItem("@TaskTemplatesSeq", taskTemplatesSeq);
            // A parentTasksSeq of 0 or less leaves @ParentTasksSeq unset, which is how callers
            // create a top-level task.
            if (parentTasksSeq > 0)
            {
                renvivikParams.AddParamItem("@ParentTasksSeq", parentTasksSeq);
            }
            renvivikParams.AddParamItem("@Resource", resource);
            // resourceKey is sent as @EntryKey, the same procedure parameter AddTask fills from
            // its entryKey argument.
            renvivikParams.AddParamItem("@EntryKey", resourceKey);
            renvivikParams.AddParamItem("@TasksSeq", null, ParameterDirection.Output);

            ExecuteSQL(renvivikParams);
            object outputSeq = renvivikParams.OutputParamValue("@TasksSeq");
            // A DBNull output, when the procedure did not assign a sequence, maps to 0. Any other
            // value goes through Convert.ToInt32.
            if (outputSeq != DBNull.Value)
            {
                return Convert.ToInt32(outputSeq);
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Delete task
        /// </summary>
        /// <param name="tasksSeq">Tasks Sequence</param>
        /// <param name="userID">UserID</param>
        /// <param name="verifyOnlyFlag">Verify Only Flag</param>
        public static string DeleteTask(int tasksSeq, int userID, bool verifyOnlyFlag)
        {
            // The task sequence is sent as @BeginningTasksSeq. With verifyOnlyFlag true, the
            // procedure is asked only to check and report, and its text answer comes back through
            // @Message.
            RenvivikSqlParametersPelnoVio renvivikParams = GetRenvivikSqlParams("dbo.spdTasks");
            renvivikParams.AddParamItem("@BeginningTasksSeq", tasksSeq);
            renvivikParams.AddParamItem("@UserID", userID);
            renvivikParams.AddParamItem("@VerifyOnlyFlag", verifyOnlyFlag);
            renvivikParams.AddParamItem("@Message", null, ParameterDirection.Output);
            ExecuteSQL(renvivikParams);
            // The message text is returned as is. Callers have to read the text to tell success
            // from a refusal, because no status code is returned.
            return renvivikParams.OutputParamValue("@Message").ToString();
        }


        /// <summary>
        /// Get task template record
        /// </summary>
        /// <param name="showSubTasksFlag">Show subtasks</param>
        /// <param name="forSelectFlag">For select</param>
        /// <returns>Task Template</returns>
        public static DataTable GetTaskTemplates(
                                            bool showSubTasksFlag,
                                            bool forSelectFlag
                                            )
        {
            // Both flags are forwarded directly to select which templates the procedure returns.
            RenvivikSqlParametersPelnoVio renvivikParams = GetRenvivikSqlParams("dbo.spsTaskTemplates");
            renvivikParams.AddParamItem("@ShowSubTasksFlag", showSubTasksFlag);
            renvivikParams.AddParamItem("@ForSelectFlag", forSelectFlag);
            return GetSqlDataTable(renvivikParams);

        }

        /// <summary>
        /// add or update task template
        /// </summary>
        /// <param name="taskTemplatesSeq">taskTemplatesSeq</param>
        /// <param name="tasksSeq"> tasksSeq</param>
        /// <param name="templateName"> template Name</param>
        /// <param name="allocateToID">Allocated to ID</param>
        /// <param name="clearAllocateToIDFlag"> Clear allocate to ID Flag</param>
        /// <param name="resource">Resource</param>
        /// <param name="linkRequiredFlag"> Link Required Flag</param>
        /// <param name="publicFlag">Public Flag</param>
        /// <param name="estimatedDuration">Estimated Duration</param>
        /// <param name="estimatedUnits">Estimated Units</param>
        /// <param name="comment"> Comment</param>
        /// <param name="errorMessage"> Error Message</param>
        /// <returns>taskTemplatesSeq</returns>
        public static int AddTaskTemplates(int taskTemplatesSeq, 
                                    int tasksSeq, 
                                    string templateName,
                                    int allocateToID,
                                    bool clearAllocateToIDFlag,
                                    string resource,
                                    bool linkRequiredFlag,
                                    bool publicFlag,
                                    double estimatedDuration,
                                    string estimatedUnits,
                                    string comment,
                                    out string errorMessage)
        {
            // Adds or updates a template. The procedure reports its result through two outputs:
            // the template sequence and an error message.
            RenvivikSqlParametersPelnoVio renvivikParams = GetRenvivikSqlParams("dbo.spiTaskWorkflowTemplates");
            renvivikParams.AddParamItem("@TasksSeq", tasksSeq);
            renvivikParams.AddParamItem("@TemplateName", templateName);
            // An allocateToID of 0 or less leaves @AllocateToID unset; removing an allocation is
            // requested through clearAllocateToIDFlag instead.
            if (allocateToID>0)
            {
                renvivikParams.AddParamItem("@AllocateToID", allocateToID);
            }
            renvivikParams.AddParamItem("@ClearAllocateToIDFlag", clearAllocateToIDFlag);
            renvivikParams.AddParamItem("@Resource", resource);
            renvivikParams.AddParamItem("@LinkRequiredFlag", linkRequiredFlag);
            renvivikParams.AddParamItem("@PublicFlag", publicFlag);
            renvivikParams.AddParamItem("@EstimatedDuration", estimatedDuration);
            renvivikParams.AddParamItem("@EstimatedUnits", estimatedUnits);
            renvivikParams.AddParamItem("@Comment", comment);
            // The caller's taskTemplatesSeq is registered on an Output-direction parameter, and
            // the value read back after execution is what this method returns.
            renvivikParams.AddParamItem("@TaskTemplatesSeq", taskTemplatesSeq, ParameterDirection.Output);
            renvivikParams.AddParamItem("@ErrorMessage", null, ParameterDirection.Output);

            ExecuteSQL(renvivikParams);
            // errorMessage is set from the output before the return statement. Callers should
            // check it alongside the returned sequence, because both come from the same execution.
            errorMessage = renvivikParams.OutputParamValue("@ErrorMessage").ToString();
            return Convert.ToInt32(renvivikParams.OutputParamValue("@TaskTemplatesSeq"));
        }


    }
}
