/*
 * Builds and runs finance queries against the finance schema, caches configuration values and the
 * default ledger year at application scope, and turns payroll passwords into a digit string for
 * checking. Text that goes into SQL passes through SqlLiteral or SqlIdentifier first. Most ledger
 * methods pass their arguments straight to DataAccessManager. GetFieldFinanceConfig sits under
 * GetPayrollEncryptedFlag, and both of its overloads share one cache entry for each field name.
 */
using System;
using System.Data;
using System.Linq;
using System.Web.Configuration;
using Renvivik.Model;
using Renvivik.Extensions;
using Renvivik.Database;
using Renvivik.Utilities;

namespace Renvivik.Manager
{
    public static class FinanceManager
    {
        /// <summary>
        /// Doubles each single quote so that a value can sit inside a quoted SQL literal, so
        /// O'Brien becomes O''Brien. A null input is returned as null and joins into the query text
        /// as an empty string.
        /// </summary>
        private static string SqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Wraps a column name in brackets and doubles any closing bracket, so the name stays a
        /// single identifier; a]b becomes [a]]b]. A null value would throw, which is why callers
        /// reject null or empty names first.
        /// </summary>
        private static string SqlIdentifier(string value)
        {
            return "[" + value.Replace("]", "]]") + "]";
        }

        public static string GetDefaultBussinesUnit(string Username)
        {
            return DataAccessManager.ReturnSingleFieldFinance("SELECT BusinessUnitCode FROM finance.BusinessUnitUsers WHERE LoginName = '" + SqlLiteral(Username) + "' AND DefaultBusinessUnitFlag = 1").ToString();
        }

        public static string GetPurchaseOrderAuthoriser(string Username, string BusinessUnitCode)
        {
            return DataAccessManager.ReturnSingleFieldFinance("SELECT PurchaseOrderAuthoriserFlag FROM finance.BusinessUnitUsers WHERE LoginName = '" + SqlLiteral(Username) + "' AND BusinessUnitCode = '" + SqlLiteral(BusinessUnitCode) + "'").ToString();
        }

        public static object GetFieldFinanceConfig(string FieldName)
        {
            if (StringX.IIsNullOrEmpty(FieldName, true))
            {
                return null;
            }

            // The field name is part of the key, so each config column gets its own
            // application-wide entry that the uncached overload never refreshes.
            string appKey = CacheManager.GenerateApplicationKey("FinanceManager", "GetfFieldFinanceConfig", new string[] { FieldName });
            object cacheData = CacheManager.Get(appKey, true);
            if (cacheData == null)
            {
                // The value is stored as a string, so callers convert it themselves, as
                // GetPayrollEncryptedFlag does.
                cacheData = DataAccessManager.ReturnSingleFieldFinance("SELECT " + SqlIdentifier(FieldName) + " FROM finance.FinanceConfig").ToString();
                CacheManager.Add(appKey, cacheData, CacheScope.Application);
            }
            return cacheData;
        }

        public static object GetFieldFinanceConfig(string FieldName, bool UseCacheFlag)
        {
            if (StringX.IIsNullOrEmpty(FieldName, true))
            {
                return null;
            }

            // With the flag false the database is read directly, and the cached entry is neither
            // read nor updated.
            if (UseCacheFlag)
            {
                return GetFieldFinanceConfig(FieldName);
            }
            else
            {
                return DataAccessManager.ReturnSingleFieldFinance("SELECT " + SqlIdentifier(FieldName) + " FROM finance.FinanceConfig").ToString();
            }
        }

        /// <summary>
        /// PayrollEncryptedFlag is controlled in FinanceConfig (SQL).
        /// </summary>
        public static bool GetPayrollEncryptedFlag(bool UseCacheFlag = true)
        {
            // IToBool is given false as the fallback value.
            return GetFieldFinanceConfig("PayrollEncryptedFlag", UseCacheFlag).IToBool(false);
        }

        public static string EncryptPayrollPassword(string Password)
        {
            int number = 0;
            int number2;
            string strNumber = "";
            string temppass = "";

            string username = SessionManager.Model.UserName;

            // Weights each character code by the number of characters after it, so the last
            // character adds nothing. For the name "ab" this gives 97*1 + 98*0 = 97. A null user
            // name throws here.
            for (int i = 0; i <= username.Length - 1; i++)
            {
                number += (Int32)username[i] * (username.Length - (i + 1));
            }

            // Joins the user name, a 0x01 separator, the password length as a single character,
            // the password and the current time to the minute. The result therefore changes from
            // minute to minute.
            Password = username + (char)0x01 + ((char)Password.Length).ToString() + Password + System.DateTime.Now.ToString("MMM dd yyyy hh:mmtt");

            for (int i = 0; i <= Password.Length - 1; i++)
            {
                // Each character code plus 20 plus its one-based position is multiplied by the
                // name weight; with weight 97, a first character 'a' gives (97+20+1)*97 = 11446.
                number2 = ((int)Password[i] + 20 + (i + 1)) * number;
                // The digits are reversed, so 11446 becomes 64411, and each group is followed by
                // the letter O as a separator.
                char[] charArray = number2.ToString().ToCharArray();
                Array.Reverse(charArray);
                strNumber = (new string(charArray));

                temppass = temppass + strNumber + "O";
            }

            return temppass;
   
        }

