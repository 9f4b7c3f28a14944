/*
 * Runs SQL Server stored procedures and raw SQL for callers that describe a call in a
 * RenvivikSqlParameters object, and returns DataSets, DataTables, XML strings, scalar values or
 * Dapper-mapped rows. Each entry point follows the same path: GetSqlConnection reuses the caller's
 * connection or builds a new one from ConstructConnectionString, then OpenSqlConnection may
 * impersonate a Windows user, opens the connection and sets an application role. Parameter items
 * are then copied onto the command by name and read back after execution. Procedure parameter
 * lists are derived from the server once per command text and kept in a shared static cache. The
 * execution paths close a connection only when it is not the parameters' own SqlConnection,
 * unsetting the app role first, and async calls leave the command and connection open for the
 * caller's callback.
 */
using Dapper;
using log4net;
using log4net.Util;
using Renvivik.Common;
using Renvivik.Interface;
using Renvivik.Interface.Database.Connect;
using Renvivik.Model;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;
using Renvivik.Extensions;

namespace Renvivik.Database.Connect
{
    public static partial class RenvivikSqlServerConnect
    {
        /// <summary>
        /// Logger for the declaring type; the failure paths below write multi-line error entries
        /// through it, each with a title, the message and the stack trace.
        /// </summary>
        static readonly ILog m_logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private static readonly StringComparer _stringComparer = StringComparer.CurrentCultureIgnoreCase;
        /// <summary>
        /// Cache of derived procedure parameters, keyed by command text alone rather than by server
        /// or database, and shared by all threads through the concurrent dictionary.
        /// </summary>
        private static readonly ConcurrentDictionary<string, SqlParameterCollection> _sqlParameterCollections = new ConcurrentDictionary<String, SqlParameterCollection>();

        /// <summary>
        /// Fills cmd.Parameters with the procedure's parameter list, taking it from the cache when
        /// possible and otherwise asking the server through SqlCommandBuilder. The command must
        /// already have its CommandText set to the procedure name and, on a cache miss, an open
        /// connection, because deriving is a server round trip.
        /// </summary>
        public static void DeriveParameters(SqlCommand cmd)
        {
            // On a cache hit the stored parameters are never added to the command directly: a
            // SqlParameter can belong to only one collection, so fresh copies are built from the
            // name, size, type and direction, and their values start unset.
            if (_sqlParameterCollections.ContainsKey(cmd.CommandText))
            {
                //lets peek in to the stored collection
                var sqlParameterCollection = _sqlParameterCollections[cmd.CommandText];

                // We don't know how to deal with xml type properly because information like the caller assembly name, type and class etc.
                // is not pass through.
                if (!sqlParameterCollection.OfType<SqlParameter>().Where(x => x.SqlDbType == SqlDbType.Xml).IAny())
                {
                    //lets clone it!
                    cmd.Parameters.AddRange(sqlParameterCollection.OfType<SqlParameter>().Select(x => new SqlParameter()
                    {
                        ParameterName = x.ParameterName,
                        Size = x.Size,
                        SqlDbType = x.SqlDbType,
                        Direction = x.Direction
                    }).ToArray());

                    //yay no more roundtrip for us!
                    return;
                }
            }

            // A cache miss, or an entry containing an xml parameter, falls through to a server
            // round trip that replaces cmd.Parameters with the procedure's real list, including
            // @RETURN_VALUE.
            SqlCommandBuilder.DeriveParameters(cmd);
            // SqlParameterCollection has no public constructor, so a throwaway SqlCommand supplies
            // an empty collection that can hold the cached copies.
            var parms = new SqlCommand().Parameters;
            parms.AddRange(cmd.Parameters.OfType<SqlParameter>().Select(x => new SqlParameter()
            {
                ParameterName = x.ParameterName,
                Size = x.Size,
                SqlDbType = x.SqlDbType,
                Direction = x.Direction
            }).ToArray());
            // This stores a copy of the derived parameters, so later changes to the command's own
            // parameters do not reach the cached entry.
            _sqlParameterCollections.AddOrUpdate(cmd.CommandText, parms, (key, oldValue) => parms);
        }
        /// <summary>
        /// Null-safe on both the parameters and the impersonation object. It keeps the
        /// ImpersonatedWindowsUser object, so a later OpenSqlConnection calls Impersonate on it
        /// again instead of creating a new one.
        /// </summary>
        private static void UndoImpersonation(RenvivikSqlParameters sqlParams)
        {
            if (sqlParams?.ImpersonatedWindowsUser == null) return;

            sqlParams.ImpersonatedWindowsUser.Undo();
        }
        /// <summary>
        /// Prepares and opens a connection. In "WPI" mode it first impersonates the login user, and
        /// if the connection is closed it checks the login, opens it and sets the app role. It does
        /// nothing to the connection when it is already open, so the role is not set twice on a
        /// shared connection. Any failure while opening is logged and rethrown.
        /// </summary>
        private static void OpenSqlConnection(IDbConnection aSqlConn, RenvivikSqlParameters aParams)
        {

            // Only the "WPI" mode impersonates; every other mode goes straight to opening the
            // connection.
            if (aParams.AuthenticationMode == "WPI")
            {
                // this is we are impersonating- do the impersonation
                if (aParams.ImpersonatedWindowsUser == null)
                {
                    // grab domain and username from username
                    String lDomain = "";
                    String lUsername = aParams.UserName;
                    if (aParams.UserName.IndexOf("\\") > 0)
                    {
                        lDomain = aParams.UserName.Substring(0, (aParams.UserName.IndexOf("\\")));
                        lUsername = aParams.UserName.Substring(aParams.UserName.IndexOf("\\") + 1);
                    }
                    try
                    {
                        // The new object is kept on the parameters, so UndoImpersonation can
                        // reverse it and later calls take the Impersonate branch below.
                        aParams.ImpersonatedWindowsUser = new RenvivikImpersonatedWindowsUser(lDomain, lUsername, aParams.UserPassword);
                    }
                    catch (Exception e)
                    {
                        #region Log Exception
                        StringBuilder loggerString = new StringBuilder();
                        loggerString.AppendLine();
                        loggerString.AppendLine("\t\t {0}".IFormat("Message Title : {0}".IFormat("OpenSqlConnection: Exception occurred when calling new RenvivikImpersonatedWindowsUser")));
                        loggerString.AppendLine("\t\t {0}".IFormat("Message : {0}".IFormat(e.Message)));
                        loggerString.AppendLine("\t\t {0}".IFormat("Stack Trace : {0}".IFormat(e.StackTrace)));
                        m_logger.Error(loggerString.ToString());
                        #endregion Log Exception                        
                        // The original exception is rethrown after logging, so the caller sees the
                        // failure rather than an unimpersonated connection.
                        throw;
                    }
                }
                else
                {
                    // Re-impersonates with the object created on an earlier call, which
                    // UndoImpersonation left in place.
                    aParams.ImpersonatedWindowsUser.Impersonate();
                }
            }

            // ConnectionState is a flags enum, so the Open bit is tested with a mask; an
            // already-open connection skips the login check, the open and SetAppRole.
            if ((aSqlConn.State & ConnectionState.Open) != ConnectionState.Open)
            {
                try
                {
                    // The HiReadOnly application is exempt from the logged-in check; every other
                    // application must pass IsUserLoggedIn before a connection is opened.
                    if(!aParams.QUATAVIOApp.IIsIn(RenvivikCommon.QUATAVIOApplication.HiReadOnly) && !IsUserLoggedIn(aParams))
                    {
                        throw new Exception("Session Expired. Empty UserName. Please log in again.");
                    }

                    aSqlConn.Open();

                    // SetAppRole executes only on an open connection, so it must run after Open;
                    // the cookie it stores on aParams is what UnSetAppRole later needs.
                    SetAppRole(aSqlConn, aParams);
                }
                catch (Exception e)
                {
                    // The log title depends on whether the connection string carries a "user id"
                    // key, which ConstructConnectionString omits for Windows-authenticated
                    // connections.
                    if (!aSqlConn.ConnectionString.ToLower().Contains("user id"))
                    {
                        #region Log Exception
                        StringBuilder loggerString = new StringBuilder();
                        loggerString.AppendLine();
                        loggerString.AppendLine("\t\t {0}".IFormat("Message Title : {0}".IFormat("Failed to open SQL Connection." +
							"Connection string - [user id] is not set" +
							"(possibly because its using WPI / W / B) ")));
                        loggerString.AppendLine("\t\t {0}".IFormat("Message : {0}".IFormat(e.Message)));
                        loggerString.AppendLine("\t\t {0}".IFormat("Stack Trace : {0}".IFormat(e.StackTrace)));
                        m_logger.Error(loggerString.ToString());
                        #endregion Log Exception
                    }
                    else
                    {
                        #region Log Exception
                        StringBuilder loggerString = new StringBuilder();
                        loggerString.AppendLine();
                        loggerString.AppendLine("\t\t {0}".IFormat("Message Title : {0}".IFormat(e.Message)));
                        loggerString.AppendLine("\t\t {0}".IFormat("Message : {0}".IFormat(e.Message)));
                        loggerString.AppendLine("\t\t {0}".IFormat("Stack Trace : {0}".IFormat(e.StackTrace)));
                        m_logger.Error(loggerString.ToString());
                        #endregion Log Exception
                    }

                    throw e;
                }
            }
        }
        /// <summary>
        /// Concatenates server and database with no separator, for example "SRV1" and "Sales" give
        /// "SRV1Sales".
        /// </summary>
        private static String GetStoredProcKey(RenvivikSqlParameters aParams)
        {
            return aParams.DatabaseServer + aParams.DatabaseName;
        }

