/*
 * Wraps stored-procedure calls, ad-hoc SQL text and single-value lookups against several
 * connection families: the default one, a Finance one and a Media one. Every method follows one
 * path: a GetRenvivikSqlParams* factory builds a parameter object, input and output items are
 * added to it, and then GetSqlDataTable, GetSqlDataSet, GetSqlDataTableFromQuery or ExecuteSQL
 * runs it. Output values are read back with OutputParamValue after execution and copied into the
 * caller's dictionary. The ReturnSingleField family sits on top of RunGeneralQuery, returns the
 * first cell of the first row, and can cache that cell in the HTTP session keyed by the SQL text.
 */
namespace Renvivik.Database
{
    using System.Linq;
    using System.Collections.Generic;
    using System.Data;
    using System.Web;
    using System.Web.SessionState;
    using Renvivik.Common;
    using Renvivik.Extensions;
    using Renvivik.Interface;
    using Renvivik.Model;

    public static partial class DataAccessManager
    {
        /// <summary>
        /// Runs a procedure on the default connection; aReturnDataTable picks between reading a
        /// result table and a non-query run, and the method returns null in the non-query case.
        /// Output values replace the caller's dictionary through the ref parameter.
        /// </summary>
        public static DataTable RunStoredProc(string aProcName,
            Dictionary<string, object> aParamInputValuePairs, bool aParamInputIncludeNullValue,
            ref Dictionary<string, object> aParamOutputValuePairs, bool aReturnDataTable)
        {
            RenvivikSqlParametersPelnoVio quatavioParams = GetRenvivikSqlParams(aProcName);

            // With aParamInputIncludeNullValue false, entries whose value is null are dropped
            // rather than sent. For example, {a=1, b=null} adds only a.
            aParamInputValuePairs.Where(kv => aParamInputIncludeNullValue || kv.Value != null)
                                 .ToList()
                                 .ForEach(p => quatavioParams.AddParamItem(p.Key, p.Value));

            // Each output key is registered with its current dictionary value as the starting
            // value, and the direction is Output.
            aParamOutputValuePairs.ToList()
                                  .ForEach(p => quatavioParams.AddParamItem(
                                                           p.Key,
                                                           p.Value,
                                                           ParameterDirection.Output));

            DataTable outputDataTable = null;
            if (aReturnDataTable)
            {
                outputDataTable = GetSqlDataTable(quatavioParams);
            }
            else
            {
                ExecuteSQL(quatavioParams);
            }

            var tempOut = new Dictionary<string, object>();
            // Output values can only be read after execution, so this loop must stay after the run
            // above. Keys come from a dictionary, so they are unique and Add cannot collide.
            aParamOutputValuePairs.ToList().ForEach(p => tempOut.Add(p.Key, quatavioParams.OutputParamValue(p.Key)));
            // Clearing empties the caller's original dictionary object, so any other reference to
            // it sees no entries. The ref assignment then hands the caller the new dictionary.
            aParamOutputValuePairs.Clear();
            aParamOutputValuePairs = tempOut;

            return outputDataTable;
        }

        /// <summary>
        /// Same flow as the previous overload, but the parameter object is built for the supplied
        /// connection instead of the default one.
        /// </summary>
        public static DataTable RunStoredProc(string aProcName,
            Dictionary<string, object> aParamInputValuePairs, bool aParamInputIncludeNullValue,
            ref Dictionary<string, object> aParamOutputValuePairs, bool aReturnDataTable, ConnectionProperties aConn)
        {
            RenvivikSqlParametersPelnoVio quatavioParams = GetRenvivikSqlParams(aProcName, aConn);

            // add inputs
            aParamInputValuePairs.Where(kv => aParamInputIncludeNullValue || kv.Value != null)
                                 .ToList()
                                 .ForEach(p => quatavioParams.AddParamItem(p.Key, p.Value));

            // add outputs
            aParamOutputValuePairs.ToList()
                                  .ForEach(p => quatavioParams.AddParamItem(
                                                           p.Key,
                                                           p.Value,
                                                           ParameterDirection.Output));

            DataTable outputDataTable = null;
            if (aReturnDataTable)
            {
                outputDataTable = GetSqlDataTable(quatavioParams);
            }
            else
            {
                ExecuteSQL(quatavioParams);
            }

            // put output params in output pair
            var tempOut = new Dictionary<string, object>();
            aParamOutputValuePairs.ToList().ForEach(p => tempOut.Add(p.Key, quatavioParams.OutputParamValue(p.Key)));
            aParamOutputValuePairs.Clear();
            aParamOutputValuePairs = tempOut;

            return outputDataTable;
        }

