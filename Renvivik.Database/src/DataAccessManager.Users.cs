/*
 * Wraps database stored procedures, database functions and ad hoc queries behind static helpers
 * for document attachments, document references, archiving, photos, lookup tables, and user, login
 * and password checks. Each method builds a parameter object from one of the GetRenvivikSqlParams
 * factories (media, finance, base or default), adds named parameters, and hands it to ExecuteSQL,
 * GetSqlDataTable, GetSqlDataTableFromQuery or ReturnSingleField. Results come back as DataTables,
 * as scalars read from the first row, or as output parameters read after execution. Several checks
 * catch exceptions and turn them into false, -1, an empty string or a message, so callers test a
 * return value instead of catching. Session settings from GetSessionModel decide schema names and
 * whether connection failures are rethrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Renvivik.Common;
using Renvivik.Common.Database;
using static Renvivik.Common.RenvivikCommon;
using Renvivik.Database.Connect;
using Renvivik.Extensions;
using Renvivik.Interface;
using Renvivik.Model;
using Renvivik.Utilities;

namespace Renvivik.Database
{
    /// <summary>
    /// This class holds all SQL methods that connect to SQL
    /// </summary>
    public static partial class DataAccessManager
    {
        /// <summary>
        /// Stores one named binary field against an online import application through the media
        /// procedure, on the caller's connection; nothing is returned and any failure surfaces from
        /// ExecuteSQL.
        /// </summary>
        public static void InsertOnlineImportAttachment(int aOnlineImportApplicationsSeq, string aFieldName, byte[] aFieldData, ConnectionProperties aConn)
        {
            var oParams = GetRenvivikSqlParamsMedia("media.spiOnlineImportAttachments", aConn);

            oParams.AddParamItem("@OnlineImportApplicationsSeq", aOnlineImportApplicationsSeq);
            oParams.AddParamItem("@FieldName", aFieldName);
            oParams.AddParamItem("@FieldData", aFieldData);

            ExecuteSQL(oParams);
        }

        public static void InsertTDocumentReferencesModule(TDocumentReferencesModel model)
        {
            // Unpacks the model's four fields in the order the positional overload expects; a null
            // model throws NullReferenceException before any database call is made.
            InsertTDocumentReferencesModule(model.tDocumentsSeq, model.RelatedSeqModuleCode, model.RelatedSeq, model.ExtraID);
        }

        public static void InsertTDocumentReferencesModule(int atDocumentsSeq, string aRelatedSeqModuleCode,
                                int aRelatedSeq, int aExtraID)
        {
            // Uses the media factory without a connection argument, unlike
            // InsertOnlineImportAttachment, so it runs on whatever connection that factory
            // overload supplies.
            var oParams = GetRenvivikSqlParamsMedia("media.spitDocumentReferencesModule");
            oParams.AddParamItem("@tDocumentsSeq", atDocumentsSeq);
            oParams.AddParamItem("@RelatedSeqModuleCode", aRelatedSeqModuleCode);
            oParams.AddParamItem("@RelatedSeq", aRelatedSeq);
            oParams.AddParamItem("@ExtraID", aExtraID);
            ExecuteSQL(oParams);
        }

        /// <summary>
        /// Inserts a database default id of -1. Use the callback method to get the tDocumentsSeq
        /// </summary>
        public static void InsertTDocumentReferences(string aSourcePath, string aDescription,
        int? aRelatedSeq,
        int? aCommunityID,
        string aRelatedSeqModuleCode,
        string aDocumentTypeCode,
        string aDocumentClassificationCode,
        int? aDocumentCreatedByID,
        DateTime? aDocumentCreatedDate,
        int? aDocumentModifiedByID,
        DateTime? aDocumentModifiedDate,
        string aSourceCode,
        DateTime? aSourceDate,
        string aSourceRef,
        byte[] aDocument,
        byte[] aDocumentThumbnail,
        ConnectionProperties aConn,
        Action<int> aCallback)
        {
            // Picks the factory overload that takes the caller's connection when one is given, and
            // the default media parameters when aConn is null.
            var oParams = aConn != null && aConn != null ? GetRenvivikSqlParamsMedia("dbo.spitDocumentReferences", aConn) : GetRenvivikSqlParamsMedia("dbo.spitDocumentReferences");

            oParams.AddParamItem("@SourcePath", aSourcePath);
            oParams.AddParamItem("@Description", aDescription);
            // Nullable ints and dates are passed through as they are; how a null becomes a
            // database NULL is decided inside AddParamItem.
            oParams.AddParamItem("@RelatedSeq", aRelatedSeq);
            oParams.AddParamItem("@CommunityID", aCommunityID);
            oParams.AddParamItem("@RelatedSeqModuleCode", aRelatedSeqModuleCode);
            oParams.AddParamItem("@DocumentTypeCode", aDocumentTypeCode);
            oParams.AddParamItem("@DocumentClassificationCode", aDocumentClassificationCode);
            oParams.AddParamItem("@DocumentCreatedByID", aDocumentCreatedByID);
            oParams.AddParamItem("@DocumentCreatedDate", aDocumentCreatedDate);
            oParams.AddParamItem("@DocumentModifiedByID", aDocumentModifiedByID);
            oParams.AddParamItem("@DocumentModifiedDate", aDocumentModifiedDate);
            oParams.AddParamItem("@SourceCode", aSourceCode);
            oParams.AddParamItem("@SourceDate", aSourceDate);
            oParams.AddParamItem("@SourceRef", aSourceRef);

            // Document and thumbnail bytes are added only when present, so a null array leaves the
            // parameter off entirely and the procedure falls back to its own default instead of
            // receiving an explicit NULL.
            if (aDocument != null)
                oParams.AddParamItem("@Document", aDocument);
            if (aDocumentThumbnail != null)
                oParams.AddParamItem("@DocumentThumbnail", aDocumentThumbnail);
            // IsPelnoVioFlag is cleared on this parameter set before execution; the other inserts
            // in this file leave it at whatever the factory set.
            oParams.IsPelnoVioFlag = false;

            // The output parameter is seeded with -1, the value the summary describes as the
            // database default id.
            oParams.AddParamItem("@tDocumentsSeq", -1, ParameterDirection.Output);

            ExecuteSQL(oParams);

            // Reads the new sequence only after ExecuteSQL has run, passing -1 as the fallback to
            // IToInt, so the callback gets -1 instead of an exception when the output value cannot
            // be turned into an int.
            int tDocumentSeq = oParams.OutputParamValue("@tDocumentsSeq").IToInt(-1);
            // The callback is optional; without it the new sequence is still read but not handed
            // back to anyone.
            if (aCallback != null)
            {
                aCallback(tDocumentSeq);
            }
        }

        #region edxDOCMANUser Operations
        public static void UpdateDocmanRecord(int atDocumentsSeq, string aLoginName,
            string aDescription, string aSourceCode, DateTime? aSourceDate, string aSourceRef, string aSourcePath,
            string aDocumentType, string aClassificationCode, byte[] aDocument, byte[] aDocumentThumbnail)
        {
            // Updates an existing document row by its sequence, sending the login name along with
            // the new description, source details, type and classification.
            var oParams = GetRenvivikSqlParamsMedia("dbo.spuDocuments");
            oParams.AddParamItem("@tDocumentsSeq", atDocumentsSeq);
            oParams.AddParamItem("@LoginName", aLoginName);
            oParams.AddParamItem("@Description", aDescription);
            oParams.AddParamItem("@SourceCode", aSourceCode);
            oParams.AddParamItem("@SourceDate", aSourceDate);
            oParams.AddParamItem("@SourceRef", aSourceRef);
            oParams.AddParamItem("@SourcePath", aSourcePath);
            oParams.AddParamItem("@DocumentType", aDocumentType);
            oParams.AddParamItem("@ClassificationCode", aClassificationCode);

            // As with the insert, null byte arrays are left off rather than sent, so the procedure
            // sees its own defaults for those two parameters.
            if (aDocument != null)
                oParams.AddParamItem("@Document", aDocument);
            if (aDocumentThumbnail != null)
                oParams.AddParamItem("@DocumentThumbnail", aDocumentThumbnail);

            ExecuteSQL(oParams);
        }

        #endregion

        #region Documents operations
        public static void DeleteDocument(int aID, int aSequence, bool aDeleteAllFlag)
        {
            // Archives through sptDocumentsToArchive, with aDeleteAllFlag sent as
            // @RemoveAllReferences; this overload sends no @Module.
            var oParams = GetRenvivikSqlParamsMedia("media.sptDocumentsToArchive");
            oParams.AddParamItem("@ID", aID);
            oParams.AddParamItem("@Sequence", aSequence);
            oParams.AddParamItem("@RemoveAllReferences", aDeleteAllFlag);
            ExecuteSQL(oParams);
        }

        public static void DeleteDocument(int aID, int aSequence, bool aDeleteAllFlag, string aModule)
        {
            // Delegates with null relatedSeq and synDatabaseCode, so neither optional parameter is
            // added to the call.
            DeleteDocument(aID, aSequence, aDeleteAllFlag, aModule, null, null);
        }

        public static void DeleteDocument(int aID, int aSequence, bool aDeleteAllFlag, string aModule, int? relatedSeq, string synDatabaseCode)
        {
            var oParams = GetRenvivikSqlParamsMedia("media.sptDocumentsToArchive");
            oParams.AddParamItem("@ID", aID);
            oParams.AddParamItem("@Sequence", aSequence);
            oParams.AddParamItem("@RemoveAllReferences", aDeleteAllFlag);
            oParams.AddParamItem("@Module", aModule);

            // The optional filters are added only when supplied; for example DeleteDocument(5, 2,
            // false, "ST") sends four parameters, while also passing relatedSeq 10 adds
            // @RelatedSeq as a fifth.
            if (relatedSeq != null)
                oParams.AddParamItem("@RelatedSeq", relatedSeq.Value);

            if (synDatabaseCode != null)
                oParams.AddParamItem("@SynDatabaseCode", synDatabaseCode);

            ExecuteSQL(oParams);
        }
        #endregion

        #region Photos operations
        public static DataTable GetPhotosDataTable(int userID, string imageResolution)
        {
            // Fetches photos for one user at the given resolution code through the media
            // procedure.
            var oParams = GetRenvivikSqlParamsMedia("media.spsPhoto");
            oParams.AddParamItem("@UserID", userID);
            oParams.AddParamItem("@ImageResolution", imageResolution);
            return RenvivikSqlServerConnect.GetSqlDataTable(oParams);
        }

        public static DataTable GetPhotosDataTable(string idCSV, string imageResolution)
        {
            // Calls the same procedure keyed by a comma-separated id list in @UserIDCsv instead of
            // @UserID, so several users can be fetched in one call.
            var oParams = GetRenvivikSqlParamsMedia("media.spsPhoto");
            oParams.AddParamItem("@UserIDCsv", idCSV);
            oParams.AddParamItem("@ImageResolution", imageResolution);
            return RenvivikSqlServerConnect.GetSqlDataTable(oParams);
        }
        #endregion

        #region	GetLookupDataTable

        /// <summary>
        /// Runs a named stored procedure with caller-supplied parameters, switching to the finance
        /// parameter factory when the database type is Finance or when the name contains
        /// "[FINANCE]" in any letter case.
        /// </summary>
        private static DataTable GetLookupDataTable(string aSQLQueryOrProc, DatabaseType aCDADBType, Dictionary<string, object> aParamInputValuePairs)
        {
            var quatavioParams = GetRenvivikSqlParams("");
            // This overload accepts only names that pass ICheckIsRenvivikStorecProc, because the
            // name goes straight into StoredProcName and the parameters come from caller-supplied
            // pairs.
            if (!aSQLQueryOrProc.ICheckIsRenvivikStorecProc())
            {
                // The check runs before the finance routing and before any query, and the
                // exception message includes the rejected name.
                throw new Exception(StringX.IFormat("SP {0} is not a valid stored proc", aSQLQueryOrProc));
            }
            // The default parameters built above are replaced, not merged, when the finance rule
            // matches; for example "[Finance].spsX" passed with SchoolAdmin still routes to
            // finance, because the name is upper-cased before the test.
            if (aCDADBType == DatabaseType.Finance || aSQLQueryOrProc.ToUpper().Contains("[FINANCE]"))
                quatavioParams = GetRenvivikSqlParamsFinance("");

            quatavioParams.StoredProcName = aSQLQueryOrProc;
            // Each key is used verbatim as the parameter name, so callers must include the "@"
            // prefix; a null dictionary throws at Any().
            if (aParamInputValuePairs.Any())
            {
                aParamInputValuePairs.ToList().ForEach(p => { quatavioParams.AddParamItem(p.Key, p.Value); });
            }

            return GetSqlDataTable(quatavioParams);
        }

        public static DataTable GetLookupDataTable(string aSQLQueryOrProc, Dictionary<string, object> aParamInputValuePairs)
        {
            // The public entry defaults to SchoolAdmin, but the "[FINANCE]" name rule in the
            // private overload can still switch it to finance.
            return GetLookupDataTable(aSQLQueryOrProc, DatabaseType.SchoolAdmin, aParamInputValuePairs);
        }

        private static DataTable GetLookupDataTable(string aSQLQueryOrProc, DatabaseType aCDADBType)
        {
            DataTable dt = null;
            var quatavioParams = GetRenvivikSqlParams("");
            if (aCDADBType == DatabaseType.Finance || aSQLQueryOrProc.ToUpper().Contains("[FINANCE]"))
                quatavioParams = GetRenvivikSqlParamsFinance("");
            //stored proc? or just text query ?
            if (aSQLQueryOrProc.Substring(0, 4).ToLower() == "dbo." && (aSQLQueryOrProc.IndexOf("@") == -1))
            {
                //stored proc
                quatavioParams.StoredProcName = aSQLQueryOrProc;
                dt = GetSqlDataTable(quatavioParams);
            }
            else
            {
                //a SQL query
                quatavioParams.SQLText = aSQLQueryOrProc;
                dt = GetSqlDataTableFromQuery(quatavioParams);
            }
            if (aCDADBType == DatabaseType.Finance || aSQLQueryOrProc.ToUpper().Contains("[FINANCE]"))
                quatavioParams = GetRenvivikSqlParamsFinance("");
            return dt;
        }

        private static DataTable GetLookupDataTable(string aSQLQueryOrProc, DatabaseType aCDADBType, ConnectionProperties aConn)
        {
            DataTable dt = null;
            // Same routing as the overload above, except that both the default and the finance
            // factories receive the caller's connection.
            var quatavioParams = GetRenvivikSqlParams("", aConn);
            if (aCDADBType == DatabaseType.Finance || aSQLQueryOrProc.ToUpper().Contains("[FINANCE]"))
                quatavioParams = GetRenvivikSqlParamsFinance("", aConn);
            //stored proc? or just text query ?
            if (aSQLQueryOrProc.Substring(0, 4).ToLower() == "dbo." && (aSQLQueryOrProc.IndexOf("@") == -1))
            {
                //stored proc
                quatavioParams.StoredProcName = aSQLQueryOrProc;
                dt = GetSqlDataTable(quatavioParams);
            }
            else
            {
                //a SQL query
                quatavioParams.SQLText = aSQLQueryOrProc;
                dt = GetSqlDataTableFromQuery(quatavioParams);
            }
            return dt;
        }

        /// <summary>
        /// Uses GetLookupDataTable
        /// </summary>
        public static DataTable GetLookupDataTable(string aSQLQueryOrProc)
        {
            // Goes through the two-argument private overload, so the string may be either a dbo
            // procedure name or plain SQL text.
            return GetLookupDataTable(aSQLQueryOrProc, DatabaseType.SchoolAdmin);
        }

        public static DataTable GetLookupDataTable(string aSQLQueryOrProc, ConnectionProperties aConn)
        {
            // Connection-specific form of the plain lookup, defaulting to SchoolAdmin with the
            // "[FINANCE]" name rule still applied.
            return GetLookupDataTable(aSQLQueryOrProc, DatabaseType.SchoolAdmin, aConn);
        }
        public static DataTable GetLookupDataTableFromFinance(string aSQLQueryOrProc, ConnectionProperties aConn)
        {
            // Forces finance parameters on the given connection, whatever the name contains.
            return GetLookupDataTable(aSQLQueryOrProc, DatabaseType.Finance, aConn);
        }

        public static DataTable GetLookupReportResultTypeMaskExpanded(string aResultTypeCode = null, int? aSubjectAssessmentAreaGUID = null, int? aStaffAssessmentMarkbookSeq = null)
        {
            // Uses the default, non-finance factory, and each filter is sent only when given; a
            // null or empty result type code sends no @Code, leaving the procedure to apply its
            // own default.
            var oParams = GetRenvivikSqlParams("dbo.LookupReportResultTypeMaskExpanded");

            if (!aResultTypeCode.IIsNullOrEmpty())
            {
                oParams.AddParamItem("@Code", aResultTypeCode);
            }
            if (aSubjectAssessmentAreaGUID != null)
            {
                oParams.AddParamItem("@SubjectAssessmentAreaGUID", aSubjectAssessmentAreaGUID);
            }

            if (aStaffAssessmentMarkbookSeq != null)
            {
                oParams.AddParamItem("@StaffAssessmentMarkbookSeq", aStaffAssessmentMarkbookSeq);
            }
            return GetSqlDataTable(oParams);
        }
        /// <summary>
        /// Uses GetLookupDataTable
        /// </summary>
        public static DataTable GetLookupDataTableFromFinance(string aSQLQueryOrProc)
        {
            // Finance form without parameters; like the SchoolAdmin form it accepts SQL text as
            // well as dbo procedure names.
            return GetLookupDataTable(aSQLQueryOrProc, DatabaseType.Finance);
        }
        public static DataTable GetLookupDataTableFromFinance(string aSQLQueryOrProc, Dictionary<string, object> aParamInputValuePairs)
        {
            // Finance form with parameters; the name must pass the stored-proc check in the
            // private overload or an exception is thrown before any query runs.
            return GetLookupDataTable(aSQLQueryOrProc, DatabaseType.Finance, aParamInputValuePairs);
        }
        #endregion

        public static bool GetDefaultStudentCriteriaActiveFlag(int aID, IConnectionPropertiesReadOnly conn = null)
        {
            var parameters = new Dictionary<string, object>() { { "@id", aID } };

            // Reads one flag from ConfigUsers for the given id with a bound @id parameter rather
            // than text formatting, then converts the scalar through IToBool.
            return ReturnSingleField("SELECT StudentSearchDefaultActiveFlag FROM dbo.ConfigUsers WHERE ID = @id", parameters, conn).IToBool();
        }

        public static bool UserCanConnect(ref string aConnStr, ref string aExceptionMsg)
        {
            // Probes connectivity by running a trivial SELECT with the default session parameters;
            // true means the query ran without throwing. On failure the message is copied to
            // aExceptionMsg and false is returned, unless either debug flag for stack traces or
            // loaded modules is on, in which case the original exception is rethrown.
            bool bReturnValue = false;
            var quatavioParams = GetRenvivikSqlParams("");
            quatavioParams.SQLText = "SELECT CheckSynUserCanConnect = 1";
            try
            {
                GetSqlDataTableFromQuery(quatavioParams);
                bReturnValue = true;
            }
            catch (Exception e)
            {
                aExceptionMsg = e.Message;

                if (GetSessionModel().ConfigFileDebug.ShowExceptionStackTraceFlag || GetSessionModel().ConfigFileDebug.ShowExceptionLoadedModulesFlag)
                    throw;
            }
            return bReturnValue;
        }
        public static bool UserCanConnectFinance()
        {
            // Same probe against finance parameters, but every exception is swallowed and yields
            // false, with no debug rethrow and no message returned.
            bool bReturnValue = false;
            var quatavioParams = GetRenvivikSqlParamsFinance("");
            quatavioParams.SQLText = "SELECT CheckSynUserCanConnectFinance = 1";
            try
            {
                GetSqlDataTableFromQuery(quatavioParams);
                bReturnValue = true;
            }
            catch
            {
                // failed, user cannot connect, so continue (nothing to do)
            }
            return bReturnValue;
        }

        public static bool UserCanConnect(ref string aConnStr)
        {
            // Discards the error message by passing a local, so the caller keeps only the boolean
            // and the debug-flag rethrow behaviour.
            string dummy = "";
            return UserCanConnect(ref aConnStr, ref dummy);
        }

        public static bool UserCanConnect(string aUserName, string aPassword, bool aWindowsAuthFlag)
        {
            // Builds parameters from the explicit credentials and the SchoolAdmin application
            // rather than from the session, so it tests the given user name, password and
            // authentication mode; any exception returns false.
            var quatavioParams = GetRenvivikSqlParamsBase(new Renvivik.Model.DataAccessManager.CreateParamInputClass(), aUserName, aPassword, aWindowsAuthFlag, QUATAVIOApplication.SchoolAdmin);
            quatavioParams.SQLText = "SELECT CheckSynUserCanConnect = 1";
            bool bReturnValue = false;
            try
            {
                GetSqlDataTableFromQuery(quatavioParams);
                bReturnValue = true;
            }
            catch
            {
            }
            return bReturnValue;
        }

        public static bool UserCanConnect()
        {
            // Parameterless form: session parameters, message dropped, and the debug flags can
            // still cause a rethrow.
            string dummy = "";
            return UserCanConnect(ref dummy);
        }

        public static int? GetCurrentUserID(ConnectionProperties conn)
        {
            // Asks the database function for the current user id on the given connection; a null
            // scalar returns null, and anything else goes through Convert.ToInt32.
            var ret = ReturnSingleField(String.Format("SELECT {0}.fnGetConfigUserID('') as UserID", "dbo"), conn);

            if (ret == null)
            {
                return null;
            }
            return Convert.ToInt32(ret);
        }

        public static int GetCurrentUserID()
        {
            try
            {
                // Session form without a null check: Convert.ToInt32 turns a null scalar into 0,
                // while any exception, including a failed conversion, becomes -1.
                return Convert.ToInt32(ReturnSingleField(String.Format("SELECT {0}.fnGetConfigUserID('') as UserID", "dbo"), false));
            }
            catch
            {
                return -1;
            }
        }
        public static string GetTemplateCode(string templateCode, ConnectionProperties conn)
        {
            // Embeds the code as a literal with single quotes doubled, so ab'c is sent as 'ab''c';
            // a null code is sent as an empty string.
            var ret = ReturnSingleField(String.Format("SELECT {0}.fnTemplateCode('{1}')", "dbo", (templateCode ?? "").Replace("'", "''")), conn);
            if (ret == null)
            {
                return null;
            }
            return Convert.ToString(ret);

        }

        public static string GetCurrentUserTokenKey()
        {
            try
            {
                // Any exception, including ToString on a null scalar, is written to the console
                // and turned into an empty string.
                return ReturnSingleField("SELECT dbo.fnGetReqTokenKey(NULL) as TokenKey", false).ToString();
            }
            catch (System.Exception ex)
            {
                System.Console.Write(ex.Message);
                return "";
            }
        }
        public static int GetConfigUserID(string overrideLoginName)
        {
            try
            {
                // Looks up the id for a named login rather than the current one, with the same
                // quote doubling; every failure gives -1.
                return Convert.ToInt32(ReturnSingleField(String.Format("SELECT {0}.fnGetConfigUserID('{1}') as UserID", "dbo", (overrideLoginName ?? "").Replace("'", "''")), false));
            }
            catch
            {
                return -1;
            }
        }

        public static Dictionary<T, Q> UseDatabaseFunction<T, Q>(IEnumerable<KeyValuePair<string, object>> functionParams, DatabaseEnums.dbFunctions fn, DatabaseEnums.dbSchemas schema = DatabaseEnums.dbSchemas.dbo)
        {
            // Builds the argument list from the parameter names, adding "@" where missing; for
            // example keys "year" and "@term" produce "Select * FROM dbo.<fn>(@year, @term)". A
            // null parameter list gives an empty argument list.
            var argList = String.Join(", ", (functionParams ?? Enumerable.Empty<KeyValuePair<string, object>>()).Select(p => p.Key.StartsWith("@") ? p.Key : "@" + p.Key));
            var table = RunGeneralQuery(String.Format("Select * FROM {0}.{1}({2})", schema.ToString(), fn.ToString(), argList), functionParams);

            Dictionary<T, Q> ret = new Dictionary<T, Q>();
            foreach (DataRow x in table.Rows)
            {
                // Each row's first two columns are cast straight to T and Q, so their runtime
                // types must match exactly, and a repeated key throws from Dictionary.Add.
                ret.Add((T)x[0], (Q)x[1]);
            }
            return ret;
        }
        public static int GetIDFromCommunityNetworkLoginName(string aUserName)
        {
            int returnValue = 0;
            // The output @ID starts as null; if nothing comes back the method returns 0, otherwise
            // the value is unboxed directly to int, which throws if it arrives as another numeric
            // type.
            var quatavioParams = GetRenvivikSqlParams("spgCommPortalGetIDFromCommunityNetworkLoginName");
            quatavioParams.AddParamItem("@NetworkLoginName", aUserName);
            quatavioParams.AddParamItem("@ID", null, ParameterDirection.Output);
            RenvivikSqlServerConnect.ExecuteSql(quatavioParams);
            if (quatavioParams.OutputParamValue("@ID") != null)
                returnValue = (int)quatavioParams.OutputParamValue("@ID");
            return returnValue;
        }

        public static string GetCurrentUserName(string schemaName = "")
        {
            // Single-database mode forces "[dbo]"; otherwise an empty schema name means dbo, so
            // GetCurrentUserName("fin") queries fin.fnGetLoginName().
            if (GetSessionModel().ConfigFileDatabase.SingleDatabaseFlag)
            {
                schemaName = "[dbo]";
            }
            return ReturnSingleField(String.Format("SELECT {0}.fnGetLoginName() as UserName", (schemaName.Equals("") ? "dbo" : schemaName)), true).ToString();
        }


        public static string GetCurrentSchemaNameNotUsedAnyMore(IConnectionPropertiesReadOnly conn = null)
        {
            // Returns "[dbo]" unless multi-tenant mode applies, in which case SQL Server's
            // SCHEMA_NAME() supplies the caller's default schema. With a connection, that
            // connection's multi-tenant flag decides; without one, the session configuration does.
            if (GetSessionModel().ConfigFileDatabase.SingleDatabaseFlag)
            {
                return "[dbo]";
            }

            if (conn != null)
            {
                if (conn.MultiTenantApplicationFlag && !GetSessionModel().ConfigFileDatabase.SingleDatabaseFlag)
                    return ReturnSingleField("SELECT SCHEMA_NAME() AS SchemaName", conn).ToString();

                return "[dbo]";
            }
            else
            {
                if (GetSessionModel().ConfigFileDatabase.MultiTenantApplicationFlag)
                    return ReturnSingleField("SELECT SCHEMA_NAME() AS SchemaName", false).ToString();

                return "[dbo]";
            }
        }

        public static bool IsContainedUser(string userName)
        {
            // Passes the login name as a quote-doubled literal, sending null as an empty string,
            // and converts the function's result through IToBool.
            return ReturnSingleField(StringX.IFormat("SELECT dbo.fnIsContainedUser('{0}')", (userName ?? "").Replace("'", "''")), false).IToBool();
        }

        public static RenvivikSqlParametersPelnoVio GetRenvivikSqlParamsWithNoImpersonation()
        {
            // Builds base parameters from the session's credentials and application, then blanks
            // DatabaseUserName and DatabasePassword on the result.
            var synSessionModel = GetSessionModel();
            var sqlParameter = GetRenvivikSqlParamsBase(new Renvivik.Model.DataAccessManager.CreateParamInputClass(), synSessionModel.UserName, synSessionModel.UserPassword, synSessionModel.WindowsAuthenticationFlag, synSessionModel.QUATAVIOApp);

            sqlParameter.DatabaseUserName = "";
            sqlParameter.DatabasePassword = "";

            return sqlParameter;
        }

        public static string ChangePassword(string username, string newPassword, bool currentPasswordRequiredFlag, string currentPassword, IConnectionPropertiesReadOnly conn = null)
        {
            // Returns an empty string on success and the exception message on failure. Contained
            // database users are changed with ALTER USER on the caller's connection, while any
            // other user is changed with ALTER LOGIN using parameters from
            // GetRenvivikSqlParamsWithNoImpersonation, which replace the connection passed in.
            var quatavioParams = GetRenvivikSqlParams("", conn);
            var usernameIsContainedUser = IsContainedUser(username);
            string loginType = "USER";
            //Contained users can be reset without knowing the current password
            if (!usernameIsContainedUser)
            {
                loginType = "LOGIN";
                quatavioParams = GetRenvivikSqlParamsWithNoImpersonation();
            }

            // Closing brackets in the user name and quotes in the password are doubled, so a user
            // a]b becomes [a]]b]; a null new password throws here, before any SQL runs.
            StringBuilder sbSQLEx = new StringBuilder(string.Format("ALTER {2} [{0}] WITH PASSWORD = '{1}' ", (username ?? "").Replace("]", "]]"), newPassword.Replace("'", "''"), loginType));
            // The OLD_PASSWORD clause is appended only when required, and currentPassword must
            // then be non-null.
            if (currentPasswordRequiredFlag)
                sbSQLEx.Append(string.Format(" OLD_PASSWORD = '{0}'", currentPassword.Replace("'", "''")));

            quatavioParams.SQLText = sbSQLEx.ToString();
            quatavioParams.IgnoreApproleFlag = true;
            string returnMsg = "";
            try
            {
                ExecuteSQL(quatavioParams);
            }
            catch (Exception ex)
            {
                returnMsg = ex.Message;
            }
            return returnMsg;
        }

        public static void UpdateConfigUsersPasswordDate(string aUsername, bool aChangeAtNextLoginFlag)
        {
            // Records the password change date for a login together with whether a change is
            // forced at next login.
            var quatavioParams = GetRenvivikSqlParams("dbo.spuConfigUsersPasswordDate");
            quatavioParams.AddParamItem("@LoginName", aUsername);
            quatavioParams.AddParamItem("@PasswordChangeNextLoginFlag", aChangeAtNextLoginFlag);
            ExecuteSQL(quatavioParams);
        }

        public static void UpdateConfigUsersLastLogin(string aUsername)
        {
            // Stamps the last-login time for the given login through the procedure.
            var quatavioParams = GetRenvivikSqlParams("dbo.spuConfigLastLogin");
            quatavioParams.AddParamItem("@LoginName", aUsername);
            ExecuteSQL(quatavioParams);
        }

        /// <summary>
        /// Returns the given user's SynergySupervisorFlag
        /// </summary>
        public static bool IsSynSuperUser(string aUsername)
        {
            // Takes the first column of the first row as the flag; an empty result gives false.
            var quatavioParams = GetRenvivikSqlParams("dbo.spgSynSuperUser");
            quatavioParams.AddParamItem("@LoginName", aUsername);
            var tabExceptions = GetSqlDataTable(quatavioParams);
            bool bReturnValue = false;
            if (tabExceptions.Rows.Count > 0)
            {
                bReturnValue = Convert.ToBoolean(tabExceptions.Rows[0][0]);
            }
            return bReturnValue;
        }

        public static bool IsPOSuperAuthoriser(string aUsername)
        {
            // Same first-cell pattern against the finance procedure, using finance parameters; no
            // rows gives false.
            var quatavioParams = GetRenvivikSqlParamsFinance("finance.spsPOSuperAuthoriser");
            quatavioParams.AddParamItem("@LoginName", aUsername);
            var tabExceptions = GetSqlDataTable(quatavioParams);
            bool bReturnValue = false;
            if (tabExceptions.Rows.Count > 0)
            {
                bReturnValue = Convert.ToBoolean(tabExceptions.Rows[0][0]);
            }
            return bReturnValue;
        }

        public static DataTable GetZUser(string financeSchema, string appName, bool multiTenantFlag = false, string aUserName = "")
        {
            // Login check that sends the finance schema, application name and multi-tenant flag,
            // adding @User only when a non-empty name is given.
            var oParams = GetRenvivikSqlParams("dbo.spsLoginCheckNative");
            oParams.AddParamItem("@FinanceSchema", financeSchema);
            oParams.AddParamItem("@AppName", appName);
            oParams.AddParamItem("@MultiTenantFlag", multiTenantFlag);
            if (!aUserName.IIsNullOrEmpty())
            {
                oParams.AddParamItem("@User", aUserName);
            }

            return GetSqlDataTable(oParams);
        }

        public static DataTable GetConfigUsers()
        {
            var oParams = GetRenvivikSqlParams("dbo.spsConfigUsers");
            // The sort column is fixed to NameInternal for every call.
            oParams.AddParamItem("@CurrentSortFieldName", "NameInternal");
            return GetSqlDataTable(oParams);
        }

        public static DataTable GetConfigUsers(int aID)
        {
            var oParams = GetRenvivikSqlParams("dbo.spsConfigUsersByID");
            oParams.AddParamItem("@ID", aID);
            return GetSqlDataTable(oParams);
        }

        public static DataTable GetConfigUsers(Guid idamGUID)
        {
            // The procedure name has no schema prefix. When the parameter set has no user name,
            // the GUID's string form is put in its place before the query runs.
            var oParams = GetRenvivikSqlParams("spsConfigUsersByIdamGUID");

            if (oParams.UserName.IIsNullOrEmpty()) oParams.UserName = idamGUID.IToString();
            oParams.AddParamItem("@IdamGUID", idamGUID);
            return GetSqlDataTable(oParams);
        }
    }
}