        /// <summary>
        /// Reverts sp_setapprole on the connection using the cookie SetAppRole saved. It returns
        /// quietly on a null connection or parameters, on the same three flags SetAppRole skips on,
        /// and when no cookie is held. Errors are logged, not thrown, so the cleanup code that
        /// calls it goes on to close the connection and undo impersonation.
        /// </summary>
        public static void UnSetAppRole(IDbConnection sqlConn, IApprole aParams)
        {
            if (sqlConn == null) { return; }
            if (aParams == null) { return; }

            if (aParams.IgnoreApproleFlag || aParams.MultiTenantApplicationFlag || aParams.SingleDatabaseFlag) { return; }

            try
            {

                var approleCookie = aParams.ApproleCookie;
                if (approleCookie == null) { return; }
                if (approleCookie.Length < 1) { return; }

                // sp_unsetapprole needs the exact cookie returned by sp_setapprole on this same
                // connection; the value is set after Add so it is not typed at construction.
                using (IDbCommand cmd = sqlConn.CreateCommand())
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.CommandText = "sys.sp_unsetapprole";
                    cmd.Parameters.Add(new SqlParameter()
                    {
                        Direction = ParameterDirection.Input,
                        ParameterName = "@cookie"
                    });

                    (cmd.Parameters["@cookie"] as SqlParameter).Value = approleCookie;

                    cmd.ExecuteNonQuery();
                }

                // Clearing the cookie makes any second call for the same parameters return early
                // at the cookie check, so the paths that call this both in try and in finally
                // execute sp_unsetapprole only once.
                aParams.ApproleCookie = null;

            }
            catch (Exception ex)
            {
                #region Log Exception
                StringBuilder loggerString = new StringBuilder();
                loggerString.AppendLine();
                loggerString.AppendLine("\t\t {0}".IFormat("Message Title : {0}".IFormat("Exception happened when attempting to unset approle.")));
                loggerString.AppendLine("\t\t {0}".IFormat("Message : {0}".IFormat(ex.Message)));
                loggerString.AppendLine("\t\t {0}".IFormat("Stack Trace : {0}".IFormat(ex.StackTrace)));
                m_logger.Error(loggerString.ToString());
                #endregion Log Exception
            }
        }

        /// <summary>
        /// Activates a SQL Server application role on the connection and stores the returned cookie
        /// on aParams. The role name and password come from IGetApproleInfo for the application,
        /// and Efinance may replace them with an override. For Efinance, aParams must implement
        /// IApproleOverride or the cast throws.
        /// </summary>
        public static void SetAppRole(IDbConnection aSqlConn, IApprole aParams)
        {
            if (aParams.IgnoreApproleFlag || aParams.MultiTenantApplicationFlag || aParams.SingleDatabaseFlag) { return; }

            String applicationName = "";
            String approlePassword = "";

            // The role details are looked up per application value, so every connection of one
            // application uses the same role unless the Efinance override applies.
            var approleInfo = RenvivikCommon.IGetApproleInfo(aParams.QUATAVIOApp);

            applicationName = approleInfo.ApproleName;
            approlePassword = approleInfo.ApprolePassword;
            
            if (aParams.QUATAVIOApp == RenvivikCommon.QUATAVIOApplication.Efinance)
            {
                // Only a non-blank OverrideAppRole replaces the defaults, and then the decrypted
                // override password is taken with it.
                if (!String.IsNullOrWhiteSpace(((IApproleOverride)aParams).OverrideAppRole))
                {
                    applicationName = ((IApproleOverride)aParams).OverrideAppRole;
                    approlePassword = ((IApproleOverride)aParams).OverrideAppRolePasswordDecrypted;
                }
            }

            using (IDbCommand cmd = aSqlConn.CreateCommand())
            {
                cmd.CommandText = "sys.sp_setapprole";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.IAdd(new SqlParameter[] {
                    new SqlParameter()  { Direction =ParameterDirection.Input , ParameterName = "@rolename", Value=applicationName }
                    , new SqlParameter(){ Direction =ParameterDirection.Input , ParameterName = "@password", Value=approlePassword}
                    , new SqlParameter(){ Direction =ParameterDirection.Input , ParameterName = "@fCreateCookie", DbType=DbType.Boolean, Value=true}
                    , new SqlParameter(){ Direction =ParameterDirection.Output , ParameterName = "@cookie", DbType=DbType.Binary,Size=8000}
                });

                // On a closed connection nothing is executed and ApproleCookie keeps its previous
                // value.
                if ((cmd.Connection.State & ConnectionState.Open) == ConnectionState.Open)
                {  
                    cmd.ExecuteNonQuery();

                    aParams.ApproleCookie = (Byte[])(cmd.Parameters["@cookie"] as SqlParameter).Value;
                }
            }
        }

        /// <summary>
        /// Returns the caller's connection when aParams.SqlConnection is set, otherwise a new,
        /// unopened connection whose string is also saved to aParams.ConnectionString. The new
        /// connection is not stored back on aParams, which is how the ReferenceEquals checks
        /// elsewhere tell a connection created here from the caller's own.
        /// </summary>
        public static SqlConnection GetSqlConnection(RenvivikSqlParameters aParams)
        {
            SqlConnection aSqlConn = aParams.SqlConnection;

            if (aSqlConn == null)
            {
                var aConnectionString = ConstructConnectionString(aParams);
                aParams.ConnectionString = aConnectionString;
                aSqlConn = new SqlConnection(aConnectionString);
            }

            return aSqlConn;
        }