        /// <summary>
        /// Always fetches a DataSet. No null filter is applied to inputs, so null values are passed
        /// through as parameters.
        /// </summary>
        public static DataSet RunStoredProc(string aProcName, Dictionary<string, object> aParamInputValuePairs,
            ref Dictionary<string, object> aParamOutputValuePairs, ConnectionProperties aConn)
        {
            RenvivikSqlParametersPelnoVio quatavioParams = GetRenvivikSqlParams(aProcName, aConn);

            // add inputs
            if (aParamInputValuePairs.IAny())
            {
                aParamInputValuePairs.ToList().ForEach(p => quatavioParams.AddParamItem(p.Key, p.Value));
            }

            // add outputs
            if (aParamOutputValuePairs.IAny())
            {
                aParamOutputValuePairs.ToList().ForEach(p => quatavioParams.AddParamItem(
                                                                p.Key,
                                                                p.Value,
                                                                ParameterDirection.Output));
            }

            // No non-query branch exists here, so the procedure is always run through
            // GetSqlDataSet.
            DataSet outputDataSet = GetSqlDataSet(quatavioParams);

            // put output params in output pair
            var tempOut = new Dictionary<string, object>();
            aParamOutputValuePairs.ToList().ForEach(p => tempOut.Add(p.Key, quatavioParams.OutputParamValue(p.Key)));
            aParamOutputValuePairs.Clear();
            aParamOutputValuePairs = tempOut;

            return outputDataSet;
        }

        /// <summary>
        /// Convenience overload that fixes include-null to false, so null-valued inputs are
        /// omitted.
        /// </summary>
        public static DataTable RunStoredProc(string aProcName, Dictionary<string, object> aParamInputValuePairs,
            ref Dictionary<string, object> aParamOutputValuePairs, bool aReturnDataTable)
        {
            return RunStoredProc(aProcName, aParamInputValuePairs, false, ref aParamOutputValuePairs, aReturnDataTable);
        }

        /// <summary>
        /// Uses the Finance parameter factory and always returns a DataTable. It takes inputs only,
        /// and aAddNullParamItems works like the include-null flag above.
        /// </summary>
        public static DataTable RunStoredProcFinance(string aProcName,
            Dictionary<string, object> aParamInputValuePairs, bool aAddNullParamItems)
        {
            RenvivikSqlParametersPelnoVio quatavioParams = GetRenvivikSqlParamsFinance(aProcName);

            aParamInputValuePairs.Where(kv => aAddNullParamItems || kv.Value != null)
                                 .ToList()
                                 .ForEach(kv => quatavioParams.AddParamItem(kv.Key, kv.Value));

            return GetSqlDataTable(quatavioParams);
        }        
        
        /// <summary>
        /// Same as the Finance table call, but returns every result set as a DataSet.
        /// </summary>
        public static DataSet RunStoredProcFinanceDataSet(string aProcName,
            Dictionary<string, object> aParamInputValuePairs, bool aAddNullParamItems)
        {
            RenvivikSqlParametersPelnoVio quatavioParams = GetRenvivikSqlParamsFinance(aProcName);

            aParamInputValuePairs.Where(kv => aAddNullParamItems || kv.Value != null)
                                 .ToList()
                                 .ForEach(kv => quatavioParams.AddParamItem(kv.Key, kv.Value));

            return GetSqlDataSet(quatavioParams);
        }

        /// <summary>
        /// Records used to map database names and schema names to codes, taken from the Value of
        /// m_synDatabases.
        /// </summary>
        public static IEnumerable<SpsSynDatabasesRecord> SynDatabases
        {
            get { return m_synDatabases.Value; }
        }

        /// <summary>
        /// Returns the Code of the first record whose DatabaseName equals the argument exactly, or
        /// null when none match.
        /// </summary>
        public static string GetDatabaseCode(string aDatabaseName)
        {
            IEnumerable<SpsSynDatabasesRecord> outputEnumerable = SynDatabases.Where(r => r.DatabaseName == aDatabaseName);

            return !outputEnumerable.IAny() ? null : outputEnumerable.First().Code;
        }