        public static int GetPayrollAuthenticate(string encryptedPassword)
        {
             return DataAccessManager.GetPayrollAuthenticate(encryptedPassword);
         }

        public static string GetCannotAccessFinanceTabInnerHtml()
        {
            return StringX.IFormat("You do not have permission to access the {0}, therefore the contents of this tab have been hidden.<br /><br />Please contact your System Adminstrator if permission is required", new object[] { SessionManager.Model.ConfigFileDatabase.FinanceEntityDescription });
        }

        public static DataTable GetGeneralLedgerAll(int userID, GeneralLedgerSearchCriteriaModel glSearch)
        {
            return DataAccessManager.GetGeneralLedgerAll(userID, glSearch);
        }

        public static DataTable GetGeneralLedgerDetail(int glYear, string glCode)
        {
            return DataAccessManager.GetGeneralLedgerDetail(glYear, glCode);
        }

        public static DataTable GetGeneralLedgerDetailBySeq(int glSeq)
        {
            return DataAccessManager.GetGeneralLedgerDetailBySeq(glSeq);
        }

        public static string GetGeneralLedgerGLCode(int glSeq)
        {
            return DataAccessManager.GetGeneralLedgerGLCode(glSeq);
        }

        public static int GetGeneralLedgerDefaultYear()
        {
            int defaultYear = 0;
            // The year is cached once for the whole application and is read back through IToInt.
            string appKey = CacheManager.GenerateApplicationKey("FinanceManager", "GetGeneralLedgerDefaultYear");
            object cacheData = CacheManager.Get(appKey, true);
            if (cacheData == null)
            {
                defaultYear = DataAccessManager.GetGeneralLedgerDefaultYear();
                CacheManager.Add(appKey, defaultYear, CacheScope.Application);
            }
            else
            {
                defaultYear = cacheData.IToInt();
            }
            return defaultYear;
        }

        public static DataTable GetGeneralLedgerBudgetMonthRunningBalance(int glYear, string glCode)
        {
            return DataAccessManager.GetGeneralLedgerBudgetMonthRunningBalance(glYear, glCode);
        }

        public static DataTable GetGeneralLedgerMonthlyBudgets(int glYear, string glCode)
        {
            // The out value is thrown away, so this overload gives callers only the table.
            decimal purchaseOrderOutstandingLastYear = -1;
            return DataAccessManager.GetGeneralLedgerMonthlyBuget(glYear, glCode, out purchaseOrderOutstandingLastYear);
        }

        public static DataTable GetGeneralLedgerMonthlyBudgets(int glYear, string glCode, out decimal purchaseOrderOutstandingLastYear)
        {
            return DataAccessManager.GetGeneralLedgerMonthlyBuget(glYear, glCode, out purchaseOrderOutstandingLastYear);
        }

        public static DataTable GetGeneralLedgerJournalActual(int glYear, string glCode)
        {
            return DataAccessManager.GetGeneralLedgerJournalActual(glYear, glCode);
        }

        public static DataTable GetGeneralLedgerBudgetTotals(int glYear, string glCode)
        {
            return DataAccessManager.GetGeneralLedgerBudgetTotals(glYear, glCode);
        }

        public static DataTable GetGeneralLedgerBudgetsGrandTotal(int glYear, string glCode)
        {
            return DataAccessManager.GetGeneralLedgerBudgetsTotal(glYear, glCode);
        }

        public static DataTable GetGeneralLedgerJournals(int glYear, string glCode, string sortField, Boolean reverseSortOrderFlag, string glCOACode, string costCentreCode, string glDivisionCode, int creditorID, string glSubAllocationCode)
        {
            return DataAccessManager.GetGeneralLedgerJournals(glYear, glCode, sortField, reverseSortOrderFlag, glCOACode, costCentreCode, glDivisionCode, creditorID, glSubAllocationCode);
        }

        public static DataTable GetGeneralLedgerPostings(int glYear, string glCode)
        {
            return DataAccessManager.GetGeneralLedgerPostings(glYear, glCode);
        }

        public static DataTable GetGeneralLedgerPurchaseOrders(PurchaseOrderGeneralLedgerModel po)
        {
            return DataAccessManager.GetGeneralLedgerPurchaseOrders(po);
        }

    }
}