        /// <summary>
        /// Returns an open connection with the role of connParams.Approle set on it (SetAppRole runs
        /// only on an open connection). The caller owns it and unsets the role with UnSetAppRole.
        /// </summary>
        public static IDbConnection GetSqlConnection(IDatabaseConnectionStringManager connParams)
        {
            var lSqlConn = new SqlConnection(connParams.ConnectionString);
            lSqlConn.Open();
            // Both Open and SetAppRole can throw here; the connection is returned only after the
            // role is active.
            SetAppRole(lSqlConn, connParams.Approle);
            return lSqlConn;
        }

        /// <summary>
        /// Raw text commands start with an empty parameter list; ExecuteSql adds any items by name
        /// later.
        /// </summary>
        private static SqlCommand GetSqlCommandForRawSQL(String aCmdText, SqlConnection sqlConn)
        {
            SqlCommand aSqlCmd = new SqlCommand(aCmdText, sqlConn);
            aSqlCmd.CommandType = CommandType.Text;
            return aSqlCmd;
        }
        /// <summary>
        /// The command must be built with its name and connection before DeriveParameters, since a
        /// cache miss queries the server through that connection; a null transaction is allowed.
        /// </summary>
        private static SqlCommand GetSqlCommandForStoredProc(String aProcName, SqlConnection sqlConn, SqlTransaction sqlTransaction)
        {
            SqlCommand aSqlCmd = new SqlCommand(aProcName, sqlConn, sqlTransaction);
            aSqlCmd.CommandType = CommandType.StoredProcedure;

            DeriveParameters(aSqlCmd);

            return aSqlCmd;

        }

        private static SqlCommand GetSqlCommandForStoredProc(String aProcName, SqlConnection sqlConn)
        {
            return GetSqlCommandForStoredProc(aProcName, sqlConn, null);
        }

        private static String FormatParamaterMsgString(SqlParameter aSqlParameter, RenvivikSqlParameterItem aParamItem, int? aParamCountIndex)
        {
            // ToString runs before the DBNull check, so ParamValue must not be null; every caller
            // only formats items whose value is non-null or that were read back from the command.
            String lParamValue = aParamItem.ParamValue.ToString();
            if (!aParamCountIndex.HasValue)
            {
                // A missing index is treated as 1, so fragments appended after execution always
                // start with ", ".
                aParamCountIndex = 1;
            }
            DateTime aDate;

            if (aParamItem.ParamValue == DBNull.Value)
            {
                lParamValue = "null";
            }
            else
            {
                if (aSqlParameter.DbType == DbType.Date || aSqlParameter.DbType == DbType.DateTime)
                {
                    // A value that does not parse as a date is left in its plain ToString form and
                    // unquoted.
                    if (DateTime.TryParse(lParamValue, out aDate))
                    {
                        lParamValue = aDate.ToString("dd MMM yyyy");
                        lParamValue = string.Format("'{0}'", lParamValue);
                    }
                }
                else
                {
                    if (aSqlParameter.DbType == DbType.Boolean)
                    {
                        // Only "true" or "false" in any case are mapped; other text for a boolean
                        // parameter passes through unchanged.
                        if (lParamValue.ToLower() == "true" || lParamValue.ToLower() == "false")
                        {
                            lParamValue = lParamValue.ToLower() == "true" ? "1" : "0";
                        }
                    }
                    else
                    {
                        if (aSqlParameter.DbType == DbType.String || aSqlParameter.DbType == DbType.AnsiString)
                        {
                            lParamValue = string.Format("'{0}'", lParamValue);
                        }
                    }
                }
            }

            if (aParamItem.ParamDirection == ParameterDirection.Output || aParamItem.ParamDirection == ParameterDirection.InputOutput)
            {
                return ((aParamCountIndex == 0) ? "" : ", ") + string.Format("OUTPUT {0} = {1}", aParamItem.ParamName, lParamValue);
            }
            else
            {

                return ((aParamCountIndex == 0) ? "" : ", ") + string.Format("{0} = {1}", aParamItem.ParamName, lParamValue);
            }
        }

        /// <summary>
        /// Runs a stored procedure through a SqlDataAdapter and returns every result set in a
        /// DataSet. Output and input-output values are copied back onto the items, and the readable
        /// exec string is stored under "SQLString" in ExtendedProperties. Async parameters are
        /// rejected because Fill blocks.
        /// </summary>
        private static DataSet GetSqlDataSetFromProc(RenvivikSqlParameters aParams)
        {
            if (aParams.IsAsyncCallback) { throw new Exception("Asynchronous db call is not supported in GetSqlDataSetFromProc() because it uses da.fill !"); }
            var conn = GetSqlConnection(aParams);

            SqlDataAdapter da = new SqlDataAdapter(aParams.StoredProcName, conn);

            try
            {
                // Opening inside the try means the finally below also cleans up after a failed
                // open.
                OpenSqlConnection(conn, aParams);

                da.SelectCommand.CommandType = CommandType.StoredProcedure;

                DeriveParameters(da.SelectCommand);

                String SQLString = String.Format("exec {0}", aParams.StoredProcName);

                if (aParams.ParameterItemArrayList != null)
                {
                    int index = 0;
                    foreach (RenvivikSqlParameterItem lParamSqlParameterItem in aParams.ParameterItemArrayList)
                    {
                        // A table-valued item needs both TableFlag and a non-empty type name; the
                        // parameter is then switched to Structured so a DataTable value is sent as
                        // a table.
                        if (lParamSqlParameterItem.TableFlag && !lParamSqlParameterItem.TableTypeName.IIsNullOrEmpty(true))
                        {
                            // The name indexer throws when the procedure has no parameter of that
                            // name, so every item here must match a derived parameter.
                            da.SelectCommand.Parameters[lParamSqlParameterItem.ParamName].TypeName = lParamSqlParameterItem.TableTypeName;
                            da.SelectCommand.Parameters[lParamSqlParameterItem.ParamName].SqlDbType = SqlDbType.Structured;
                        }

                        da.SelectCommand.Parameters[lParamSqlParameterItem.ParamName].Direction = lParamSqlParameterItem.ParamDirection;

                        // A null value leaves the derived parameter without a value and adds
                        // nothing to the exec string.
                        if (lParamSqlParameterItem.ParamValue != null)
                        {
                            da.SelectCommand.Parameters[lParamSqlParameterItem.ParamName].Value = lParamSqlParameterItem.ParamValue;

                            SQLString += FormatParamaterMsgString(da.SelectCommand.Parameters[lParamSqlParameterItem.ParamName], lParamSqlParameterItem, index);
                        }

                        // The index counts every item, including skipped null values, so only an
                        // item at position 0 formats without a leading comma.
                        index++;
                    }
                }


                DataSet ds = new DataSet();

                if (aParams.OnRowUpdated != null)
                {
                    // The caller's RowUpdated handler is attached to this adapter only; it is
                    // disposed in the finally.
                    da.RowUpdated += aParams.OnRowUpdated;

                }

                // Output values are only populated once Fill has run the procedure, which is why
                // the read-back loop follows.
                da.Fill(ds);

                if (aParams.ParameterItemArrayList != null)
                {
                    foreach (RenvivikSqlParameterItem lParamItem in aParams.ParameterItemArrayList)
                    {
                        if (lParamItem.ParamDirection == ParameterDirection.Output || lParamItem.ParamDirection == ParameterDirection.InputOutput)
                        {
                            lParamItem.ParamValue = da.SelectCommand.Parameters[lParamItem.ParamName].Value;

                            SQLString += FormatParamaterMsgString(da.SelectCommand.Parameters[lParamItem.ParamName], lParamItem, null);
                        }
                    }
                }

                ds.ExtendedProperties.Add("SQLString", SQLString);

                return ds;
            }
            finally
            {
                // The adapter and its command are always disposed; the connection is closed only
                // when it was created by this call.
                da.SelectCommand.Dispose();
                da.Dispose();
                if (!ReferenceEquals(conn, aParams.SqlConnection))
                {
                    UnSetAppRole(conn, aParams);
                    conn.Close();
                    conn.Dispose();
                }

                UndoImpersonation(aParams);
            }
        }

