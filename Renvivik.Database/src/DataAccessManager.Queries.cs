/*
 * Builds a parameter object for each request and runs it through one of three settings families:
 * the main one, Finance or Media, each from its own GetRenvivikSqlParams variant. The SQL text or
 * procedure name and any input parameters are loaded onto that object, then it goes to
 * RenvivikSqlServerConnect or to the local helpers GetSqlDataTableFromQuery, GetSqlDataTable,
 * GetSqlDataSet and ExecuteSQL. Optional callbacks receive the same parameter object, and where
 * they run in that sequence decides which of their changes survive. WaitForSQLServer polls a
 * configuration value until the server answers or the time limit passes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using log4net;
using Renvivik.Common;
using Renvivik.Database.Connect;
using Renvivik.Extensions;
using Renvivik.Interface;
using Renvivik.Interface.DataAccessManager;
using Renvivik.Model;
using Renvivik.Model.DataAccessManager;
using DatabaseType = Renvivik.Common.RenvivikCommon.DatabaseType;

namespace Renvivik.Database
{
    public static partial class DataAccessManager
    {
        /// <summary>
        ///  Waits for SQL server on-line.
        /// </summary>
        /// <param name="aConn">A connection properties.</param>
        /// <param name="aSleepFor">A time span to wait.</param>
        /// <param name="aGiveUpAfter">A time span to give up waiting.</param>
        /// <param name="aOnLog">An action for logging.</param>
        public static void WaitForSQLServer(ConnectionProperties aConn, TimeSpan aSleepFor, TimeSpan aGiveUpAfter, Action<string> aOnLog)
        {
            // Counts failed attempts for the log only; it is pre-incremented inside the catch, so
            // the first failure is logged as attempt #1.
            Int32 i = 0;
            // Local clock time; the deadline is computed from this start rather than from a
            // countdown.
            var lStart = System.DateTime.Now;
            string lClientCode = "";
            // The loop exits only on a non-empty client code or on the give-up break. The sleep
            // happens only in the catch, so an empty result without an exception is retried
            // straight away.
            while (lClientCode.IIsNullOrEmpty())
            {
                // The deadline is checked before each attempt. For example, with aGiveUpAfter of
                // 30s and aSleepFor of 10s, attempts start near 0s, 10s, 20s and 30s, and the next
                // check past 30s gives up.
                if (lStart.Add(aGiveUpAfter) < System.DateTime.Now)
                {
                    aOnLog?.Invoke($"Still cant connect to DB after {aGiveUpAfter} - Giving up.");
                    // Leaves quietly: the method returns void and throws nothing, so the log
                    // message is the only sign that the server never answered.
                    break;
                }
                try
                {
                    // Reading this configuration value serves as the connectivity probe; success
                    // means the query ran and produced a non-empty string.
                    lClientCode = GetConfigValue("SYSTEM|INSTALL|CLIENTCODE", aConn).IToString("");
                }
                catch (Exception lException)
                {
                    // Only the stack trace is logged, not the exception message.
                    aOnLog?.Invoke($"Exception occurred when attempting to get list of Provider IDs. This is attempt #{++i} - will try again in {aSleepFor} Stack Trace: {lException.StackTrace}");
                    // Blocks the calling thread for the full interval before the next deadline
                    // check.
                    System.Threading.Thread.Sleep(aSleepFor);
                }
            }
        }

        //-----------------------------
        /// <summary>
        /// Get the SQL Data source to be returned.
        /// </summary>
        /// <param name="approleCookie">Out approle cookie</param>
        public static SqlConnection GetSqlConnection(out byte[] approleCookie)
        {
            // Uses the default connection settings. The cookie is read from param only after
            // GetSqlDataSource has run with it, so the caller gets whatever that call leaves on
            // param.
            var param = GetRenvivikSqlParams();
            var slqDB = RenvivikSqlServerConnect.GetSqlDataSource(param);
            approleCookie = param.ApproleCookie;
            return slqDB;
        }

        /// <summary>
        /// Same as the parameterless overload, but built from the given connection; the empty first
        /// argument means no procedure name.
        /// </summary>
        public static SqlConnection GetSqlConnection(IConnectionPropertiesReadOnly  conn, out byte[] approleCookie)
        {
            var param = GetRenvivikSqlParams("", conn);
            var slqDB = RenvivikSqlServerConnect.GetSqlDataSource(param);
            approleCookie = param.ApproleCookie;
            return slqDB;
        }

        /// <summary>
        /// The callback runs before ClientMachineName is set, so any value it puts there is
        /// overwritten. This is the only overload here that sets the client machine name.
        /// </summary>
        public static SqlConnection GetSqlConnection(IConnectionPropertiesReadOnly conn, out byte[] approleCookie, Action<RenvivikSqlParametersPelnoVio> OnGotSqlParameter)
        {
            var param = GetRenvivikSqlParams("", conn);
            OnGotSqlParameter?.Invoke(param);
            param.ClientMachineName = GetClientComputerName();
            var slqDB = RenvivikSqlServerConnect.GetSqlDataSource(param);
            approleCookie = param.ApproleCookie;
            return slqDB;
        }
        /// <summary>
        /// Finance settings family with default connection; the cookie is taken after the data
        /// source is opened, as in the main overloads.
        /// </summary>
        public static SqlConnection GetSqlConnectionFinance( out byte[] approleCookie)
        {
            var param = GetRenvivikSqlParamsFinance();
            var slqDB = RenvivikSqlServerConnect.GetSqlDataSource(param);
            approleCookie = param.ApproleCookie;
            return slqDB;
        }

        /// <summary>
        /// Finance settings family built from an explicit connection.
        /// </summary>
        public static SqlConnection GetSqlConnectionFinance( ConnectionProperties conn, out byte[] approleCookie)
        {
            var param = GetRenvivikSqlParamsFinance("", conn);
            var slqDB = RenvivikSqlServerConnect.GetSqlDataSource(param);
            approleCookie = param.ApproleCookie;
            return slqDB;
        }


        /// <summary>
        /// Media settings family with default connection.
        /// </summary>
        public static SqlConnection GetSqlConnectionMedia(out byte[] approleCookie)
        {
            var param = GetRenvivikSqlParamsMedia();
            var slqDB = RenvivikSqlServerConnect.GetSqlDataSource(param);
            approleCookie = param.ApproleCookie;
            return slqDB;
        }
        /// <summary>
        /// Media settings family built from an explicit connection.
        /// </summary>
        public static SqlConnection GetSqlConnectionMedia( ConnectionProperties conn, out byte[] approleCookie)
        {
            var param = GetRenvivikSqlParamsMedia("", conn);
            var slqDB = RenvivikSqlServerConnect.GetSqlDataSource(param);
            approleCookie = param.ApproleCookie;
            return slqDB;
        }

        /// <summary>
        /// Closing is delegated to the same class that opened the connection.
        /// </summary>
        public static void CloseSqlConnection(IDbConnection aSqlConn)
        {
            RenvivikSqlServerConnect.CloseSqlDataSource(aSqlConn);
        }

        /// <summary>
        /// Runs with the approle flag left false.
        /// </summary>
        public static DataTable RunGeneralQuery(string aSQLquery)
        {
            return RunGeneralQuery(aSQLquery, false);
        }

        public static DataTable RunGeneralQuery(string aSQLquery, Boolean aIgnoreApproleFlag)
        {
            var param = GetRenvivikSqlParams();
            // IgnoreApproleFlag is set only through this overload; every other entry point keeps
            // the default from GetRenvivikSqlParams.
            param.IgnoreApproleFlag = aIgnoreApproleFlag;
            param.SQLText = aSQLquery;
            return GetSqlDataTableFromQuery(param);
        }
        /// <summary>
        /// Unlike the Query methods, the pairs go to AddParams without an IAny check, so a null or
        /// empty sequence is passed through as given.
        /// </summary>
        public static DataTable RunGeneralQuery(string aSQLQuery, IEnumerable<KeyValuePair<string, object>> aParamInputValuePairs)
        {
            var param = GetRenvivikSqlParams();
            param.SQLText = aSQLQuery;
            param.AddParams(aParamInputValuePairs, ParameterDirection.Input);
            return GetSqlDataTableFromQuery(param);
        }
        /// <summary>
        /// Params-array form of the previous overload; calling it with no pairs passes an empty
        /// array to AddParams.
        /// </summary>
        public static DataTable RunGeneralQuery(string aSQLQuery, params KeyValuePair<string, object>[] aParamInputValuePairs)
        {
            var param = GetRenvivikSqlParams();
            param.SQLText = aSQLQuery;
            param.AddParams(aParamInputValuePairs, ParameterDirection.Input);
            return GetSqlDataTableFromQuery(param);
        }


        /// <summary>
        /// Plain SQL text against an explicit connection, with no parameters.
        /// </summary>
        public static DataTable RunGeneralQuery(string sqlQuery, IConnectionPropertiesReadOnly conn)
        {
            var param = GetRenvivikSqlParams("", conn);
            param.SQLText = sqlQuery;
            return GetSqlDataTableFromQuery(param);
        }


        /// <summary>
        /// Executes the stored procedure and return an IEnumerable.
        /// </summary>
        /// <typeparam name="T">The type of the typed items within the returned IEnumerable.</typeparam>
        /// <param name="procName">Name of the stored procedure.</param>
        /// <param name="conn">A renvivik connection properties object.</param>
        /// <param name="sqlParams">An enumerable of KeyValuePair containing the parameters necessary for the stored procedure.</param>
        /// <returns>An IEnumerable of type T.</returns>
        public static IEnumerable<T> Query<T>(string procName, IConnectionPropertiesReadOnly conn, IEnumerable<KeyValuePair<string, object>> sqlParams = null)
        {
            // AddParams is skipped when sqlParams is null or empty, so the default argument is
            // valid.
            var param = GetRenvivikSqlParams(procName, conn);
            if (sqlParams.IAny())
            { param.AddParams(sqlParams, ParameterDirection.Input); }
            return RenvivikSqlServerConnect.Query<T>(param);
        }



        /// <summary>
        /// Untyped result. The text is also passed in the slot the other overloads use for a
        /// procedure name. The two assignments below are what turn the request into plain command
        /// text.
        /// </summary>
        public static IEnumerable<object> Query(string sqlText, IConnectionPropertiesReadOnly conn, IEnumerable<KeyValuePair<string, object>> sqlParams = null)
        {
            var param = GetRenvivikSqlParams(sqlText, conn);
            if (sqlParams.IAny())
            { param.AddParams(sqlParams, ParameterDirection.Input); }
            param.SQLText = sqlText;
            param.StoredProcName = ""; // Not reading from a stored proc, so clear this.
            return RenvivikSqlServerConnect.Query(param);
        }


        /// <summary>
        /// Typed form of the untyped Query above; it makes the same switch to command text.
        /// </summary>
        public static IEnumerable<T> QueryAsCommandText<T>(string sqlText, IConnectionPropertiesReadOnly conn, IEnumerable<KeyValuePair<string, object>> sqlParams = null)
        {
            var param = GetRenvivikSqlParams(sqlText, conn);
            if (sqlParams.IAny())
            { param.AddParams(sqlParams, ParameterDirection.Input); }
            param.SQLText = sqlText;
            param.StoredProcName = ""; // Not reading from a stored proc, so clear this.
            return RenvivikSqlServerConnect.Query<T>(param);
        }

        /// <summary>
        /// Executes the stored procedure and return an IEnumerable.
        /// </summary>
        /// <typeparam name="T">The type of the typed items within the returned IEnumerable.</typeparam>
        /// <param name="procName">Name of the stored procedure.</param>
        /// <param name="conn">A renvivik connection properties object.</param>
        /// <param name="sqlParams">An enumerable of KeyValuePair containing the parameters necessary for the stored procedure.</param>
        /// <returns>An IEnumerable of type T.</returns>
        public static IEnumerable<T> QueryFinance<T>(string procName, IConnectionPropertiesReadOnly conn, IEnumerable<KeyValuePair<string, object>> sqlParams = null)
        {
            // Same as Query<T> with an explicit connection, but uses the Finance settings family.
            var param = GetRenvivikSqlParamsFinance(procName, conn);
            if (sqlParams.IAny())
            { param.AddParams(sqlParams, ParameterDirection.Input); }
            return RenvivikSqlServerConnect.Query<T>(param);
        }


        /// <summary>
        /// Runs a parameter object the caller has fully built, with no defaults added.
        /// </summary>
        public static IEnumerable<T> Query<T>(RenvivikSqlParametersPelnoVio connectionParam)
        {
            return RenvivikSqlServerConnect.Query<T>(connectionParam);
        }


        /// <summary>
        /// The customising callback runs before the input parameters are added, so it cannot see
        /// them; anything it adds is followed by these pairs.
        /// </summary>
        public static IEnumerable<T> Query<T>(string procName, Action<RenvivikSqlParametersPelnoVio> customiseConnectionParam, IEnumerable<KeyValuePair<string, object>> inputParams, IConnectionPropertiesReadOnly conn, Boolean forceReload)
        {
            var param = GetRenvivikSqlParams(procName, conn);
            customiseConnectionParam?.Invoke(param);
            if (inputParams.IAny())
            { param.AddParams(inputParams, ParameterDirection.Input); }

            return RenvivikSqlServerConnect.Query<T>(param);
        }

        /// <summary>
        /// SQLText and StoredProcName are assigned after the callback, so any callback change to
        /// either is overwritten and the request always runs as command text.
        /// </summary>
        public static IEnumerable<T> QueryAsCommandText<T>(string sqlText, Action<RenvivikSqlParametersPelnoVio> customiseConnectionParam, IEnumerable<KeyValuePair<string, object>> inputParams, IConnectionPropertiesReadOnly conn, Boolean forceReload)
        {
            var param = GetRenvivikSqlParams(sqlText, conn);
            customiseConnectionParam?.Invoke(param);
            if (inputParams.IAny())
            { param.AddParams(inputParams, ParameterDirection.Input); }
            param.SQLText = sqlText;
            param.StoredProcName = ""; // Not reading from a stored proc, so clear this.
            return RenvivikSqlServerConnect.Query<T>(param);
        }


        /// <summary>
        /// Executes the stored procedure and return an IEnumerable.
        /// </summary>
        /// <typeparam name="T">The type of the typed items within the returned IEnumerable.</typeparam>
        /// <param name="procName">Name of the stored procedure.</param>
        /// <param name="sqlParams">An enumerable of KeyValuePair containing the parameters necessary for the stored procedure.</param>
        /// <param name="dbType">An enum value representing the database flavour the stored procedure is written for. This parameter will become obsolete once all flavours are merged and SYSTEM set is redundant.</param>
        /// <returns>An IEnumerable of type T.</returns>
        public static IEnumerable<T> Query<T>(string procName, IEnumerable<KeyValuePair<string, object>> sqlParams = null, DatabaseType dbType = DatabaseType.Server)
        {
            // Uses the default connection, with the database type passed through
            // CreateParamInputClass; it defaults to Server.
            var param = GetRenvivikSqlParams(new CreateParamInputClass(procName, dbType));
            if (sqlParams.IAny())
            { param.AddParams(sqlParams, ParameterDirection.Input); }
            return RenvivikSqlServerConnect.Query<T>(param);
        }

        public static IEnumerable<T> Query<T>(string procName, Action<RenvivikSqlParametersPelnoVio> customiseConnectionParam, IEnumerable<KeyValuePair<string, object>> sqlParams)
        {

            // No database type is given here, so CreateParamInputClass supplies its own default;
            // the callback then runs before the parameters are added.
            var param = GetRenvivikSqlParams(new CreateParamInputClass(procName));
            customiseConnectionParam?.Invoke(param);

            if (sqlParams.IAny())
            {
                param.AddParams(sqlParams, ParameterDirection.Input);
            }

            return RenvivikSqlServerConnect.Query<T>(param);
        }

        /// <summary>
        /// Executes the stored procedure and return an IEnumerable.
        /// </summary>
        /// <typeparam name="TReturn">The type returned in the IEnumerable</typeparam>
        /// <typeparam name="TFirst">The type provided by the database call</typeparam>
        /// <typeparam name="TSecond">Another type provided by the database call</typeparam>
        /// <param name="procName">Name of the stored procedure.</param>
        /// <param name="map">A Func describing how child objects are to be linked to the parent object.</param>
        /// <param name="splitOn">A string describing the property upon which to split the parent and the child objects.</param>
        /// <param name="conn">A renvivik connection properties object.</param>
        /// <param name="sqlParams">An enumerable of KeyValuePair containing the parameters necessary for the stored procedure.</param>
        /// <returns>An IEnumerable of type TReturn.</returns>
        public static IEnumerable<TReturn> Query<TFirst, TSecond, TReturn>(string procName, Func<TFirst, TSecond, TReturn> map, string splitOn, ConnectionProperties conn, IEnumerable<KeyValuePair<string, object>> sqlParams = null)
        {

            // Each row is split into a TFirst and a TSecond at the column named by splitOn, and
            // map combines the two into one TReturn item.
            var param = GetRenvivikSqlParams(procName, conn);
            if (sqlParams.IAny())
            { param.AddParams(sqlParams, ParameterDirection.Input); }
            return RenvivikSqlServerConnect.Query<TFirst, TSecond, TReturn>(param, map, splitOn);
        }
        //-----------------------------
        public static DataTable RunGeneralQuery(string aSQLquery, ConnectionProperties aConn, Action<RenvivikSqlParametersPelnoVio> aGotParamCallback)
        {
            // The callback runs after SQLText is set, so it can replace the text or adjust any
            // other setting before execution.
            var param = GetRenvivikSqlParams("", aConn);
            param.SQLText = aSQLquery;

            aGotParamCallback?.Invoke(param);

            return GetSqlDataTableFromQuery(param);
        }

        public static DataTable RunGeneralQuery(string sqlQuery, IReadOnlyDictionary<string, object> paramValuePairs, IConnectionPropertiesReadOnly conn, Action<RenvivikSqlParametersPelnoVio> gotParamCallback = null)
        {
            // The callback runs last, after the parameters are added, so it sees and can change
            // the complete request.
            var param = GetRenvivikSqlParams("", conn);
            param.SQLText = sqlQuery;
            if (paramValuePairs.IAny())
            {
                param.AddParams(paramValuePairs, ParameterDirection.Input);
            }
            gotParamCallback?.Invoke(param);
            return GetSqlDataTableFromQuery(param);
        }
        public static DataTable RunGeneralQueryMedia(string sqlQuery, IReadOnlyDictionary<string, object> paramValuePairs, ConnectionProperties conn, Action<RenvivikSqlParametersPelnoVio> gotParamCallback)
        {
            // Media settings family; the callback order is the same as in the main overload above.
            var param = GetRenvivikSqlParamsMedia("", conn);
            param.SQLText = sqlQuery;
            if (paramValuePairs.IAny())
            {
                param.AddParams(paramValuePairs, ParameterDirection.Input);
            }
            gotParamCallback?.Invoke(param);
            return GetSqlDataTableFromQuery(param);
        }

        public static DataTable RunGeneralQuery(string sqlQuery, IReadOnlyDictionary<string, object> paramInputValuePairs, ref Dictionary<string, object> paramOutputValuePairs, IConnectionPropertiesReadOnly conn)
        {
            // Forwards with no row-updated handler.
            return RunGeneralQuery(sqlQuery, paramInputValuePairs, ref paramOutputValuePairs, conn, null);
        }
        public static DataTable RunGeneralQuery(string sqlQuery, IReadOnlyDictionary<string, object> paramInputValuePairs, ref Dictionary<string, object> paramOutputValuePairs, IConnectionPropertiesReadOnly conn, SqlRowUpdatedEventHandler onRowUpdated)
        {
            // The query text goes only through the first argument here and SQLText is not
            // assigned, unlike the other RunGeneralQuery overloads.
            var param = GetRenvivikSqlParams(sqlQuery, conn);
            param.OnRowUpdated = onRowUpdated;
            // There is no null check, so both dictionaries must be non-null or the foreach throws.
            foreach (var p in paramInputValuePairs)
            {
                param.AddParamItem(p.Key, p.Value);
            }
            foreach (var p in paramOutputValuePairs)
            {
                param.AddParamItem(p.Key, null, ParameterDirection.Output);
            }
            // Output values are read only after execution returns, since the command sets them.
            var dt = GetSqlDataTable(param);
            var outputValuePairs = new Dictionary<string, object>();
            foreach (var p in paramOutputValuePairs)
            {
                outputValuePairs.Add(p.Key, param.OutputParamValue(p.Key));
            }
            // Clearing empties the instance the caller passed in, so any other reference to it
            // also sees it empty; the ref variable then points at the new dictionary.
            paramOutputValuePairs.Clear();
            paramOutputValuePairs = outputValuePairs;
            return dt;
        }

        /// <summary>
        /// Finance settings family, default connection, no parameters.
        /// </summary>
        public static DataTable RunGeneralQueryFinance(string aSQLquery)
        {
            var param = GetRenvivikSqlParamsFinance();
            param.SQLText = aSQLquery;
            return GetSqlDataTableFromQuery(param);
        }
        public static DataTable RunGeneralQueryFinance(string aSQLquery, Dictionary<string, object> aParamInputValuePairs)
        {
            var param = GetRenvivikSqlParamsFinance();
            param.SQLText = aSQLquery;
            // There is no guard here, so a null or empty dictionary goes straight to AddParams.
            param.AddParams(aParamInputValuePairs, ParameterDirection.Input);
            return GetSqlDataTableFromQuery(param);
        }
        /// <summary>
        /// Runs for side effects only; no result is returned.
        /// </summary>
        public static void RunGeneralNonQueryFinance(string aSQLquery)
        {
            var param = GetRenvivikSqlParamsFinance();
            param.SQLText = aSQLquery;
            ExecuteSQL(param);
        }
        public static void RunGeneralNonQueryFinance(string aSQLquery, Dictionary<string, object> aParamInputValuePairs)
        {
            // Both checks run before any settings are built, so a missing query or empty parameter
            // set fails with a plain Exception and nothing is executed.
            if (aSQLquery.IIsNullOrEmpty()) { throw new Exception("aSQLquery is undefined"); }
            if (!aParamInputValuePairs.IAny()) { throw new Exception("aParamInputValuePairs is empty and/or undefined."); }

            var param = GetRenvivikSqlParamsFinance();
            param.AddParams(aParamInputValuePairs, ParameterDirection.Input);
            param.SQLText = aSQLquery;
            ExecuteSQL(param);
        }
        /// <summary>
        /// A null parameter list is allowed. When aReturnDataTable is false the procedure runs
        /// through ExecuteSQL and the method returns null, so callers must not use the result.
        /// </summary>
        public static DataTable RunStoredProc(string aProcName, IEnumerable<KeyValuePair<string, object>> aParamInputValuePairs, bool aReturnDataTable)
        {
            var param = GetRenvivikSqlParams(aProcName);
            if (aParamInputValuePairs != null)
            {
                foreach (var p in aParamInputValuePairs)
                {
                    param.AddParamItem(p.Key, p.Value);
                }
            }
            if (aReturnDataTable)
            {
                return GetSqlDataTable(param);
            }

            ExecuteSQL(param);
            return null;
        }

        /// <summary>
        /// Same flow, but a true flag returns a DataSet from GetSqlDataSet.
        /// </summary>
        public static DataSet RunStoredProcDataSet(string aProcName, IEnumerable<KeyValuePair<string, object>> aParamInputValuePairs, bool aReturnDataTable)
        {
            var param = GetRenvivikSqlParams(aProcName);
            if (aParamInputValuePairs != null)
            {
                foreach (var p in aParamInputValuePairs)
                {
                    param.AddParamItem(p.Key, p.Value);
                }
            }
            if (aReturnDataTable)
            {
                return GetSqlDataSet(param);
            }

            ExecuteSQL(param);
            return null;
        }
        public static DataTable RunStoredProc(string aProcName, Dictionary<string, object> aParamInputValuePairs, bool aReturnDataTable, ConnectionProperties aConn, Action<string> aLog)
        {
            // Explicit connection; otherwise it follows the same run-or-return path as the
            // default-connection overload.
            var param = GetRenvivikSqlParams(aProcName, aConn);

            if (aParamInputValuePairs != null)
            {
                foreach (var p in aParamInputValuePairs)
                {
                    param.AddParamItem(p.Key, p.Value);
                }
            }

            if (aReturnDataTable)
            {
                return GetSqlDataTable(param);
            }

            ExecuteSQL(param);
            return null;
        }

        public static DataTable RunStoredProc(string aProcName, Dictionary<string, object> aParamInputValuePairs, bool aReturnDataTable, ConnectionProperties aConn, Action<RenvivikSqlParametersPelnoVio> aGotParamCallback)
        {
            var param = GetRenvivikSqlParams(aProcName, aConn);

            if (aParamInputValuePairs != null)
            {
                foreach (var p in aParamInputValuePairs)
                {
                    param.AddParamItem(p.Key, p.Value);
                }
            }

            // The callback runs after the input parameters are added and before execution, so it
            // can inspect or change them.
            aGotParamCallback?.Invoke(param);

            if (aReturnDataTable)
            {
                return GetSqlDataTable(param);
            }

            ExecuteSQL(param);
            return null;
        }

        public static DataTable RunStoredProc(string procName, Dictionary<string, object> inputParams, bool returnDataTable = false, ConnectionProperties conn = null)
        {
            // conn defaults to null and is passed through unchanged; the IAny guard skips the loop
            // for a null or empty dictionary.
            var param = GetRenvivikSqlParams(procName, conn);
            if (inputParams.IAny())
            {
                foreach (var p in inputParams)
                {
                    param.AddParamItem(p.Key, p.Value);
                }
            }
            if (returnDataTable)
            {
                return GetSqlDataTable(param);
            }

            ExecuteSQL(param);
            return null;
        }
    }
}
