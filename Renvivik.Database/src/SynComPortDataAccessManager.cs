/*
 * Builds connection settings for SQL Server calls and uses them to run stored procedures and a few
 * ad-hoc queries for portal configuration, logins, passwords, menus and community lookups. Most
 * methods follow one pattern: GetRenvivikSqlParameters(procName) fills server, database,
 * credentials and connection from the session's PortalSessionModel config record. The method then
 * adds named input and output parameters, calls ExecuteSql or GetSqlDataTable, and reads output
 * values back by name. GetSessionModel is the shared state: it keeps one PortalSessionModel in the
 * HTTP session under "PortalSessionModel". Outside a request it hands out a fresh, unsaved model
 * on every call. RunDatabaseFunction and DecryptByPassphrase build SQL text instead of naming a
 * procedure, and the Finance and Media helpers re-point the parameters at other databases.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Renvivik.Common;
using Renvivik.Common.Database;
using Renvivik.Common.SynComPort;
using Renvivik.Database.Connect;
using Renvivik.Extensions;
using Renvivik.Interface.DataAccessManager;
using Renvivik.Model;
using Renvivik.Model.DataAccessManager;
using static Renvivik.Model.RenvivikWebServiceModel;
using Renvivik.Utilities;
using System.Web;

// ReSharper disable once CheckNamespace
namespace Renvivik.Database
{
    public static partial class SynComPortDataAccessManager
    {
        private const string DecryptPassphrase = "REPLACE_WITH_PASSPHRASE";

        /// <summary>
        ///     returns connection_string for spouse-forgotten_password GUID lookup
        /// </summary>
        public static string UserFromsReturnConnectionString => RenvivikSqlServerConnect.ConstructConnectionString(GetRenvivikSqlParameters(""));

        /// <summary>
        /// returns connection_string for spouse-forgotten_password GUID lookup
        /// </summary>
        /// <param name="dbType"></param>
        /// <returns></returns>
        public static string ReturnUserFromsConnectionString(RenvivikCommon.DatabaseType dbType)
        {
            // An empty proc name reaches GetRenvivikSqlParametersBase, which then uses the
            // parameterless RenvivikSqlParameters constructor, so only the connection fields
            // matter here.
            var parameters = GetRenvivikSqlParameters("");
            // The enum member's name replaces the configured database name while the server stays
            // as the base method chose it. For example, DatabaseType.Finance gives DatabaseName
            // "Finance", not config.DatabaseNameFinance.
            parameters.DatabaseName = dbType.ToString();
            return RenvivikSqlServerConnect.ConstructConnectionString(parameters);
        }

        public static Dictionary<T,Q> RunDatabaseFunction<T,Q>(Dictionary<string, object> functionParams, DatabaseEnums.dbFunctions fn, DatabaseEnums.dbSchemas schema = DatabaseEnums.dbSchemas.dbo )
        {
            var paramString = "";
            // With no parameters the function is called with empty parentheses, e.g. "Select *
            // FROM <schema>.X()".
            if (functionParams.IAny())
            {
                paramString = DictionaryKeysToCsv(functionParams);
            }

            var rtn = new DataTable();
            // The dbo and frjs schemas go through RunGeneralQuery; every other schema goes through
            // RunGeneralFinanceQuery.
            if (schema.IIsIn(DatabaseEnums.dbSchemas.dbo, DatabaseEnums.dbSchemas.frjs))
            {
                rtn = RunGeneralQuery(
                string.Format("Select * FROM {0}.{1}({2})", @schema.GetStringValue(), fn, paramString),
                functionParams);
            } else
            {
                rtn = RunGeneralFinanceQuery(
                 string.Format("Select * FROM {0}.{1}({2})", @schema.GetStringValue(), fn, paramString),
                 functionParams);
            }
            

            var dictionary = new Dictionary<T, Q>();
            foreach(DataRow row in rtn.Rows)
            {
                // These are unboxing casts, so the column types must match T and Q exactly, and a
                // DBNull in either column fails the cast. A result with fewer than two columns
                // throws on the index. A repeated key makes Dictionary.Add throw
                // ArgumentException, so the function must return unique first-column values.
                dictionary.Add((T)row[0],(Q)row[1]);
            }
            return dictionary;
        }

        private static string DictionaryKeysToCsv(Dictionary<string, object> functionParams)
        {
            var sb = new System.Text.StringBuilder();
            foreach(var key in functionParams.Keys)
            {
                if (sb.ToString().IIsNullOrEmpty(true))
                {
                    sb.Append(key);
                } else
                {
                    sb.Append($" ,{key}");
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Creates RenvivikSqlParameters with values from default SYstem objects / calls
        /// </summary>
        /// <returns></returns>
        public static RenvivikSqlParameters GetRenvivikSqlParameters(string storedProcName, ConnectionProperties conn)
        {
            // A null conn falls back to the session-config overload, so callers can pass null to
            // get the default connection.
            if (conn==null)
            {
                return GetRenvivikSqlParameters(storedProcName);
            } else
            {
                // This branch copies server, database and credentials from conn. It does not set
                // DBType, SqlConnection, pool settings, IgnoreApproleFlag or
                // DatabaseSchemaFinance, so those keep their RenvivikSqlParameters defaults.
                var rtn = new RenvivikSqlParameters(storedProcName);
                rtn.QUATAVIOApp = RenvivikCommon.QUATAVIOApplication.Unspecified;
                rtn.DatabaseServer = conn.DatabaseServer;
                rtn.DatabaseName = conn.DatabaseName;
                rtn.UserName = conn.UserName;
                rtn.UserPassword = conn.UserPassword;
                rtn.UserID = conn.UserID;
                rtn.AuthenticationMode = conn.AuthenticationMode;
                rtn.WindowsAuthenticationFlag = conn.WindowsAuthenticationFlag || conn.AuthenticationMode.IIsIn("W", "WPI") || (conn.AuthenticationMode == "B" && conn.UserName.Contains(@"\"));
                rtn.MultiTenantApplicationFlag = conn.MultiTenantApplicationFlag;
                rtn.SingleDatabaseFlag = conn.SingleDatabaseFlag;

                if (!conn.AuthenticationMode.IIsNullOrEmpty(true))
                    rtn.AuthenticationMode = conn.AuthenticationMode;
                // A zero or negative timeout leaves the command timeout at the
                // RenvivikSqlParameters default.
                if (conn.CommandTimeoutSeconds > 0)
                    rtn.CommandTimeout = conn.CommandTimeoutSeconds;
                return rtn;
            }
        }

        /// <summary>
        /// Main Renvivik Database Parameter constructor
        /// </summary>
        /// <param name="aStoredProcName"></param>
        /// <returns></returns>
        public static RenvivikSqlParameters GetRenvivikSqlParameters(string aStoredProcName)
        {
            // Wraps the name in a CreateParamInputClass so that the shared builder below decides
            // DBType and connection details.
            var inputClass = new CreateParamInputClass(aStoredProcName);
            return GetRenvivikSqlParametersBase(inputClass);
        }

        /// <summary>
        /// Fills every field from the session's PortalSessionModel config record; only the proc
        /// name and DBType come from the input.
        /// </summary>
        public static RenvivikSqlParameters GetRenvivikSqlParametersBase(ICreateParamInput inputParam)
        {
            RenvivikSqlParameters rtn;
            // A null or empty proc name uses the parameterless constructor, as the
            // connection-string helpers do.
            if (string.IsNullOrEmpty(inputParam.ProcName))
                rtn = new RenvivikSqlParameters();
            else
                rtn = new RenvivikSqlParameters(inputParam.ProcName);

            rtn.QUATAVIOApp = RenvivikCommon.QUATAVIOApplication.Unspecified;
            rtn.DBType = inputParam.DBType;
            // Outside an HTTP session, each GetSessionModel call builds a new PortalSessionModel,
            // so the config, user ID and connection read in this method come from separate
            // instances.
            var config = GetSessionModel().PortalConfigSettingsRecord;
            rtn.IgnoreApproleFlag = config.IgnoreApproleFlag;
            rtn.MultiTenantApplicationFlag = config.MultiTenantApplicationFlag;
            rtn.SingleDatabaseFlag = config.SingleDatabaseFlag;
            rtn.DatabaseSchemaFinance = config.DatabaseSchemaFinance;
            // DBType picks which server/database pair from the config is used. Any type other than
            // Renvivik, Finance or Media throws before a connection is attempted.
            switch (inputParam.DBType)
            {
                case RenvivikCommon.DatabaseType.Renvivik:
                    rtn.DatabaseName = config.DatabaseName;
                    rtn.DatabaseServer = config.DatabaseServer;
                    break;
                case RenvivikCommon.DatabaseType.Finance:
                    rtn.DatabaseName = config.DatabaseNameFinance;
                    rtn.DatabaseServer = config.DatabaseServerFinance;
                    break;
                case RenvivikCommon.DatabaseType.Media:
                    rtn.DatabaseName = config.DatabaseNameMedia;
                    rtn.DatabaseServer = config.DatabaseServerMedia;
                    break;
                default:
                    throw new Exception("{0}".IFormat($"DataAccessManager > GetRenvivikSqlParamsBase: Database type {inputParam.DBType} is not supported."));
            }

            // Pool, failover and SQL login settings are the same for all three database types;
            // only the server/database pair varies with DBType.
            rtn.DatabasePoolEnabledFlag = config.DatabasePoolEnabledFlag;
            rtn.DatabasePoolSizeMin = config.DatabasePoolSizeMin;
            rtn.DatabasePoolSizeMax = config.DatabasePoolSizeMax;
            rtn.MultiSubnetFailoverEnabledFlag = config.MultiSubnetFailoverEnabledFlag;
            rtn.UserName = config.SQLUserName;
            rtn.UserPassword = config.SQLUserPasswordDecrypted;
            // SqlConnection is always the session's main connection here, even when DBType is
            // Finance or Media; the Finance and Media helpers replace it afterwards.
            rtn.UserID = GetSessionModel().CurrentLoggedInUserID;
            rtn.SqlConnection = GetSessionModel().SqlConnection;
            return rtn;
        }

        /// <summary>
        /// Builds the default parameters first, which runs the DBType switch and can throw for an
        /// unsupported type. It then overwrites DBType, connection, server and database with the
        /// Finance values, so the result does not depend on which pair the switch picked.
        /// </summary>
        private static RenvivikSqlParameters GetRenvivikSqlParametersFinance(string aStoredProcName)
        {
            var paramsToReturn = GetRenvivikSqlParameters(aStoredProcName);
            paramsToReturn.QUATAVIOApp = RenvivikCommon.QUATAVIOApplication.Unspecified;
            paramsToReturn.DBType = RenvivikCommon.DatabaseType.Finance;
            paramsToReturn.SqlConnection = GetSessionModel().FinSqlConnection;
            paramsToReturn.DatabaseServer = GetSessionModel().PortalConfigSettingsRecord.DatabaseServerFinance;
            paramsToReturn.DatabaseName = GetSessionModel().PortalConfigSettingsRecord.DatabaseNameFinance;
            return paramsToReturn;
        }

        /// <summary>
        /// Same as the Finance helper, but it points at MedSqlConnection and the Media
        /// server/database from the config record.
        /// </summary>
        private static RenvivikSqlParameters GetRenvivikSqlParametersMedia(string aStoredProcName)
        {
            var paramsToReturn = GetRenvivikSqlParameters(aStoredProcName);
            paramsToReturn.QUATAVIOApp = RenvivikCommon.QUATAVIOApplication.Unspecified;
            paramsToReturn.DBType = RenvivikCommon.DatabaseType.Media;
            paramsToReturn.SqlConnection = GetSessionModel().MedSqlConnection;
            paramsToReturn.DatabaseServer =
                GetSessionModel().PortalConfigSettingsRecord
                    .DatabaseServerMedia;
            paramsToReturn.DatabaseName =
                GetSessionModel().PortalConfigSettingsRecord
                    .DatabaseNameMedia;
            return paramsToReturn;
        }

        /// <summary>
        /// Returns the per-session PortalSessionModel and creates it on first use, so changes made
        /// to it persist across requests in the same session.
        /// </summary>
        public static PortalSessionModel GetSessionModel()
        {
            if (HttpContext.Current != null && HttpContext.Current.Session != null)
            {
                var session = HttpContext.Current.Session;

                // The first call in a session stores a new model; later calls cast the stored
                // object back, so any other value under this key would throw InvalidCastException.
                if (session["PortalSessionModel"] == null)
                {
                    var psmRtn = new PortalSessionModel();
                    session["PortalSessionModel"] = psmRtn;
                    return psmRtn;
                }
                else
                {
                    return (PortalSessionModel)session["PortalSessionModel"];
                }
            }
            // Without an HttpContext or session, e.g. on a background thread, the model is never
            // stored, so each call returns a new instance and changes to it are lost.
            return new PortalSessionModel();
        }

        /// <summary>
        /// Gets a config value with the most up-to-date details including PortalUserID, PortalStudentID
        /// Dim aFullKey As String = "main|Portal|MaintenanceMode"
        /// Dim oValue As Object = GetConfigValue(aFullKey, "False", 0, 0)
        /// </summary>
        /// <param name="aFullKey"></param>
        /// <param name="aDefaultValueStr"></param>
        /// <param name="aStudentID"></param>
        /// <param name="aUserID"></param>
        /// <returns></returns>
        public static object GetConfigValue(string aFullKey, string aDefaultValueStr, int aStudentID, int aUserID)
        {
            // dbo.spgConfigValue resolves the full key for the given student and user, receiving
            // the default string as well. The raw @Value output is returned without conversion.
            var getParams = GetRenvivikSqlParameters("dbo.spgConfigValue");

            getParams.AddParamItem("@FullKey", aFullKey);
            getParams.AddParamItem("@DefaultValue", aDefaultValueStr);
            getParams.AddParamItem("@Value", null, ParameterDirection.Output);
            getParams.AddParamItem("@PortalStudentID", aStudentID);
            getParams.AddParamItem("@PortalUserID", aUserID);

            RenvivikSqlServerConnect.ExecuteSql(getParams);
            return getParams.OutputParamValue("@Value");
        }

        /// <summary>
        /// Same procedure call as the non-generic overload, but the output is converted with
        /// ITo&lt;T&gt; before it is returned.
        /// </summary>
        public static T GetConfigValue<T>(string aFullKey, string aDefaultValueStr, int aStudentID, int aUserID)
        {
            var getParams = GetRenvivikSqlParameters("dbo.spgConfigValue");

            getParams.AddParamItem("@FullKey", aFullKey);
            getParams.AddParamItem("@DefaultValue", aDefaultValueStr);
            getParams.AddParamItem("@Value", null, ParameterDirection.Output);
            getParams.AddParamItem("@PortalStudentID", aStudentID);
            getParams.AddParamItem("@PortalUserID", aUserID);

            RenvivikSqlServerConnect.ExecuteSql(getParams);

            return getParams.OutputParamValue("@Value").ITo<T>();
        }

        /// <summary>
        ///     Fetches from dbo.spgGetConfigKeyList
        /// </summary>
        /// <param name="aKey1"></param>
        /// <param name="aKey2"></param>
        /// <param name="aKey3"></param>
        /// <param name="aKey4"></param>
        /// <param name="aKey5"></param>
        /// <returns></returns>
        public static DataTable GetConfigKeyList(string aKey1, string aKey2, string aKey3, string aKey4, string aKey5)
        {
            // Passes the five key parts as separate parameters and returns the procedure's rows
            // unchanged.
            var getParams = GetRenvivikSqlParameters("dbo.spgGetConfigKeyList");
            getParams.AddParamItem("@Key1", aKey1);
            getParams.AddParamItem("@Key2", aKey2);
            getParams.AddParamItem("@Key3", aKey3);
            getParams.AddParamItem("@Key4", aKey4);
            getParams.AddParamItem("@Key5", aKey5);
            return RenvivikSqlServerConnect.GetSqlDataTable(getParams);
        }

        public static object GetConfigValue(string aKey1, string aKey2, string aKey3, string aKey4, string aKey5,
            int aStudentID, int aUserID)
        {
            // Joins the parts with "|" and keeps empty parts, passing "" as the default. For
            // example, ("main","Portal","MaintenanceMode","","") becomes
            // "main|Portal|MaintenanceMode||"; a null part becomes an empty segment through string
            // concatenation.
            return GetConfigValue(aKey1 + "|" + aKey2 + "|" + aKey3 + "|" + aKey4 + "|" + aKey5, "", aStudentID,
                aUserID);
        }

        public static T GetConfigValue<T>(string aKey1, string aKey2, string aKey3, string aKey4, string aKey5,
            int aStudentID, int aUserID)
        {
            // Same key building as the non-generic five-part overload, with the result converted
            // through ITo<T>.
            return GetConfigValue(aKey1 + "|" + aKey2 + "|" + aKey3 + "|" + aKey4 + "|" + aKey5, "", aStudentID,
                aUserID).ITo<T>();
        }

        /// <summary>
        ///     dbo.spgCommPortalReplaceText
        /// </summary>
        /// <param name="aUserName"></param>
        /// <param name="aUserID"></param>
        /// <param name="aUserPassword"></param>
        /// <param name="aConfigFullKey"></param>
        /// <param name="aStudentID"></param>
        /// <returns></returns>
        public static string GetReplaceText(string aUserName, int aUserID, string aUserPassword,
            string aConfigFullKey, int aStudentID)
        {
            // Sends the user's login name, ID, plain password, config key and current student, and
            // returns @ReplaceTextOutput as a string.
            var getParams = GetRenvivikSqlParameters("dbo.spgCommPortalReplaceText");
            getParams.AddParamItem("@CommunityUserLoginName", aUserName);
            getParams.AddParamItem("@CommunityUserID", aUserID);
            getParams.AddParamItem("@CommunityPasswordDecrypted", aUserPassword);
            getParams.AddParamItem("@ConfigFileFullKey", aConfigFullKey);
            getParams.AddParamItem("@CurrentStudentID", aStudentID);
            getParams.AddParamItem("@ReplaceTextOutput", null, ParameterDirection.Output);

            RenvivikSqlServerConnect.ExecuteSql(getParams);
            return getParams.OutputParamValue("@ReplaceTextOutput").ToString();
        }


        /// <summary>
        /// Returns true only when the procedure reports a CommunityID above 0. ErrorMessage is
        /// written on every call, but SecurityToken only on success. This call runs with
        /// QUATAVIOApp set to Centralised, unlike the other calls in this class.
        /// </summary>
        public static bool VendorLoginCommunityMemberByUsernameAndPassword(
            VendorCommunityLoginInput aInputInfo, 
            ref VendorCommunityLoginOutput aOutputInfo, 
            int authMode)
        {
            var rtn = false;
            var getParams = GetRenvivikSqlParameters("dbo.spgRenvivikVendorCommunityLogin");
            getParams.QUATAVIOApp = RenvivikCommon.QUATAVIOApplication.Centralised;
            getParams.AddParamItem("@VendorTokenGuid", aInputInfo.VendorToken);
            getParams.AddParamItem("@VendorPassword", aInputInfo.VendorPassword);
            getParams.AddParamItem("@CommunityLoginNameOrID", aInputInfo.CommunityLoginName);
            // The community password is encrypted with RenvivikEncryptUtils.Encrypt before it is
            // sent, so the procedure compares encrypted values.
            getParams.AddParamItem("@CommunityPasswordEncrypted", RenvivikEncryptUtils.Encrypt(aInputInfo.CommunityPassword));
            getParams.AddParamItem("@WebServerAuthenticationMode", authMode);
            getParams.AddParamItem("@CommunityID", null, ParameterDirection.Output);
            getParams.AddParamItem("@SecurityTokenGuid", null, ParameterDirection.Output);
            getParams.AddParamItem("@ErrorMessage", null, ParameterDirection.Output);


            RenvivikSqlServerConnect.ExecuteSql(getParams);
            // The unboxing cast needs an int output; a value of any other type throws before
            // success is checked.
            aOutputInfo.CommunityID = (int)getParams.OutputParamValue("@CommunityID");
            aOutputInfo.ErrorMessage = getParams.OutputParamValue("@ErrorMessage").ToString();
            // The token output is read only on success, so the Guid cast is not attempted when the
            // login fails.
            if (aOutputInfo.CommunityID > 0)
            {
                aOutputInfo.SecurityToken = (Guid)getParams.OutputParamValue("@SecurityTokenGuid");
                rtn = true;
            }

            return rtn;
        }


        /// <summary>
        /// Same success rule and outputs as the vendor login, but it resolves the community member
        /// by login name or ID alone, with no password.
        /// </summary>
        public static bool GetCommunityIDByUsername(
            VendorCommunityLoginInput aInputInfo, ref VendorCommunityLoginOutput aOutputInfo, int authMode)
        {
            var rtn = false;
            var getParams = GetRenvivikSqlParameters("dbo.spgRenvivikCommunityId");
            getParams.AddParamItem("@VendorTokenGuid", aInputInfo.VendorToken);
            getParams.AddParamItem("@CommunityLoginNameOrID", aInputInfo.CommunityLoginName);
            getParams.AddParamItem("@WebServerAuthenticationMode", authMode);
            getParams.AddParamItem("@CommunityID", null, ParameterDirection.Output);
            getParams.AddParamItem("@SecurityTokenGuid", null, ParameterDirection.Output);
            getParams.AddParamItem("@ErrorMessage", null, ParameterDirection.Output);

            RenvivikSqlServerConnect.ExecuteSql(getParams);
            aOutputInfo.CommunityID = (int) getParams.OutputParamValue("@CommunityID");
            aOutputInfo.ErrorMessage = getParams.OutputParamValue("@ErrorMessage").ToString();
            if (aOutputInfo.CommunityID > 0)
            {
                aOutputInfo.SecurityToken = (Guid) getParams.OutputParamValue("@SecurityTokenGuid");
                rtn = true;
            }

            return rtn;
        }

        /// <summary>
        ///     Returns user log-id, note: PORTAL wrapped not WPF
        ///     redundant
        /// </summary>
        /// <param name="aSecurityTokenGuid"></param>
        /// <returns>returns existing sessions CommID</returns>
        public static int GetIDFromSecurityTokenGuid(Guid aSecurityTokenGuid, ref string aMsg)
        {
            // Returns the ID the procedure maps the token to, and passes the procedure's message
            // back through aMsg. The message cast accepts null but not DBNull.
            var getParams = GetRenvivikSqlParameters("dbo.spgCommPortalGetIDFromSecurityTokenGuid");
            getParams.AddParamItem("@SecurityTokenGuid", aSecurityTokenGuid);
            getParams.AddParamItem("@ID", null, ParameterDirection.Output);
            getParams.AddParamItem("@Message", null, ParameterDirection.Output);

            RenvivikSqlServerConnect.ExecuteSql(getParams);
            var aID = (int) getParams.OutputParamValue("@ID");
            aMsg = (string) getParams.OutputParamValue("@Message");
            return aID;
        }

        public static DataTable GetCommPortalTrustedVendorsDataTable(
            string aCommPortalTrustedVendorsCode,
            bool DesireToLearnFlag)
        {
            // Returns the trusted-vendor rows for a code; DesireToLearnFlag is passed through as a
            // filter parameter.
            var getParams = GetRenvivikSqlParameters("dbo.spsRenvivikTrustedVendors");
            getParams.AddParamItem("@Code", aCommPortalTrustedVendorsCode);
            getParams.AddParamItem("@DesireToLearnFlag", DesireToLearnFlag);
            return RenvivikSqlServerConnect.GetSqlDataTable(getParams);
        }

        public static DataTable GetCommPortalTrustedVendorsDataTable(string aCommPortalTrustedVendorsCode)
        {
            // The one-argument form always passes DesireToLearnFlag as false.
            return GetCommPortalTrustedVendorsDataTable(aCommPortalTrustedVendorsCode, false);
        }

        public static void RegisterUserLogin(int aID)
        {
            // Records a login for the given ID; no output is read.
            var getParams = GetRenvivikSqlParameters("dbo.spuCommPortalRegisterCommunityLogin");
            getParams.AddParamItem("@ID", aID);
            RenvivikSqlServerConnect.ExecuteSql(getParams);
        }

        public static int GetIDFromCommunityNetworkLoginName(string aUserName)
        {
            // An empty network name throws before any database call, so a misconfigured Windows/AD
            // setup fails with a readable message.
            if (aUserName.IIsNullOrEmpty(true))
            {
                throw new Exception(
                    "Network auth login failed, empty network user name passed. <br /> Is you Win/AD authentication mode setup correctly?");
            }

            var aID = 0;
            var getParams = GetRenvivikSqlParameters("dbo.spgCommPortalGetIDFromCommunityNetworkLoginName");
            getParams.AddParamItem("@NetworkLoginName", aUserName);
            getParams.AddParamItem("@ID", null, ParameterDirection.Output);
            RenvivikSqlServerConnect.ExecuteSql(getParams);
            // A null @ID output leaves the result at 0, so 0 means no match.
            if (getParams.OutputParamValue("@ID") != null)
            {
                aID = (int) getParams.OutputParamValue("@ID");
            }

            return aID;
        }

        public static DataTable GetCommunityByIdamGUID(Guid idamGUID)
        {
            // Looks up community rows by IDAM GUID and returns the table as is.
            var getParams = GetRenvivikSqlParameters("dbo.spsCommunityByIdamGUID");
            getParams.AddParamItem("@IdamGUID", idamGUID);
            return RenvivikSqlServerConnect.GetSqlDataTable(getParams);
        }

        public static DataTable GetSchoolLogins(string schoolCode)
        {
            // Returns the login rows for one school code.
            var getParams = GetRenvivikSqlParameters("dbo.spsxreplSchoolLogins");
            getParams.AddParamItem("@SchoolCode", schoolCode);
            return RenvivikSqlServerConnect.GetSqlDataTable(getParams);
        }

        /// <summary>
        /// Decrypts a Base64 password inside SQL Server. The text is turned to binary by
        /// &lt;schema&gt;.fnBase64ToBin, where the schema comes from GetCurrentSchemaName, then
        /// decrypted with DecryptPassphrase and converted to VARCHAR(MAX).
        /// </summary>
        public static string DecryptByPassphrase(string password)
        {
            var rtn = string.Empty;

            var querySelect = string.Format(
                "SELECT CONVERT(VARCHAR(MAX), DecryptByPassphrase(@Passphrase, {0}.fnBase64ToBin(@Password))) AS Password",
                GetCurrentSchemaName());

            var queryParams = new Dictionary<string, object>
            {
                { "@Passphrase", DecryptPassphrase },
                { "@Password", password }
            };

            var dTable = RunGeneralQuery(querySelect, queryParams);

            // If no row comes back, the result stays empty. A NULL decryption result also becomes
            // "" because Convert.ToString turns DBNull into an empty string.
            if (dTable.Rows.Count > 0)
            {
                rtn = Convert.ToString(dTable.Rows[0]["Password"]);
            }

            return rtn;
        }

        public static string WriteNewPassword(int aUserId, string aEncryptedPassword)
        {
            var rtn = string.Empty;
            var getParams = GetRenvivikSqlParameters("dbo.spuCommPortalPassword");
            getParams.AddParamItem("@ID", aUserId);
            getParams.AddParamItem("@PasswordEncrypted", aEncryptedPassword);
            getParams.AddParamItem("@Message", null, ParameterDirection.Output);
            RenvivikSqlServerConnect.ExecuteSql(getParams);

            if (getParams.OutputParamValue("@Message") != null)
            {
                rtn = (string) getParams.OutputParamValue("@Message");
            }

            return rtn;
        }

        /// <summary>
        /// Stores the previous encrypted password so that GetPasswordUsedRecently can compare
        /// against it later.
        /// </summary>
        public static void AddPasswordHistory(int aUserId, string EncryptedPreviousPassword)
        {
            var getParams = GetRenvivikSqlParameters("dbo.spiCommPortalPasswordHistory");
            getParams.AddParamItem("@ID", aUserId);
            getParams.AddParamItem("@PreviousPassword", EncryptedPreviousPassword);
            RenvivikSqlServerConnect.ExecuteSql(getParams);
        }

        /// <summary>
        /// Asks the procedure whether the encrypted request matches any of the last
        /// checkXPreviousPasswords entries. A null output counts as not used.
        /// </summary>
        public static bool GetPasswordUsedRecently(int aUserId, string EncryptedPasswordRequest,
            int checkXPreviousPasswords)
        {
            var rtn = false;
            var getParams = GetRenvivikSqlParameters("dbo.spgCommPortalPasswordHistoryCheck");
            getParams.AddParamItem("@userID", aUserId);
            getParams.AddParamItem("@newPasswordRequest", EncryptedPasswordRequest);
            getParams.AddParamItem("@CheckXPreviousPasswords", checkXPreviousPasswords);
            getParams.AddParamItem("@ReturnValue", null, ParameterDirection.Output);
            RenvivikSqlServerConnect.ExecuteSql(getParams);

            if (getParams.OutputParamValue("@ReturnValue") != null)
            {
                rtn = (bool) getParams.OutputParamValue("@ReturnValue");
            }

            return rtn;
        }

        /// <summary>
        /// Returns the stored encrypted password as a string, without decrypting it.
        /// </summary>
        public static string GetPasswordForThisID(int aUserId)
        {
            var getParams = GetRenvivikSqlParameters("dbo.spgCommPortalPassword");
            getParams.AddParamItem("@ID", aUserId);
            getParams.AddParamItem("@PasswordEncrypted", null, ParameterDirection.Output);
            RenvivikSqlServerConnect.ExecuteSql(getParams);
            return getParams.OutputParamValue("@PasswordEncrypted").ToString();
        }

        public static void PortalLogout(int aID)
        {
            // Marks the given ID as logged out; nothing is returned.
            var getParams = GetRenvivikSqlParameters("dbo.spuCommPortalLogout");
            getParams.AddParamItem("@ID", aID);
            RenvivikSqlServerConnect.ExecuteSql(getParams);
        }

        public static string GetLastLoginMessage(int aID)
        {
            // Returns the procedure's last-login text for the ID.
            var getParams = GetRenvivikSqlParameters("dbo.spgCommPortalGetLastLoginMessage");
            getParams.AddParamItem("@ID", aID);
            getParams.AddParamItem("@LastLoginStr", null, ParameterDirection.Output);
            RenvivikSqlServerConnect.ExecuteSql(getParams);
            return getParams.OutputParamValue("@LastLoginStr").ToString();
        }

        public static bool GetCanSendSpouseForgottenPassword(int aID)
        {
            var getParams = GetRenvivikSqlParameters("dbo.spgCommPortalForgottenPasswordSpouse");
            getParams.AddParamItem("@ID", aID);
            getParams.AddParamItem("@CanSendFlag", null, ParameterDirection.Output);
            RenvivikSqlServerConnect.ExecuteSql(getParams);
            // A null @CanSendFlag becomes false; any other value goes through Convert.ToBoolean.
            return Convert.ToBoolean(getParams.OutputParamValue("@CanSendFlag") ?? false);
        }

        public static void UpdatePasswordHashed(string plainOld, string plainNew, out string message,
            ConnectionProperties conn = null)
        {
            var getParams = GetRenvivikSqlParameters("dbo.spuCommPortalPasswordHashedReset", conn);
            getParams.AddParamItem("@PlainOld", plainOld);
            getParams.AddParamItem("@PlainNew", plainNew);
            getParams.AddParamItem("@Message", null, ParameterDirection.Output);
            RenvivikSqlServerConnect.ExecuteSql(getParams);
            message = getParams.OutputParamValue("@Message").IToString("");
        }

        /// <summary>
        /// Returns the handover credential rows stored under the GUID.
        /// </summary>
        public static DataTable ReturnElvetiaHandoverRecord(Guid keyGUID)
        {
            var getParams = GetRenvivikSqlParameters("dbo.spsPortalHandOverCredentials");
            getParams.AddParamItem("@GUID", keyGUID);
            return RenvivikSqlServerConnect.GetSqlDataTable(getParams);
        }

        /// <summary>
        /// Logs one session event for a community member. PortalSessionID goes through IToString
        /// with an empty-string fallback, and the event type is sent as its enum name.
        /// </summary>
        public static void UpdatePortalUserSessionEvent(PortalSessionEventModel model)
        {
            var getParams = GetRenvivikSqlParameters("dbo.spuCommPortalLoginHistory");
            getParams.AddParamItem("@CommunityID", model.CommunityID);
            getParams.AddParamItem("@PortalSessionID", model.PortalSessionID.IToString(""));
            getParams.AddParamItem("@SessionEventType", model.SessionEventType.ToString());
            getParams.AddParamItem("@SessionEventValue", model.SessionEventValue);
            getParams.AddParamItem("@SystemOnlyFlag", model.SystemOnlyFlag);
            getParams.AddParamItem("@Type", model.Type);
            RenvivikSqlServerConnect.ExecuteSql(getParams);
        }

        /// <summary>
        /// Returns student name rows for the user, filtered by the page name the procedure
        /// receives.
        /// </summary>
        public static DataTable GetStudentNamesDataTable(int aUserID, string aPageName)
        {
            var getParams = GetRenvivikSqlParameters("dbo.spsCommPortalStudentNames");
            getParams.AddParamItem("@UserID", aUserID);
            getParams.AddParamItem("@PageName", aPageName);
            return RenvivikSqlServerConnect.GetSqlDataTable(getParams);
        }

        public static DataTable GetFamilyMembersDataTable(int aUserID)
        {
            // Returns family member rows for the user.
            var getParams = GetRenvivikSqlParameters("dbo.spsCommPortalFamilyNames");
            getParams.AddParamItem("@UserID", aUserID);
            return RenvivikSqlServerConnect.GetSqlDataTable(getParams);
        }

        public static DataTable GetCommunityPortalContactsMenu(int aUserID)
        {
            // Returns the contacts menu rows; GetCommunityPortalContactsMenuRecordList calls the
            // same procedure and keys the rows by community.
            var getParams = GetRenvivikSqlParameters("dbo.spsCommPortalContactsMenu");
            getParams.AddParamItem("@UserID", aUserID);
            return RenvivikSqlServerConnect.GetSqlDataTable(getParams);
        }

        /// <summary>
        /// Keys the contact rows by CommunityID. A null or empty table gives an empty dictionary,
        /// and when IDs repeat, the first row wins and the later ones are skipped.
        /// </summary>
        public static Dictionary<int, ContactModel> GetCommunityPortalContactsMenuRecordList(int CommunityID)
        {
            var result = new Dictionary<int, ContactModel>();
            var getParams = GetRenvivikSqlParameters("dbo.spsCommPortalContactsMenu");
            getParams.AddParamItem("@UserID", CommunityID);
            var rtnDataTable = RenvivikSqlServerConnect.GetSqlDataTable(getParams);
            if (rtnDataTable != null && rtnDataTable.Rows.Count > 0)
            {
                foreach (DataRow dr in rtnDataTable.Rows)
                {
                    // An unboxing cast: the CommunityID column must hold an int, and DBNull
                    // throws.
                    var commId = (int) dr["CommunityID"];

                    if (!result.ContainsKey(commId))
                        result.Add(commId, new ContactModel(dr));
                }
            }

            return result;
        }

        public static DataTable GetSideMenuCommunityType()
        {
            // This overload sends no @PageFilter, so the procedure's own default applies.
            var getParams = GetRenvivikSqlParameters("dbo.spsCommPortalSideMenuPagesCommunityType");
            return RenvivikSqlServerConnect.GetSqlDataTable(getParams);
        }

        public static DataTable GetSideMenuCommunityType(PortalGlobal.PortalTabsEnum pageEnum)
        {
            var getParams = GetRenvivikSqlParameters("dbo.spsCommPortalSideMenuPagesCommunityType");
            // The page filter is sent as the enum value's string form, with "" as the fallback.
            getParams.AddParamItem("@PageFilter", pageEnum.IToString(""));
            return RenvivikSqlServerConnect.GetSqlDataTable(getParams);
        }


        public static DataTable GetYearLevelVisibility()
        {
            // Reads web item attributes of the fixed type "SideMenuYearFilter".
            var getParams = GetRenvivikSqlParameters("dbo.spsWebItemAttribute");
            getParams.AddParamItem("@AttributeType", "SideMenuYearFilter");
            return RenvivikSqlServerConnect.GetSqlDataTable(getParams);
        }

        public static bool UpdateYearLevelVisibility(string PageUrl, string YearLevelList, bool PageFilterEnabled)
        {
            // Returns true once the procedure has run; any failure surfaces as an exception, so
            // this method never returns false.
            try
            {
                var getParams = GetRenvivikSqlParameters("dbo.spmWebItemAttribute");
                getParams.AddParamItem("@PageUrl", PageUrl);
                getParams.AddParamItem("@YearLevelList", YearLevelList);
                getParams.AddParamItem("@PageEnabled", PageFilterEnabled);
                RenvivikSqlServerConnect.ExecuteSql(getParams);
                return true;
            }
            catch (Exception E)
            {
                throw E;
            }
        }

        public static int GetSpouseID(int aUserID)
        {
            var getParams = GetRenvivikSqlParameters("dbo.spsCommunitySpouseID");
            getParams.AddParamItem("@ID", aUserID);
            var rtnDataTable = RenvivikSqlServerConnect.GetSqlDataTable(getParams);
            // Returns the SpouseID of the first row, converted with IToInt, or 0 when no row comes
            // back.
            if (rtnDataTable.Rows.Count > 0)
                return rtnDataTable.Rows[0]["SpouseID"].IToInt();
            return 0;
        }

        public static DataTable GetCommunityContactDetailsDataTable(int aID)
        {
            // Returns the contact detail rows for one community ID.
            var getParams = GetRenvivikSqlParameters("dbo.spsCommPortalCommunityContactDetails");
            getParams.AddParamItem("@ID", aID);
            return RenvivikSqlServerConnect.GetSqlDataTable(getParams);
        }

        public static DataTable CommunityMembersLoginsByIDCSV(string history)
        {
            // Sends the string unchanged as @ReturnedFormatedSelection and returns the procedure's
            // rows.
            var getParams = GetRenvivikSqlParameters("dbo.spsCommPortalCommunity");
            getParams.AddParamItem("@ReturnedFormatedSelection", history);
            return RenvivikSqlServerConnect.GetSqlDataTable(getParams);
        }
    }
}