        private static DataTable GetSqlDataTableFromProc(RenvivikSqlParameters aParams)
        {
            return GetSqlDataTableFromProc(aParams, null);
        }

        /// <summary>
        /// Runs a stored procedure into a single DataTable. Unlike the DataSet version, items whose
        /// names the procedure lacks are skipped, Guid columns are rebuilt from the value's text,
        /// CommandTimeout is honoured when non-zero, and ReturnValue items are read back as well.
        /// Failures are logged and rethrown with the original stack.
        /// </summary>
        private static DataTable GetSqlDataTableFromProc(RenvivikSqlParameters aParams, Action<string> aLog)
        {
            if (aParams.IsAsyncCallback) 
            {
                throw new Exception("Asynchronous db call is not supported in GetSqlDataTableFromProc() because it uses da.fill !"); 
            }
            
            var conn = GetSqlConnection(aParams);
            OpenSqlConnection(conn, aParams);

            var da = new SqlDataAdapter(aParams.StoredProcName, conn);

            if (aParams.OnRowUpdated != null)
            {
                da.RowUpdated += aParams.OnRowUpdated;
            }                

            try
            {
                da.SelectCommand.CommandType = CommandType.StoredProcedure;
                DeriveParameters(da.SelectCommand);

                String SQLString = String.Format("exec {0}", aParams.StoredProcName);

                if (aParams.ParameterItemArrayList != null)
                {
                    int index = 0;
                    foreach (RenvivikSqlParameterItem lParamSqlParameterItem in aParams.ParameterItemArrayList)
                    {
                        //only when parameter exists
                        if (da.SelectCommand.Parameters.Contains(lParamSqlParameterItem.ParamName))
                        {
                            var param = da.SelectCommand.Parameters[lParamSqlParameterItem.ParamName];

                            param.Direction = lParamSqlParameterItem.ParamDirection;

                            if (lParamSqlParameterItem.TableFlag && !lParamSqlParameterItem.TableTypeName.IIsNullOrEmpty(true))
                            {
                                param.TypeName = lParamSqlParameterItem.TableTypeName;
                                param.SqlDbType = SqlDbType.Structured;
                            }

                            if (lParamSqlParameterItem.ParamValue != null)
                            {
                                var lType = param.DbType;
                                //override as it doesn't translate properly
                                switch (lType)
                                {
                                    // The value's text form is parsed into a Guid, so a Guid given
                                    // as a string is accepted; text that is not a Guid throws
                                    // FormatException.
                                    case DbType.Guid:
                                        param.Value = new Guid(lParamSqlParameterItem.ParamValue.ToString());
                                        break;
                                    default:
                                        param.Value = lParamSqlParameterItem.ParamValue;
                                        break;
                                }

                                SQLString += FormatParamaterMsgString(param, lParamSqlParameterItem, index);
                            }

                            index++;
                        }
                    }
                }
                
                var result = new DataTable();

                // Zero keeps the command's existing timeout, which for SqlCommand defaults to 30
                // seconds.
                da.SelectCommand.CommandTimeout = aParams.CommandTimeout != 0 ? aParams.CommandTimeout : da.SelectCommand.CommandTimeout;

                da.Fill(result);

                if (aParams.ParameterItemArrayList != null)
                {
                    foreach (RenvivikSqlParameterItem lParamItem in aParams.ParameterItemArrayList)
                    {
                        // ReturnValue is included here, so an item named "@RETURN_VALUE" receives
                        // the procedure's return code.
                        if (lParamItem.ParamDirection == ParameterDirection.Output
                            || lParamItem.ParamDirection == ParameterDirection.InputOutput
                            || lParamItem.ParamDirection == ParameterDirection.ReturnValue)
                        {
                            // The indexer is not guarded by Contains, so an output item whose name
                            // the procedure lacks throws here.
                            lParamItem.ParamValue = da.SelectCommand.Parameters[lParamItem.ParamName].Value;

                            SQLString += FormatParamaterMsgString(da.SelectCommand.Parameters[lParamItem.ParamName], lParamItem, null);
                        }
                    }
                }

                result.ExtendedProperties.Add("SQLString", SQLString);

                return result;
            }
            catch (Exception ex)
            {
                #region Log Exception
                StringBuilder loggerString = new StringBuilder();
                loggerString.AppendLine();
                loggerString.AppendLine("\t\t {0}".IFormat("Message Title : {0}".IFormat(String.Format("Exception occurred in {0} - {1}", ex.Message, MethodBase.GetCurrentMethod().ToString()))));
                loggerString.AppendLine("\t\t {0}".IFormat("Message : {0}".IFormat(ex.Message)));
                loggerString.AppendLine("\t\t {0}".IFormat("Stack Trace : {0}".IFormat(ex.StackTrace)));
                m_logger.Error(loggerString.ToString());
                #endregion Log Exception

                // A bare throw keeps the original stack trace after logging.
                throw;
            }
            finally
            {
                da.SelectCommand.Dispose();
                da.Dispose();
                if (!ReferenceEquals(conn, aParams.SqlConnection))
                {
                    UnSetAppRole(conn, aParams);
                    conn.Close();
                    conn.Dispose();
                }
                UndoImpersonation(aParams);
            }
        }