        /// <summary>
        /// Same lookup as GetDatabaseCode, but matching SchemaName. If two records share a schema,
        /// the first one enumerated wins.
        /// </summary>
        public static string GetDatabaseCodeFromSchema(string aDatabaseSchema)
        {
            IEnumerable<SpsSynDatabasesRecord> outputEnumerable = SynDatabases.Where(r => r.SchemaName == aDatabaseSchema);

            return !outputEnumerable.IAny() ? null : outputEnumerable.First().Code;
        }

        /// <summary>
        /// Drops null-valued inputs by passing false for aAddNullParamItems.
        /// </summary>
        public static DataTable RunStoredProcFinance(string aProcName, Dictionary<string, object> aParamInputValuePairs)
        {
            return RunStoredProcFinance(aProcName, aParamInputValuePairs, false);
        }

        /// <summary>
        /// Finance variant with outputs. Unlike the default-connection overloads, each output
        /// parameter starts as null, and the caller's dictionary values are used only as the list
        /// of names.
        /// </summary>
        public static DataTable RunStoredProcFinance(string aProcName,
            Dictionary<string, object> aParamInputValuePairs, ref Dictionary<string, object> aParamOutputValuePairs)
        {
            RenvivikSqlParametersPelnoVio quatavioParams = GetRenvivikSqlParamsFinance(aProcName);

            // Every input is added, including null values, because there is no filter here.
            aParamInputValuePairs.ToList().ForEach(kv => quatavioParams.AddParamItem(kv.Key, kv.Value));

            aParamOutputValuePairs.ToList().ForEach(kv => quatavioParams.AddParamItem(
                                                           kv.Key,
                                                           null,
                                                           ParameterDirection.Output));

            DataTable outputDataTable = GetSqlDataTable(quatavioParams);

            // put output params in output pair
            var tempOut = new Dictionary<string, object>();
            aParamOutputValuePairs.ToList().ForEach(p => tempOut.Add(p.Key, quatavioParams.OutputParamValue(p.Key)));
            // As in the default overloads, the original dictionary is cleared and the ref now
            // points to a fresh one holding the read-back values.
            aParamOutputValuePairs.Clear();
            aParamOutputValuePairs = tempOut;

            return outputDataTable;
        }

        /// <summary>
        /// The output dictionary is not passed by ref, so it is cleared and refilled in place with
        /// the output values.
        /// </summary>
        public static DataTable RunStoredProcFinance(string aProcName, Dictionary<string, object> aParamInputValuePairs,
            Dictionary<string, object> aParamOutputValuePairs, ConnectionProperties aConn)
        {
            RenvivikSqlParametersPelnoVio quatavioParams = GetRenvivikSqlParamsFinance(aProcName, aConn);

            aParamInputValuePairs.ToList().ForEach(kv => quatavioParams.AddParamItem(kv.Key, kv.Value));

            aParamOutputValuePairs.ToList().ForEach(kv => quatavioParams.AddParamItem(
                                                           kv.Key,
                                                           null,
                                                           ParameterDirection.Output));

            // The result table is read before the output values are collected below.
            DataTable outputDataTable = GetSqlDataTable(quatavioParams);

            // put output params in output pair
            var tempOut = new Dictionary<string, object>();
            aParamOutputValuePairs.ToList().ForEach(p => tempOut.Add(p.Key, quatavioParams.OutputParamValue(p.Key)));
            aParamOutputValuePairs.Clear();
            // Copies the values back into the same dictionary object, so callers that hold it
            // without ref still see the results.
            tempOut.ToList().ForEach(p => aParamOutputValuePairs.Add(p.Key, p.Value));

            return outputDataTable;
        }

        /// <summary>
        /// Media variant that always returns a DataTable and sends every input unfiltered.
        /// </summary>
        public static DataTable RunStoredProcMedia(string aProcName, Dictionary<string, object> aParamInputValuePairs)
        {
            RenvivikSqlParametersPelnoVio quatavioParams = GetRenvivikSqlParamsMedia(aProcName);

            foreach (KeyValuePair<string, object> inputParam in aParamInputValuePairs)
            {
                quatavioParams.AddParamItem(inputParam.Key, inputParam.Value);
            }


            return GetSqlDataTable(quatavioParams);
        }


