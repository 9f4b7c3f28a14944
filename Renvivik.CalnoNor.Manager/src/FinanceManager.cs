/*
 * Static facade over finance data. The finance configuration dictionary is kept in a
 * session-scoped cache, and statement, receipt and transaction history requests are forwarded to
 * SynComPortDataAccessManager. It also looks up a receipt stationery code for a posting number
 * with an inline SQL query.
 */
using System.Data;
using System.Collections.Generic;
using Renvivik.Database;
using System.Web.UI;

namespace Renvivik.CalnoNor.Manager
{
    public class FinanceManager
    {
        public static IDictionary<string, object> GetFinanceConfig()
        {
            var key = CacheManager.GenerateKey("FinanceManager", "GetFinanceConfig");
            // The as-cast gives null both when nothing is cached and when the cached item is not a
            // dictionary, and either case reloads the config.
            var config = CacheManager.Get(key) as IDictionary<string, object>;
            if (config == null)
            {
                config = SynComPortDataAccessManager.GetFinanceConfig();
                // The config is stored under the same key so later calls can be served from the
                // cache instead of the data layer.
                CacheManager.Insert(key, config, CacheScope.Session);
            }
            return config;
        }

        public static object GetFinanceConfig(string aKey)
        {
            IDictionary<string, object> dict = GetFinanceConfig();
            // The indexer throws KeyNotFoundException when aKey is not in the config.
            return dict[aKey];
        }

        public static DataTable GetDebtorStatementHistory(int debtorID,int debtorStudentID, int showForMonth, int showForYear, bool lastNumberStatmentIssueFlag, int lastNumberStatmentIssueValue)
        {
            // Unlike returnReceiptHistory, the user ID comes from LoginManager rather than from a
            // parameter.
            return
                    SynComPortDataAccessManager.GetDebtorStatementHistory(debtorID, debtorStudentID, showForMonth, showForYear, lastNumberStatmentIssueFlag, lastNumberStatmentIssueValue, LoginManager.GetUserID());
        }

        public static DataTable returnReceiptHistory(int debtorID, int debtorStudentID, int userID, int showForMonth, int showForYear, bool lastNumberReceiptIssueFlag, int lastNumberReceiptIssueValue)
        {
            return SynComPortDataAccessManager.ReturnReceiptHistory(debtorID, debtorStudentID, userID, showForMonth, showForYear, lastNumberReceiptIssueFlag, lastNumberReceiptIssueValue);
        }

        public static DataTable ReturnTransactionHistory(int debtorID, int debtorStudentID, int showForMonth, int showForYear, bool lastNumberReceiptIssueFlag, int lastNumberReceiptIssueValue)
        {
            return SynComPortDataAccessManager.ReturnTransactionHistory(debtorID, debtorStudentID,showForMonth,showForYear, lastNumberReceiptIssueFlag, lastNumberReceiptIssueValue);
        }

        public static DataTable returnTransactionHistoryForSingleStatement(int debtorID, int debtorStudentID, int statementID)
        {
            return SynComPortDataAccessManager.returnTransactionHistoryForSingleStatement(debtorID, debtorStudentID, statementID);
        }

        public static void DeleteTempDebtorStatTable()
        {
            SynComPortDataAccessManager.RunStoredProc("spdDebtorStatements", null, false);
        }

         public static string GetReceiptStationeryCode(string postingNumber)
        {
            long postingNumberValue;
            // Only a parsed long is concatenated into the SQL, so input such as "12a" returns a
            // single space without querying.
            if (!long.TryParse(postingNumber, out postingNumberValue))
            {
                return " ";
            }

            DataTable dt = SynComPortDataAccessManager.RunGeneraFinancelQuery("SELECT (ISNULL (ReceiptStationeryCode, ' ')) AS  ReceiptStationeryCode FROM finance.GeneralLedgerPostingControl g "
                                                                              + "LEFT JOIN finance.BankingConfig b ON (g.BankCode = b.BankCode) WHERE g.PostingNumber = " + postingNumberValue);

            // A missing posting gives the same single-space result, and ISNULL also yields a space
            // when the join finds no banking row.
            if (dt.Rows.Count == 0)
            {
                return " ";
            }
            else
            {
                return dt.Rows[0][0].ToString();
            }
        }

         public static void GenerateDebtorStatements(int uid, int sid, int stid, out string aErrorMsg)
         {
             // The out parameter must be assigned before the method returns.
             aErrorMsg = "";
         }
    }
}