        /// <summary>
        /// Executes a stored procedure or raw SQL that returns XML and stores the concatenated text
        /// in aParams.XMLOutput. Synchronous calls read output values back and clean up; async
        /// calls start BeginExecuteXmlReader and leave the command on aParams.SqlCommand with the
        /// connection open for the callback. It always returns true when it does not throw.
        /// </summary>
        private static Boolean GetSqlXMLInternal(RenvivikSqlParameters aParams)
        {
            var conn = GetSqlConnection(aParams);

            SqlCommand cmd;
            String sqlText = aParams.StoredProcName;

            try
            {
                OpenSqlConnection(conn, aParams);

                // Any SQLText other than the empty string wins over StoredProcName and runs as raw
                // text.
                if (aParams.SQLText != "")
                {
                    sqlText = aParams.SQLText;
                    cmd = GetSqlCommandForRawSQL(sqlText, conn); ;
                }
                else
                {
                    cmd = GetSqlCommandForStoredProc(sqlText, conn);
                }
            }
            catch
            {
                // Failures before the command exists are cleaned up here, because the finally of
                // the next try is not reached from this block.
                if (!ReferenceEquals(conn, aParams.SqlConnection))
                {
                    UnSetAppRole(conn, aParams);
                    conn.Close();
                    conn.Dispose();
                }
                UndoImpersonation(aParams);
                throw;
            }

            // The command is exposed on aParams so an async callback can end the call through it.
            aParams.SqlCommand = cmd;

            try
            {

                if (aParams.ParameterItemArrayList != null)
                {
                    foreach (RenvivikSqlParameterItem lParamSqlParameterItem in aParams.ParameterItemArrayList)
                    {
                        // Every item's name must already exist on the command: the indexer throws
                        // for unknown names, and raw SQL commands start with no parameters at all.
                        cmd.Parameters[lParamSqlParameterItem.ParamName].Direction = lParamSqlParameterItem.ParamDirection;

                        if (lParamSqlParameterItem.ParamValue != null)
                        {
                            if (lParamSqlParameterItem.ParamValue.GetType() == Type.GetType("System.Guid"))
                            {
                                cmd.Parameters[lParamSqlParameterItem.ParamName].Value = (Guid)lParamSqlParameterItem.ParamValue;
                            }
                            else
                            {
                                cmd.Parameters[lParamSqlParameterItem.ParamName].Value = lParamSqlParameterItem.ParamValue;
                            }
                        }
                    }
                }

                if (!aParams.IsAsyncCallback)
                {
                    XmlReader reader = cmd.ExecuteXmlReader();
                    if (reader != null)
                    {
                        StringBuilder xmlSb = new StringBuilder();

                        // The first Read positions the reader on the first node, and each
                        // ReadOuterXml advances past the element it returns, so several top-level
                        // elements are joined into one string, for example two row elements become
                        // "<row .../><row .../>".
                        reader.Read();
                        while (!reader.EOF)
                        {
                            xmlSb.Append(reader.ReadOuterXml());
                        }
                        reader.Close();

                        aParams.XMLOutput = xmlSb.ToString();
                    }

                    // Output values are read only after the XML reader has been closed.
                    if (aParams.ParameterItemArrayList != null)
                    {
                        foreach (RenvivikSqlParameterItem lParamSqlParameterItem in aParams.ParameterItemArrayList)
                        {
                            if (lParamSqlParameterItem.ParamDirection == ParameterDirection.Output || lParamSqlParameterItem.ParamDirection == ParameterDirection.InputOutput)
                            {
                                lParamSqlParameterItem.ParamValue = cmd.Parameters[lParamSqlParameterItem.ParamName].Value;
                            }
                        }
                    }
                }
                else
                {
                    // aParams is passed as the async state, giving the callback access to the
                    // command and the items.
                    cmd.BeginExecuteXmlReader(aParams.AsyncCallback, aParams);
                }
                return true;

            }
            catch
            {
                throw;
            }
            finally
            {
                // For async calls the command and connection stay alive for the callback, while
                // impersonation is still undone below.
                if (!aParams.IsAsyncCallback)
                {
                    aParams.SqlCommand = null;
                    cmd.Dispose();
                    if (!ReferenceEquals(conn, aParams.SqlConnection))
                    {
                        UnSetAppRole(conn, aParams);
                        conn.Close();
                        conn.Dispose();
                    }

                }
                UndoImpersonation(aParams);
            }

        }

        /// <summary>
        /// Chooses Text when SQLText holds any non-blank text, otherwise StoredProcedure. The
        /// connection must already be open.
        /// </summary>
        public static CommandType DetermineCommandType(RenvivikSqlParameters aParams, IDbConnection conn)
        {
            if ((conn.State & ConnectionState.Open) != ConnectionState.Open)
            {
                throw new Exception("DetermineCommandType > conn needs to be open - have you called OpenSqlConnection() ?");
            }

            if (String.IsNullOrWhiteSpace(aParams.SQLText))
            {
                return CommandType.StoredProcedure;
            }
            else
            {
                return CommandType.Text;
            }

        }

        #region dapper helpers

        /// <summary>
        /// Maps each row to T through Dapper. The procedure name is used when set, otherwise
        /// SQLText. Output items are read back with the type the provider returns.
        /// </summary>
        public static IEnumerable<T> Query<T>(RenvivikSqlParameters inputParams)
        {
            // sql prefers StoredProcName, while the command type comes from DetermineCommandType,
            // which looks only at SQLText.
            var sql = inputParams.StoredProcName;

            if (string.IsNullOrWhiteSpace(sql))
            {
                sql = inputParams.SQLText;
            }

            var parms = new DynamicParameters();
            if (inputParams.ParameterItemArrayList != null && inputParams.ParameterItemArrayList.Count>0)
            {
                foreach (var param in inputParams.ParameterItemArrayList)
                {
                    // Only Output items get an explicit direction and an int.MaxValue size so long
                    // values are not cut off; InputOutput and ReturnValue items are added as plain
                    // inputs.
                    if (param.ParamDirection == ParameterDirection.Output)
                    {
                        parms.Add(param.ParamName, param.ParamValue, null, param.ParamDirection, int.MaxValue);
                    }
                    else
                    {
                        parms.Add(param.ParamName, param.ParamValue);
                    }
                }
            }

            var conn = GetSqlConnection(inputParams);
            // Only a connection created by GetSqlConnection is closed in the finally; a
            // caller-supplied one stays open.
            var shouldClose = conn != null && !ReferenceEquals(conn, inputParams.SqlConnection);

            try
            {
                OpenSqlConnection(conn, inputParams);              

                var commandType = DetermineCommandType(inputParams, conn);               

                // buffered: true materialises all rows before returning, which is required because
                // the finally may close the connection before the caller enumerates the result.
                var returnvalue = SqlMapper.Query<T>(conn, sql, param: parms, transaction: inputParams.SqlTransaction, buffered: true
                    , commandTimeout: inputParams.CommandTimeout
                    , commandType: commandType);                

                if (inputParams.ParameterItemArrayList != null && inputParams.ParameterItemArrayList.Count > 0)
                {
                    foreach (var param in inputParams.ParameterItemArrayList)
                    {
                        if (param.ParamDirection == ParameterDirection.Output)
                        {
                            // Output values are read with the type the provider returns.
                            param.ParamValue = parms.Get<object>(param.ParamName);
                        }
                    }
                }

                // The role is unset even on a caller-supplied connection; when the finally calls
                // UnSetAppRole again the cookie is already cleared and it returns early.
                UnSetAppRole(conn, inputParams);

                return returnvalue;

            }
            finally
            {
                //close the connection if we opened it
                if (shouldClose)
                {
                    UnSetAppRole(conn, inputParams);
                    conn.Close();
                    conn.Dispose();
                }

                UndoImpersonation(inputParams);
            }
        }

        /// <summary>
        /// Same flow as Query&lt;T&gt; but returns Dapper's dynamic rows typed as object, adds
        /// every item as an input and reads no output values back.
        /// </summary>
        public static IEnumerable<object> Query(RenvivikSqlParameters inputParams)
        {
            var sql = inputParams.StoredProcName;

            if (string.IsNullOrWhiteSpace(sql))
            {
                sql = inputParams.SQLText;
            }

            var parms = new DynamicParameters();
            if (inputParams.ParameterItemArrayList != null && inputParams.ParameterItemArrayList.Count > 0)
            {
                foreach (var param in inputParams.ParameterItemArrayList)
                {
                    parms.Add(param.ParamName, param.ParamValue);
                }
            }

            var conn = GetSqlConnection(inputParams);
            var shouldClose = conn != null && !ReferenceEquals(conn, inputParams.SqlConnection);

            try
            {
                OpenSqlConnection(conn, inputParams);                

                var commandType = DetermineCommandType(inputParams, conn);

                var result = SqlMapper.Query(conn, sql, param: parms, transaction: inputParams.SqlTransaction, buffered: true
                    , commandTimeout: inputParams.CommandTimeout
                    , commandType: commandType);

                UnSetAppRole(conn, inputParams);
                return result;
            }
            finally
            {
                //close the connection if we opened it
                if (shouldClose)
                {
                    UnSetAppRole(conn, inputParams);
                    conn.Close();
                    conn.Dispose();
                }

                UndoImpersonation(inputParams);
            }
        }