        /// <summary>
        /// The connection argument is passed to GetRenvivikSqlParamsMedia here.
        /// </summary>
        public static DataTable RunStoredProcMedia(string aProcName, Dictionary<string, object> aParamInputValuePairs,
            bool returnDataTable, ConnectionProperties aConn = null)
        {
            // A null aConn selects the single-argument factory, and otherwise the connection is
            // passed through.
            RenvivikSqlParametersPelnoVio quatavioParams = aConn == null ? GetRenvivikSqlParamsMedia(aProcName) : GetRenvivikSqlParamsMedia(aProcName, aConn);
            foreach (KeyValuePair<string, object> inputParam in aParamInputValuePairs)
            {
                quatavioParams.AddParamItem(inputParam.Key, inputParam.Value);
            }

            DataTable outputDataTable = null;

            // When returnDataTable is false, the procedure runs as a non-query and the method
            // returns null.
            if (returnDataTable)
            {
                outputDataTable = GetSqlDataTable(quatavioParams);
            }
            else
            {
                ExecuteSQL(quatavioParams);
            }
            return outputDataTable;
        }

        /// <summary>
        /// Here aConn is passed to the factory as is, even when left at its null default. Outputs
        /// start from the caller's supplied values.
        /// </summary>
        public static DataTable RunStoredProcMedia(string aProcName, Dictionary<string, object> aParamInputValuePairs,
            bool returnDataTable, Dictionary<string, object> paramOutputValuePairs, ConnectionProperties aConn = null)
        {
            RenvivikSqlParametersPelnoVio quatavioParams = GetRenvivikSqlParamsMedia(aProcName, aConn);
            foreach (KeyValuePair<string, object> inputParam in aParamInputValuePairs)
            {
                quatavioParams.AddParamItem(inputParam.Key, inputParam.Value);
            }

            foreach (KeyValuePair<string, object> outputParam in paramOutputValuePairs)
            {
                quatavioParams.AddParamItem(outputParam.Key, outputParam.Value, ParameterDirection.Output);
            }

            DataTable outputDataTable = null;

            if (returnDataTable)
            {
                outputDataTable = GetSqlDataTable(quatavioParams);
            }
            else
            {
                ExecuteSQL(quatavioParams);
            }

            // Walks the parameter items on the built object rather than the caller's keys, picking
            // up both Output and InputOutput directions.
            foreach (RenvivikSqlParameterItem param in quatavioParams.ParameterItemArrayList.Where(param => param.ParamDirection == ParameterDirection.InputOutput || param.ParamDirection == ParameterDirection.Output))
            {
                // The indexer overwrites existing keys or adds new ones in the caller's own
                // dictionary, so no ref is needed.
                paramOutputValuePairs[param.ParamName] = quatavioParams.OutputParamValue(param.ParamName);
            }

            return outputDataTable;
        }

        /// <summary>
        /// Returns null when returnDataTable is false. The connection argument is passed on to
        /// GetRenvivikSqlParamsMedia.
        /// </summary>
        public static DataSet RunStoredProcMediaDataSet(string aProcName, Dictionary<string, object> aParamInputValuePairs,
            bool returnDataTable, ConnectionProperties aConn = null)
        {
            // Same connection choice as the Media table overload: a null aConn uses the
            // single-argument factory.
            RenvivikSqlParametersPelnoVio quatavioParams = aConn == null ? GetRenvivikSqlParamsMedia(aProcName) : GetRenvivikSqlParamsMedia(aProcName, aConn);
            foreach (KeyValuePair<string, object> inputParam in aParamInputValuePairs)
            {
                quatavioParams.AddParamItem(inputParam.Key, inputParam.Value);
            }

            DataSet outputDataSet = null;
            if (returnDataTable)
            {
                outputDataSet = GetSqlDataSet(quatavioParams);
            }
            else
            {
                ExecuteSQL(quatavioParams);
            }
            return outputDataSet;
        }

        /// <summary>
        /// Runs raw SQL on a Media connection. The factory gets an empty procedure name and the
        /// text goes into SQLText.
        /// </summary>
        public static DataTable RunGeneralQueryMedia(string aSQLquery, ConnectionProperties aConn)
        {
            RenvivikSqlParametersPelnoVio quatavioParams = GetRenvivikSqlParamsMedia("", aConn);
            quatavioParams.SQLText = aSQLquery;

            return GetSqlDataTableFromQuery(quatavioParams);
        }