        /// <summary>
        /// Maps each row into two objects split at the splitOn column, for example splitOn
        /// "CustomerId" starts TSecond at that column, then combines them with map. Items are
        /// passed as inputs only and output values are not read back.
        /// </summary>
        public static IEnumerable<TReturn> Query<TFirst, TSecond, TReturn>(RenvivikSqlParameters aParams, Func<TFirst, TSecond, TReturn> map, string splitOn)
        {
            var sql = aParams.StoredProcName;

            if (string.IsNullOrWhiteSpace(sql))
            {
                sql = aParams.SQLText;
            }

            var parms = new DynamicParameters();
            if (aParams.ParameterItemArrayList != null && aParams.ParameterItemArrayList.Count > 0)
            {
                foreach (var param in aParams.ParameterItemArrayList)
                {
                    parms.Add(param.ParamName, param.ParamValue);
                }
            }

            // A set StoredProcName always runs as a procedure. Otherwise the command type is
            // guessed from the text, not taken from DetermineCommandType. Text starting with "sp"
            // or "dbo.sp" runs as a procedure, for example "spGetOrders". Anything else runs as text.
            var commandType = (!string.IsNullOrWhiteSpace(aParams.StoredProcName) || sql.StartsWith("sp", StringComparison.CurrentCultureIgnoreCase) || sql.StartsWith("dbo.sp", StringComparison.CurrentCultureIgnoreCase))? CommandType.StoredProcedure: CommandType.Text;

            var conn = GetSqlConnection(aParams);            
            var shouldClose = conn != null && !ReferenceEquals(conn, aParams.SqlConnection);

            try
            {                
                OpenSqlConnection(conn, aParams);

                // Buffered so that all mapped results exist before the finally closes a connection
                // created here.
                var result = SqlMapper.Query(conn, sql, map, param: parms, transaction: aParams.SqlTransaction, buffered: true, splitOn: splitOn
                    , commandTimeout: aParams.CommandTimeout
                    , commandType: commandType);

                UnSetAppRole(conn, aParams);

                return result;
            }
            finally
            {
                //close the connection if we opened it
                if (shouldClose)
                {
                    UnSetAppRole(conn, aParams);
                    conn.Close();
                    conn.Dispose();
                }

                UndoImpersonation(aParams);
            }
        } 

        #endregion dapper helpers

        /// <summary>
        /// Runs aParams.SQLText as raw text into a DataTable, joining the caller's transaction when
        /// one is set. Parameters are built only from the item list and are typed by the provider
        /// from their values. Errors while filling are logged with a short error ID, the query and
        /// the parameters, then rethrown.
        /// </summary>
        private static DataTable GetSqlDataTableFromQueryInternal(RenvivikSqlParameters aParams)
        {
            if (aParams.IsAsyncCallback) { throw new Exception("Asynchronous db call is not supported in GetSqlDataTableFromQueryInternal() because it uses da.fill !"); }

            SqlConnection conn = null;
            SqlCommand cmd = null;

            try
            {
                conn = GetSqlConnection(aParams);
                OpenSqlConnection(conn, aParams);
                cmd = GetSqlCommandForRawSQL(aParams.SQLText, conn);

                // A command on a connection with an open transaction must be enlisted in it, so
                // the caller's transaction is copied onto the command.
                if (aParams.SqlTransaction != null)
                {
                    cmd.Transaction = aParams.SqlTransaction;
                }

                if (aParams.ParameterItemArrayList.IAny())
                {
                    cmd.Parameters.IAdd(aParams.ParameterItemArrayList.Select(pi => new SqlParameter()
                    {
                        ParameterName = pi.ParamName,
                        Value = pi.ParamValue,
                        Direction = pi.ParamDirection
                    }));
                }
            }
            catch (Exception exception)
            {
                m_logger.Debug("GetSqlDataTableFromQueryInternal: exception occurred whilst trying to get SQL command and/or setting parameters.", exception);
                throw;
            }

            // From here the command exists, so the finally can dispose it through
            // da.SelectCommand.
            SqlDataAdapter da = new SqlDataAdapter();

            try
            {
                da.SelectCommand = cmd;

                DataTable result = new DataTable();

                if (aParams.OnRowUpdated != null)
                {
                    da.RowUpdated += aParams.OnRowUpdated;
                }

                da.Fill(result);

                // Unlike the procedure paths, "SQLString" here holds the raw text only, without
                // parameter values.
                result.ExtendedProperties.Add("SQLString", aParams.SQLText);

                return result;
            }
            catch (Exception exception)
            {
                // Repeated parameter names are logged once, with their first item.
                var paramsDictionary = aParams.ParameterItemArrayList?.GroupBy(ks => ks.ParamName).ToDictionary(g => g.Key, g => g.First());
                // The "N" format is 32 hex digits with no hyphens; the first six form a short ID
                // that ties the log entry to what the caller reports.
                var errorID = (Guid.NewGuid().ToString("N")).Substring(0, 6);

                // Placeholders: {0} message, {1} newline, {2} parameters as JSON or empty, {3}
                // stack trace, {4} error ID, {5} the SQL text.
                m_logger.ErrorFormat("Exception occurred [Error ID: {4}] at GetSqlDataTableFromQueryInternal: {0}" +
                                     "{1}Query to run:{5}{1}Parameters:{2}" +
                                     "{1}stack trace {3}"
                    , exception.Message, Environment.NewLine,
                    (paramsDictionary == null || paramsDictionary.Count() < 1) ? "" : paramsDictionary.IToJSON(), exception.StackTrace, errorID, aParams.SQLText);
                throw;
            }
            finally
            {
                da.SelectCommand.Dispose();
                da.Dispose();
                if (!ReferenceEquals(conn, aParams.SqlConnection))
                {
                    UnSetAppRole(conn, aParams);
                    conn.Close();
                    conn.Dispose();
                }
                UndoImpersonation(aParams);
            }
        }

        /// <summary>
        /// Reports whether a connection can be opened with the given settings, returning false on
        /// any exception. It always builds a fresh connection from ConstructConnectionString and
        /// ignores aParams.SqlConnection, and it unsets the role and undoes impersonation whether
        /// or not the open worked.
        /// </summary>
        public static Boolean TestConnection(RenvivikSqlParameters aParams)
        {
            SqlConnection aSqlConn = null;
            Boolean lBool = false;

            try
            {
                aSqlConn = new SqlConnection(ConstructConnectionString(aParams));
                OpenSqlConnection(aSqlConn, aParams);
                lBool = true;
            }
            catch
            {
                lBool = false;
            }
            finally
            {
                // UnSetAppRole returns at once for a null connection, so a failure building the
                // connection string is still handled here.
                UnSetAppRole(aSqlConn, aParams);
                UndoImpersonation(aParams);
                aSqlConn?.Close();
            }

            return lBool;
        }

        /// <summary>
        /// Builds the connection string from the server, database and credentials chosen by
        /// authentication mode and application, then sets application name, workstation ID,
        /// pooling, async and failover options. Windows authentication appends integrated security
        /// unless both database credentials are given.
        /// </summary>
        public static String ConstructConnectionString(RenvivikSqlParameters aParams)
        {
             
            String lDatabaseServer = aParams.DatabaseServer.IToString();
            String lDatabaseName = aParams.DatabaseName;
            String lDatabaseUsername = String.Empty;
            String lDatabasePassword = String.Empty;

            if ((!aParams.WindowsAuthenticationFlag && aParams.AuthenticationMode != "W" && (aParams.AuthenticationMode != "B" || aParams.UserName == null || !aParams.UserName.Contains("\\"))) || (!aParams.DatabaseUserName.IIsNullOrEmpty(true) || !aParams.DatabasePassword.IIsNullOrEmpty(true)))
            {
                // SAML users connect with the database credentials, except the WebApi application,
                // which falls through to the other cases.
                if (aParams.SAMLAuthenticationFlag && aParams.QUATAVIOApp != RenvivikCommon.QUATAVIOApplication.WebApi)
                {
                    lDatabaseUsername = aParams.DatabaseUserName;
                    lDatabasePassword = aParams.DatabasePassword;
                }
                else if(aParams.SingleDatabaseFlag && aParams.QUATAVIOApp.IIsIn(RenvivikCommon.QUATAVIOApplication.Core, RenvivikCommon.QUATAVIOApplication.MainGUI, RenvivikCommon.QUATAVIOApplication.DataWare) && !aParams.DatabaseUserName.IIsNullOrEmpty(true) && !aParams.DatabasePassword.IIsNullOrEmpty(true))
                {
                    lDatabaseUsername = aParams.DatabaseUserName;
                    lDatabasePassword = aParams.DatabasePassword;
                }else if(aParams.QUATAVIOApp.IIsIn(RenvivikCommon.QUATAVIOApplication.Portal)) 
                {
                    lDatabaseUsername = aParams.DatabaseUserName;
                    lDatabasePassword = aParams.DatabasePassword;
                }
                else
                {
                    // The default connects with the login user's own name and password.
                    lDatabaseUsername = aParams.UserName;
                    lDatabasePassword = aParams.UserPassword;
                }

                // Outside "W" mode, an empty user name or password is rejected here rather than by
                // the server.
                if (aParams.AuthenticationMode != "W")
                {
                    if(lDatabaseUsername.IIsNullOrEmpty(true) || lDatabasePassword.IIsNullOrEmpty(true))
                        throw new System.Exception("Can't connect to database with null password or username.");
                }
            }

            SqlConnectionStringBuilder connectionStringBuilder = new SqlConnectionStringBuilder();

            connectionStringBuilder.DataSource = lDatabaseServer;
            connectionStringBuilder.InitialCatalog = lDatabaseName;

            connectionStringBuilder.UserID = lDatabaseUsername;
            connectionStringBuilder.Password = lDatabasePassword;
            // With PersistSecurityInfo true the password stays readable in the connection's
            // ConnectionString after it opens.
            connectionStringBuilder.PersistSecurityInfo = true;            

            // Falls back to the application's enum name when no role info exists for it; otherwise
            // the SQL application name from the role info is used.
            var applicationName = (RenvivikCommon.IGetApproleInfo(aParams.QUATAVIOApp))==null ? aParams.QUATAVIOApp.ToString() : RenvivikCommon.IGetApproleInfo(aParams.QUATAVIOApp).ApplicationNameSql;

            connectionStringBuilder.ApplicationName = applicationName;
            connectionStringBuilder.WorkstationID = RenvivikCommon.ConstructWorkstationId(applicationName, aParams.UserName);

            if (aParams.QUATAVIOApp == RenvivikCommon.QUATAVIOApplication.Portal)
            {
                // Portal connections share one fixed workstation ID and application name,
                // replacing the values just set.
                connectionStringBuilder.WorkstationID = "PortalID_" + 0;
                connectionStringBuilder.ApplicationName = "RenvivikPortalWebApp";
            }
            else if (aParams.WindowsAuthenticationFlag)
            {
                //remove username / password from the connection string

                if(aParams.DatabaseUserName.IIsNullOrEmpty(true) || aParams.DatabasePassword.IIsNullOrEmpty(true))
                {
                    // Windows authentication without both database credentials drops the user id
                    // and password keys so only integrated security is used; OpenSqlConnection's
                    // logging checks for the missing "user id" key.
                    connectionStringBuilder.Remove("user id");
                    connectionStringBuilder.Remove("password");
                }
            }

            if (aParams.IsAsyncCallback)
            {
                // The Begin execute calls used for async requests need asynchronous processing
                // turned on in the connection string.
                connectionStringBuilder.AsynchronousProcessing = true;
            }

            if (!aParams.DatabasePoolEnabledFlag)
            {
                connectionStringBuilder.Pooling = false;
            }
            else
            {
                connectionStringBuilder.Pooling = true;
                connectionStringBuilder.MaxPoolSize = aParams.DatabasePoolSizeMax; // default is 100
                connectionStringBuilder.MinPoolSize = aParams.DatabasePoolSizeMin; // default is 0
            }

            if (aParams.MultiSubnetFailoverEnabledFlag)
            {
                connectionStringBuilder.MultiSubnetFailover = true;
            }

            var lConnString = connectionStringBuilder.ConnectionString;

            if (aParams.QUATAVIOApp != RenvivikCommon.QUATAVIOApplication.Portal)
            {
                if (aParams.WindowsAuthenticationFlag)
                {
                    // The integrated-security keywords are appended to the finished text because
                    // they are added after the builder produced it.
                    if (aParams.DatabaseUserName.IIsNullOrEmpty(true) || aParams.DatabasePassword.IIsNullOrEmpty(true))
                    {
                        lConnString += ";Trusted_Connection=yes;Integrated Security=SSPI";
                    }
                }
            }

            return lConnString;

        }

        /// <summary>
        /// Returns an open connection with the app role set; the caller owns it and closes it
        /// through CloseSqlDataSource.
        /// </summary>
        public static SqlConnection GetSqlDataSource(RenvivikSqlParameters aParams)
        {
            SqlConnection aSqlConn = GetSqlConnection(aParams);

            OpenSqlConnection(aSqlConn, aParams);

            return aSqlConn;
        }

        /// <summary>
        /// Null-safe; disposing the connection also closes it.
        /// </summary>
        public static void CloseSqlDataSource(IDbConnection aSqlConn)
        {
            if (aSqlConn != null)
            {
                aSqlConn.Dispose();
            }
        }

        public static DataSet GetSqlDataSet(RenvivikSqlParameters aParams)
        {
            return GetSqlDataSetFromProc(aParams);
        }
        public static DataTable GetSqlDataTable(RenvivikSqlParameters aParams)
        {
            return GetSqlDataTable(aParams, null);
        }
        public static DataTable GetSqlDataTable(RenvivikSqlParameters aParams, Action<string> aLog)
        {
            return GetSqlDataTableFromProc(aParams, aLog);

        }
        /// <summary>
        /// Runs a procedure by name alone, with no parameter items supplied by the caller.
        /// </summary>
        public static DataTable GetSqlDataTable(String aName)
        {
            return GetSqlDataTableFromProc(new RenvivikSqlParameters(aName));
        }
        public static DataTable GetSqlDataTableFromQuery(RenvivikSqlParameters aParams)
        {
            return GetSqlDataTableFromQueryInternal(aParams);
        }

        /// <summary>
        /// The boolean result is discarded; callers read aParams.XMLOutput and any output items.
        /// </summary>
        public static void GetSqlXML(RenvivikSqlParameters aParams)
        {
            GetSqlXMLInternal(aParams);
        }

        public static Object ExecuteSql(RenvivikSqlParameters aParams)
        {
            return ExecuteSql(aParams, null);
        }