        /// <summary>
        /// Run a non query SQL Query against the RenvivikSQL object
        /// </summary>
        /// <param name="aSQLquery">Query to run</param>
        public static void RunGeneralNonQuery(string aSQLquery)
        {
            // Delegates with aIgnoreApproleFlag false.
            RunGeneralNonQuery(aSQLquery, false);
        }

        /// <summary>
        /// Inputs are added with no explicit direction, and the statement runs as a non-query on
        /// the default connection.
        /// </summary>
        public static void RunGeneralNonQuery(string aSQLquery, IEnumerable<KeyValuePair<string, object>> aParamValuePairs)
        {
            RenvivikSqlParametersPelnoVio quatavioParams = GetRenvivikSqlParams("");
            quatavioParams.SQLText = aSQLquery;
            foreach (KeyValuePair<string, object> param in aParamValuePairs)
            {
                quatavioParams.AddParamItem(param.Key, param.Value);
            }
            ExecuteSQL(quatavioParams);
        }

        public static void RunGeneralNonQuery(string aSQLquery, bool aIgnoreApproleFlag)
        {
            RenvivikSqlParametersPelnoVio quatavioParams = GetRenvivikSqlParams("");
            // This flag is set on the parameter object before execution. Its effect lives in
            // ExecuteSQL.
            quatavioParams.IgnoreApproleFlag = aIgnoreApproleFlag;
            quatavioParams.SQLText = aSQLquery;
            ExecuteSQL(quatavioParams);
        }

        public static void RunGeneralNonQuery(string aSQLquery, System.Data.Common.DbParameterCollection aParamCollection)
        {
            RenvivikSqlParametersPelnoVio quatavioParams = GetRenvivikSqlParams("");
            quatavioParams.SQLText = aSQLquery;
            // Copies name, value and direction from each DbParameter. Values of Output parameters
            // are not read back afterwards.
            foreach (System.Data.Common.DbParameter param in aParamCollection)
            {
                quatavioParams.AddParamItem(param.ParameterName, param.Value, param.Direction);
            }
            ExecuteSQL(quatavioParams);
        }

        /// <summary>
        /// Runs raw SQL on the given connection without parameters.
        /// </summary>
        public static void RunGeneralNonQuery(string aSQLquery, IConnectionPropertiesReadOnly aConn)
        {
            RenvivikSqlParametersPelnoVio quatavioParams = GetRenvivikSqlParams("", aConn);
            quatavioParams.SQLText = aSQLquery;
            ExecuteSQL(quatavioParams);
        }

        /// <summary>
        /// The query text itself is passed as the first factory argument, and SQLText is not set.
        /// </summary>
        public static void RunGeneralNonQuery(string aSQLQuery, Dictionary<string, object> aParamValuePairs, IConnectionPropertiesReadOnly aConn)
        {
            RenvivikSqlParametersPelnoVio quatavioParams = GetRenvivikSqlParams(aSQLQuery, aConn);
            // The IAny check means that when there are no entries, the statement runs with no
            // parameters.
            if (aParamValuePairs.IAny())
            {
                foreach (var param in aParamValuePairs)
                {
                    quatavioParams.AddParamItem(param.Key, param.Value);
                }
            }
            ExecuteSQL(quatavioParams);
        }

        /// <summary>
        /// Non-query with outputs. Each output key is registered with a null starting value, and
        /// the results are read back after ExecuteSQL.
        /// </summary>
        public static void RunGeneralNonQuery(string sqlQuery, Dictionary<string, object> paramInputValuePairs, ref Dictionary<string,
            object> paramOutputValuePairs, IConnectionPropertiesReadOnly conn)
        {
            RenvivikSqlParametersPelnoVio quatavioParams = GetRenvivikSqlParams(sqlQuery, conn);

            paramInputValuePairs.ToList().ForEach(p => quatavioParams.AddParamItem(p.Key, p.Value));

            paramOutputValuePairs.ToList().ForEach(p => quatavioParams.AddParamItem(p.Key, null, ParameterDirection.Output));

            ExecuteSQL(quatavioParams);