        /// <summary>
        /// Executes a procedure or raw SQL with ExecuteScalar and returns the first column of the
        /// first row, or null. Output values are copied back, and the optional callback gets a
        /// result code and message. Async calls start BeginExecuteNonQuery and return null, leaving
        /// the command and connection open for the callback.
        /// </summary>
        public static Object ExecuteSql(RenvivikSqlParameters aParams, OnAfterExecuteSQL onAfterExecuteSql)
        {
            Object returnValue = null;

            SqlConnection aSqlConn = GetSqlConnection(aParams);

            SqlCommand aSqlCmd;
            String lSqlText = aParams.StoredProcName;

            try
            {
                OpenSqlConnection(aSqlConn, aParams);

                // Any SQLText other than the empty string runs as raw text; only the procedure
                // path receives the caller's transaction.
                if (aParams.SQLText != "")
                {
                    lSqlText = aParams.SQLText;
                    aSqlCmd = GetSqlCommandForRawSQL(lSqlText, aSqlConn);
                }
                else
                {
                    aSqlCmd = GetSqlCommandForStoredProc(lSqlText, aSqlConn, aParams.SqlTransaction);
                }
            }
            catch
            {
                if (!ReferenceEquals(aSqlConn, aParams.SqlConnection))
                {
                    UnSetAppRole(aSqlConn, aParams);
                    aSqlConn.Close();
                    aSqlConn.Dispose();
                }
                UndoImpersonation(aParams);
                throw;
            }

            try
            {

                if (aParams.ParameterItemArrayList != null)
                {
                    foreach (RenvivikSqlParameterItem lParamSqlParameterItem in aParams.ParameterItemArrayList)
                    {
                        // IndexOf is used instead of the indexer so an unknown name does not
                        // throw; this is how raw SQL commands, which start empty, get all their
                        // parameters.
                        SqlParameter lParam = aSqlCmd.Parameters.IndexOf(lParamSqlParameterItem.ParamName) >= 0 ? aSqlCmd.Parameters[lParamSqlParameterItem.ParamName] : null;

                        if (lParam == null)
                        {
                            // A parameter added here is typed by the provider from its value, and
                            // a null value is replaced with DBNull further down.
                            lParam = new SqlParameter(lParamSqlParameterItem.ParamName, lParamSqlParameterItem.ParamValue);
                            aSqlCmd.Parameters.Add(lParam);
                        }

                        if (lParamSqlParameterItem.TableFlag && !String.IsNullOrEmpty(lParamSqlParameterItem.TableTypeName))
                        {
                            lParam.TypeName = lParamSqlParameterItem.TableTypeName;
                            lParam.SqlDbType = SqlDbType.Structured;
                        }

                        aSqlCmd.Parameters[lParamSqlParameterItem.ParamName].Direction = lParamSqlParameterItem.ParamDirection;

                        if (lParamSqlParameterItem.ParamDirection == ParameterDirection.Output)
                        {
                            // A size of 0 becomes -1, which means the maximum length, so a
                            // variable-length output value is not truncated.
                            if (aSqlCmd.Parameters[lParamSqlParameterItem.ParamName].Size == 0)
                            {
                                aSqlCmd.Parameters[lParamSqlParameterItem.ParamName].Size = -1;
                            }
                        }

                        if (lParamSqlParameterItem.ParamValue != null)
                        {
                            var lType = lParam.DbType;
                            //override as it doesn't translate properly
                            switch (lType)
                            {
                                case DbType.Guid:
                                    aSqlCmd.Parameters[lParamSqlParameterItem.ParamName].Value = new Guid(lParamSqlParameterItem.ParamValue.ToString());
                                    break;
                                default:
                                    aSqlCmd.Parameters[lParamSqlParameterItem.ParamName].Value = lParamSqlParameterItem.ParamValue;
                                    break;
                            }
                        }
                        else
                        {
                            aSqlCmd.Parameters[lParamSqlParameterItem.ParamName].Value = DBNull.Value;
                        }
                    }
                }

                // Assigned unconditionally, so a CommandTimeout of 0 means SqlCommand waits
                // without a time limit.
                aSqlCmd.CommandTimeout = aParams.CommandTimeout;
                aParams.SqlCommand = aSqlCmd;

                if (!aParams.IsAsyncCallback)
                {
                    returnValue = aSqlCmd.ExecuteScalar();

                    if (aParams.ParameterItemArrayList != null)
                    {
                        foreach (RenvivikSqlParameterItem lParamSqlParameterItem in aParams.ParameterItemArrayList)
                        {
                            if (aSqlCmd.Parameters.Contains(lParamSqlParameterItem.ParamName))
                            {
                                if (lParamSqlParameterItem.ParamDirection == ParameterDirection.Output
                                    || lParamSqlParameterItem.ParamDirection == ParameterDirection.InputOutput)
                                {
                                    lParamSqlParameterItem.ParamValue = aSqlCmd.Parameters[lParamSqlParameterItem.ParamName].Value;
                                }
                            }
                        }
                    }

                    // The result code comes from @RETURN_VALUE when the command has it, else from
                    // the scalar; text that does not parse gives 0, for example scalar "42" gives
                    // 42 and "abc" gives 0. The message comes from @Message, then @ErrorMessage,
                    // else stays empty.
                    if (onAfterExecuteSql != null)
                    {
                        int lResult = 0;
                        String lMessage = "";
                        if (aSqlCmd.Parameters.Contains("@RETURN_VALUE"))
                        {
                            int.TryParse(Convert.ToString(aSqlCmd.Parameters["@RETURN_VALUE"].Value), out lResult);
                        }
                        else
                        {
                            int.TryParse(Convert.ToString(returnValue), out lResult);
                        }

                        if (aSqlCmd.Parameters.Contains("@Message"))
                        {
                            lMessage = Convert.ToString(aSqlCmd.Parameters["@Message"].Value);
                        }
                        else if (aSqlCmd.Parameters.Contains("@ErrorMessage"))
                        {
                            lMessage = Convert.ToString(aSqlCmd.Parameters["@ErrorMessage"].Value);
                        }

                        onAfterExecuteSql(lResult, lMessage);
                    }

                    return returnValue;
                }
                else
                {
                    // there needs to be a AsynchonousCallback function in RenvivikSqlParameters; it ends the call through
                    // aParams.SqlCommand, and the finally block leaves the command and connection open for it

                    aSqlCmd.BeginExecuteNonQuery(aParams.AsyncCallback, aParams);
                    // Null is returned at once; the scalar result is only available through the
                    // callback.
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Synchronous calls release the command and a self-created connection here, while
                // async calls keep both for the callback.
                if (!aParams.IsAsyncCallback)
                {
                    aParams.SqlCommand = null;
                    aSqlCmd.Dispose();

                    if (!ReferenceEquals(aSqlConn, aParams.SqlConnection))
                    {
                        UnSetAppRole(aSqlConn, aParams);
                        aSqlConn.Close();
                        aSqlConn.Dispose();
                    }

                }
                UndoImpersonation(aParams);
            }
        }

        public static IEnumerable<SqlParameter> GetParametersForCommand(RenvivikSqlParameters aParams)
        {
            SqlParameter[] oResult = new SqlParameter[0];

            if (aParams == null)
            {
                return oResult;
            }

            if (String.IsNullOrEmpty(aParams.StoredProcName))
            {
                return oResult;
            }
            
            var conn = GetSqlConnection(aParams);
            OpenSqlConnection(conn, aParams);            

            try
            {
                using (var command = new SqlCommand(aParams.StoredProcName, conn)
                {
                    CommandType = CommandType.StoredProcedure
                })
                {
                    if (command == null)
                    {
                        return oResult;
                    }

                    DeriveParameters(command);
                    
                    if (command.Parameters == null || command.Parameters.Count < 1)
                    {
                        return oResult;
                    }

                    var oParameters = new SqlParameter[command.Parameters.Count];
                    
                    // The returned parameters are the same objects held in the command's
                    // collection, copied into a new array before the command is disposed.
                    command.Parameters.CopyTo(oParameters, 0);

                    return oParameters;
                }
            }
            finally{

                if (!ReferenceEquals(conn, aParams.SqlConnection))
                {
                    UnSetAppRole(conn, aParams);
                    // Disposing closes the connection; it is released only when this call created
                    // it.
                    conn.Dispose();
                }
                UndoImpersonation(aParams);
            }
        }
    }
}