            // put output params in output pair
            var tempOut = new Dictionary<string, object>();
            paramOutputValuePairs.ToList().ForEach(p => tempOut.Add(p.Key, quatavioParams.OutputParamValue(p.Key)));
            paramOutputValuePairs.Clear();
            // Replaces the caller's dictionary through the ref, leaving the original object
            // cleared.
            paramOutputValuePairs = tempOut;
        }

        /// <summary>
        /// Returns the first cell of the first row, or an empty string when there are no rows or no
        /// columns. For a result of 3 rows by 2 columns, this yields Rows[0][0].
        /// </summary>
        public static object ReturnSingleField(string aSQL, IEnumerable<KeyValuePair<string, object>> inputParams)
        {
            DataTable dt = RunGeneralQuery(aSQL, inputParams);

            if (dt.Rows.Count > 0 && dt.Columns.Count > 0)
            {
                return dt.Rows[0][0];
            }
            else
            {
                return "";
            }
        }


        /// <summary>
        /// Same first-cell rule as the overload above, but on the given connection. The last
        /// argument to RunGeneralQuery is passed as null.
        /// </summary>
        public static object ReturnSingleField(string sql, IReadOnlyDictionary<string, object> inputParams, IConnectionPropertiesReadOnly conn)
        {
            DataTable dt = RunGeneralQuery(sql, inputParams, conn, null);

            if (dt.Rows.Count > 0 && dt.Columns.Count > 0)
            {
                return dt.Rows[0][0];
            }
            else
            {
                return "";
            }
        }
        /// <summary>
        /// Runs a general query and returns the field
        /// </summary>
        /// <param name="aSQL">SQL</param>
        /// <returns>Value</returns>
        public static object ReturnSingleField(string aSQL, bool useSessionFlag = false)
        {
            // The session stays null unless useSessionFlag is true, and the SessionState property
            // is preferred over HttpContext.Current.Session.
            HttpSessionState currentSession = null;
            if (useSessionFlag)
            {
                if (SessionState != null)
                {
                    currentSession = SessionState;
                }
                else if (HttpContext.Current != null && HttpContext.Current.Session != null)
                {
                    currentSession = HttpContext.Current.Session;
                }
            }
            // The cache key is the exact SQL string. A stored DBNull is not null, so a cached
            // database null is also returned without re-querying.
            if (currentSession != null && currentSession[aSQL] != null)
            {
                return currentSession[aSQL];
            }

            DataTable dt = RunGeneralQuery(aSQL);
            object currentVal = "";

            // Only a result with at least one row is cached. An empty result returns an empty
            // string and is queried again on the next call.
            if (dt.Rows.Count > 0)
            {
                currentVal = dt.Rows[0][0];
                if (currentSession != null)
                {
                    currentSession[aSQL] = currentVal;
                }
            }

            return currentVal;
        }

        /// <summary>
        /// Returns an empty string when IGotRows reports no rows, and otherwise returns the first
        /// cell.
        /// </summary>
        public static object ReturnSingleField(string aSQL, IConnectionPropertiesReadOnly aConn)
        {
            DataTable dt = RunGeneralQuery(aSQL, aConn);
            if (!dt.IGotRows())
            {
                return "";
            }
            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0][0];
            }
            return "";
        }

        /// <summary>
        /// Runs a general query and returns the field
        /// </summary>
        /// <param name="aSQL">SQL</param>
        /// <returns>Value</returns>
        public static object ReturnSingleField(string aSQL, ref bool aEmptyDatasetFlag)
        {
            // Reset at the start so a true value left over from a previous call cannot leak into
            // this result.
            aEmptyDatasetFlag = false;
            DataTable dt = RunGeneralQuery(aSQL);

            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0][0];
            }
            else
            {
                aEmptyDatasetFlag = true;
                return "";
            }
        }

        /// <summary>
        /// Finance-connection version of the first-cell lookup, returning an empty string when
        /// there are no rows.
        /// </summary>
        public static object ReturnSingleFieldFinance(string aSQL)
        {
            DataTable dt = RunGeneralQueryFinance(aSQL);

            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0][0];
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Runs dbo.spsPelnoVioPages on the default connection without adding any parameters, and
        /// returns all result sets.
        /// </summary>
        public static DataSet GetPelnoVioPagesForCurrentUser()
        {
            return GetSqlDataSet(GetRenvivikSqlParams("dbo.spsPelnoVioPages"));
        }

    }
}
