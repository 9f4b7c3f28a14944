/*
 * Builds RenvivikSqlParametersPelnoVio objects, which carry the procedure name, target server and
 * database, credentials, tenant and schema settings, and an optional open connection and
 * transaction for a stored-procedure call. Most overloads read the session model from
 * GetSessionModel and its database or web-service config, then pick the server and database by
 * DatabaseType (SynergyOne, Finance or Media). Others take those values from a caller's
 * connection-properties object, or reuse a connection and transaction held by a transaction or
 * keep-connection object. GetRenvivikSqlParamsBase is the shared core of the session path and also
 * sets up Windows impersonation in "WPI" mode. The XML overloads build parameters first and then
 * copy element text from an XmlDocument into the procedure's parameters.
 */
#region Using directives

using log4net;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Web;
using System.Web.SessionState;
using System.Xml;
using Renvivik.Common;
using Renvivik.Extensions;
using Renvivik.Interface;
using Renvivik.Interface.DataAccessManager;
using Renvivik.Interface.Database.Connect;
using Renvivik.Interface.Manager;
using Renvivik.Model;
using Renvivik.Model.DataAccessManager;
using Renvivik.Utilities;
using static Renvivik.Common.RenvivikCommon;

#endregion

namespace Renvivik.Database
{
    public static partial class DataAccessManager
    {
        #region Public Static Properties
        private static RenvivikSqlParametersPelnoVio GetRenvivikSqlParams(string aProcName, XmlDocument xmlDoc)
        {
            RenvivikSqlParametersPelnoVio aParams = GetRenvivikSqlParams(aProcName);

            // Values found in the loop are added to the same aParams that is returned, so the
            // parameter list and the values end up in one object.
            foreach (var sqlParameter in GetParametersForCommand(aParams))
            {
                string xmlTag = sqlParameter.ParameterName.ToUpper().Replace("@", "");
                string xmlTagb = sqlParameter.ParameterName.Replace("@", "");

                var elementByTagName = xmlDoc.GetElementsByTagName(xmlTag);

                // XmlDocument tag lookup is case-sensitive. A list with no match has a null
                // Item(0), and that is the check that triggers the second lookup with the original
                // casing.
                if (elementByTagName == null || elementByTagName.Item(0) == null)
                    elementByTagName = xmlDoc.GetElementsByTagName(xmlTagb);

                if (elementByTagName != null && elementByTagName.Item(0) != null)
                    aParams.AddParamItem(sqlParameter.ParameterName, elementByTagName.Item(0).InnerText);
            }

            return aParams;
        }

        /// <summary>
        /// Public static slot for a session state. The ICreateParamInput overload sets it to null
        /// after each call.
        /// </summary>
        public static HttpSessionState SessionState { get; set; }

        /// <summary>
        /// Works like the XML overload above but builds Media parameters. It tries only the
        /// upper-case tag, so an element named in any other casing is not matched.
        /// </summary>
        private static RenvivikSqlParametersPelnoVio GetRenvivikSqlParamsMedia(string aProcName, XmlDocument xmlDoc)
        {
            RenvivikSqlParametersPelnoVio aParams = GetRenvivikSqlParamsMedia(aProcName);

            foreach (var sqlParameter in GetParametersForCommand(aParams))
            {
                string xmlTag = sqlParameter.ParameterName.ToUpper().Replace("@", "");
                var elementByTagName = xmlDoc.GetElementsByTagName(xmlTag);

                if (elementByTagName != null && elementByTagName.Item(0) != null)
                    aParams.AddParamItem(sqlParameter.ParameterName, elementByTagName.Item(0).InnerText);
            }

            return aParams;
        }



        /// <summary>
        /// Wraps aProcName in a CreateParamInputClass and delegates. The empty default lets it be
        /// called with no arguments.
        /// </summary>
        public static RenvivikSqlParametersPelnoVio GetRenvivikSqlParams(string aProcName = "")
        {
            return GetRenvivikSqlParams(new CreateParamInputClass(aProcName));
        }

        /// <summary>
        /// Session-based entry point. User name, password, Windows-auth flag and application value
        /// come from the session model. inputParam supplies the procedure name and DatabaseType to
        /// GetRenvivikSqlParamsBase.
        /// </summary>
        public static RenvivikSqlParametersPelnoVio GetRenvivikSqlParams(ICreateParamInput inputParam)
        {
            var lSessionModel = GetSessionModel();

            var value = GetRenvivikSqlParamsBase(inputParam, lSessionModel.UserName, lSessionModel.UserPassword,
                lSessionModel.WindowsAuthenticationFlag, lSessionModel.QUATAVIOApp);

            // Clears the static SessionState after the parameters are built, so every call through
            // this overload leaves it null.
            SessionState = null;

            return value;
        }



        /// <summary>
        /// Reuses an existing transaction. Connection and transaction come from aTransaction, while
        /// tenant, login, schema, machine name and SingleDatabaseFlag come from the session. No
        /// server, database name or DBType is set, and the supplied connection is used as it is.
        /// </summary>
        public static RenvivikSqlParametersPelnoVio GetRenvivikSqlParams(string aProcName,
            ISynTransaction aTransaction)
        {
            // Both checks throw a plain Exception before the session is read. A missing
            // transaction, or one without a connection, fails before any parameters exist.
            if (aTransaction == null) throw new Exception("RequiredTransaction is null.");

            if (aTransaction.Connection == null) throw new Exception("Transaction.Connection is null.");

            var lSessionModel = GetSessionModel();

            var lConfigFileDatabase = lSessionModel.ConfigFileDatabase;

            var aParams = new RenvivikSqlParametersPelnoVio(aProcName)
            {
                SqlConnection = aTransaction.Connection,
                SqlTransaction = aTransaction.Transaction,
                MultiTenantApplicationFlag = lConfigFileDatabase.MultiTenantApplicationFlag,
                DatabaseUserName = lConfigFileDatabase.DatabaseUserName,
                DatabasePassword = lConfigFileDatabase.DatabasePassword,
                ClientMachineName = lSessionModel.ClientMachineName,
                SingleDatabaseFlag = lSessionModel.SingleDatabaseFlag,
                DatabaseSchemaFinance = lConfigFileDatabase.DatabaseSchemaFinance
            };

            return aParams;
        }

        /// <summary>
        /// Same as the session overload, except the caller picks the application value instead of
        /// the session's. It does not clear SessionState.
        /// </summary>
        private static RenvivikSqlParametersPelnoVio GetRenvivikSqlParams(string aProcName,
            QUATAVIOApplication aQUATAVIOApp)
        {
            var lSessionModel = GetSessionModel();

            var value = GetRenvivikSqlParamsBase(new CreateParamInputClass(aProcName), lSessionModel.UserName,
                lSessionModel.UserPassword, lSessionModel.WindowsAuthenticationFlag, aQUATAVIOApp);

            return value;
        }

        /// <summary>
        /// Keep-connection variant for the main database. It sets DBType to SynergyOne explicitly
        /// and takes SingleDatabaseFlag from the config file, whereas the transaction overload
        /// takes it from the session model.
        /// </summary>
        private static RenvivikSqlParametersPelnoVio GetRenvivikSqlParams(string aProcName,
            IKeepConnectionManagerOne keepConnectionManagerOne)
        {
            if (keepConnectionManagerOne == null) throw new Exception("RequiredTransaction is null.");

            if (keepConnectionManagerOne.SqlConnection == null) throw new Exception("Transaction.Connection is null.");

            var lSessionModel = GetSessionModel();

            var lConfigFileDatabase = lSessionModel.ConfigFileDatabase;

            RenvivikSqlParametersPelnoVio aParams = new RenvivikSqlParametersPelnoVio(aProcName)
            {
                SqlConnection = keepConnectionManagerOne.SqlConnection,
                SqlTransaction = keepConnectionManagerOne.SqlTransaction,
                DBType = DatabaseType.SynergyOne,
                MultiTenantApplicationFlag = lConfigFileDatabase.MultiTenantApplicationFlag,
                DatabaseUserName = lConfigFileDatabase.DatabaseUserName,
                DatabasePassword = lConfigFileDatabase.DatabasePassword,
                SingleDatabaseFlag = lConfigFileDatabase.SingleDatabaseFlag,
                DatabaseSchemaFinance = lConfigFileDatabase.DatabaseSchemaFinance,
                ClientMachineName = lSessionModel.ClientMachineName
            };




            return aParams;
        }

        /// <summary>
        /// Common builder for session-style parameters. Pooling, authentication mode, app-role
        /// override, tenant, login and schema settings come from the config file. User identity and
        /// application come from the arguments. Server and database are then chosen by
        /// inputParam.DBType.
        /// </summary>
        private static RenvivikSqlParametersPelnoVio GetRenvivikSqlParamsBase(
            ICreateParamInput inputParam, string aUserName, string aUserPassword,
            bool aWindowsAuthenticationFlag, QUATAVIOApplication aQUATAVIOApp)
        {
            var lSessionModel = GetSessionModel();

            var lConfigFileDatabase = lSessionModel.ConfigFileDatabase;

            RenvivikSqlParametersPelnoVio aParams = new RenvivikSqlParametersPelnoVio(inputParam.ProcName)
            {
                DatabasePoolEnabledFlag = lConfigFileDatabase.DatabasePoolEnabledFlag,
                DatabasePoolSizeMax = lConfigFileDatabase.DatabasePoolSizeMax,
                DatabasePoolSizeMin = lConfigFileDatabase.DatabasePoolSizeMin,
                QUATAVIOApp = aQUATAVIOApp,
                DBType = inputParam.DBType,
                UserName = aUserName,
                UserPassword = aUserPassword,
                UserID = lSessionModel.UserID,
                WindowsAuthenticationFlag = aWindowsAuthenticationFlag,
                AuthenticationMode = lConfigFileDatabase.AuthenticationMode,
                OverrideAppRole = lConfigFileDatabase.OverrideAppRole,
                OverrideAppRolePasswordDecrypted = lConfigFileDatabase.OverrideAppRolePasswordDecrypted,
                MultiTenantApplicationFlag = lConfigFileDatabase.MultiTenantApplicationFlag,
                DatabaseUserName = lConfigFileDatabase.DatabaseUserName,
                DatabasePassword = lConfigFileDatabase.DatabasePassword,
                SingleDatabaseFlag = lConfigFileDatabase.SingleDatabaseFlag,
                DatabaseSchemaFinance = lConfigFileDatabase.DatabaseSchemaFinance,
                MultiSubnetFailoverEnabledFlag = lConfigFileDatabase.MultiSubnetFailoverEnabledFlag
            };

            // Server and database must be set for each DatabaseType. Any value not listed below
            // throws instead of leaving them unset.
            switch (inputParam.DBType)
            {
                case DatabaseType.SynergyOne:
                    aParams.DatabaseName = lConfigFileDatabase.DatabaseName;
                    aParams.DatabaseServer = lConfigFileDatabase.DatabaseServer;
                    break;
                case DatabaseType.Finance:
                    // Example: with SingleDatabaseFlag true, Finance procedures run in
                    // DatabaseName on DatabaseServer. With it false, they run in
                    // DatabaseNameFinance on DatabaseServerFinance.
                    if (lConfigFileDatabase.SingleDatabaseFlag)
                    {
                        aParams.DatabaseName = lConfigFileDatabase.DatabaseName;
                        aParams.DatabaseServer = lConfigFileDatabase.DatabaseServer;
                    }
                    else
                    {
                        aParams.DatabaseName = lConfigFileDatabase.DatabaseNameFinance;
                        aParams.DatabaseServer = lConfigFileDatabase.DatabaseServerFinance;
                    }

                    break;
                case DatabaseType.Media:
                    aParams.DatabaseName = lConfigFileDatabase.DatabaseNameMedia;
                    aParams.DatabaseServer = lConfigFileDatabase.DatabaseServerMedia;
                    break;
                default:
                    throw new Exception(StringX.IFormat("DataAccessManager > GetRenvivikSqlParamsBase: Database type {0} is not supported.", inputParam.DBType));
            }



            // In "WPI" mode, the impersonated Windows user held in the session is reused. If there
            // is none and both user name and password are non-blank, a new one is created from the
            // credentials. If either is blank, ImpersonatedWindowsUser stays null.
            if (aParams.AuthenticationMode == "WPI")
            {
                IRenvivikImpersonatedWindowsUser impersonatedWindowsUser = GetSessionRenvivikImpersonatedWindowsUser();

                if (impersonatedWindowsUser == null)
                    if (!StringX.IIsNullOrEmpty(aParams.UserName, true) && !StringX.IIsNullOrEmpty(aParams.UserPassword, true))
                    {
                        string domain = "";
                        string username = aParams.UserName;
                        if (aParams.UserName.IndexOf(@"\") > 0)
                        {
                            domain = aParams.UserName.Substring(0, aParams.UserName.IndexOf(@"\"));
                            username = aParams.UserName.Substring(aParams.UserName.IndexOf(@"\") + 1);
                        }

                        try
                        {
                            impersonatedWindowsUser = new RenvivikImpersonatedWindowsUser(domain, username, aParams.UserPassword);
                            // Stores the new user under a fixed session key. With no HttpContext
                            // or no session, the null-conditional skips the store, and the object
                            // is used only for this call.
                            HttpContext.Current?.Session?.Add("9D1D0BEB-CF85-4D4E-B3EB-834E52D09507", impersonatedWindowsUser);
                        }
                        catch (Exception ex)
                        {
                            throw ex;
                        }
                    }

                aParams.ImpersonatedWindowsUser = impersonatedWindowsUser;
            }

            // Machine name is set after the impersonation step, so it is applied in every
            // authentication mode.
            aParams.ClientMachineName = lSessionModel.ClientMachineName;

            return aParams;
        }

        /// <summary>
        /// Parameters for the SynReg application. It uses the web-service config's registration SQL
        /// login and decrypted password instead of the session user, with Windows authentication
        /// off. The database type is whatever CreateParamInputClass gives for a name alone.
        /// </summary>
        private static RenvivikSqlParametersPelnoVio GetRenvivikSqlParamsSynReg(string aProcName)
        {
            var sessionModelFactory = GetSessionModel();

            var sessionModel = sessionModelFactory;

            var webServiceConfigFile = sessionModel.ConfigFileWebService;

            var lConfigFileWebService = webServiceConfigFile;

            var quataVioApplication = QUATAVIOApplication.SynReg;
            RenvivikSqlParametersPelnoVio aParams = GetRenvivikSqlParamsBase(new CreateParamInputClass(aProcName),
                aUserName: lConfigFileWebService.WebServiceRegSQLUserName,
                aUserPassword: lConfigFileWebService.WebServiceRegSQLPasswordDecrypted,
                aWindowsAuthenticationFlag: false, aQUATAVIOApp: quataVioApplication);

            // The log writes "[removed]" where the password would appear, so the decrypted value
            // never reaches the debug log.
            m_logger.DebugFormat(
                "GetRenvivikSqlParamsSynReg > proc: {0}, username: {1}, password: {2}, approle: {3}, dbserver: {4}, dbname: {5}",
                aProcName, lConfigFileWebService.WebServiceRegSQLUserName, "[removed]", QUATAVIOApplication.SynReg,
                aParams.DatabaseServer, aParams.DatabaseName);

            return aParams;
        }




        public static RenvivikSqlParametersPelnoVio GetRenvivikSqlParamsFinance(string procName,
            IConnectionPropertiesReadOnly conn)
        {
            if (conn == null) return GetRenvivikSqlParams(procName);

            RenvivikSqlParametersPelnoVio aParams = new RenvivikSqlParametersPelnoVio(procName)
            {
                QUATAVIOApp = conn.QUATAVIOApplication,
                DatabaseServer = conn.SingleDatabaseFlag ? conn.DatabaseServer : conn.FinanceDatabaseServer,
                DatabaseName = conn.SingleDatabaseFlag ? conn.DatabaseName : conn.FinanceDatabaseName,
                UserName = conn.UserName,
                UserPassword = conn.UserPassword,
                UserID = conn.UserID,
                AuthenticationMode = conn.AuthenticationMode,
                DBType = DatabaseType.Finance,
                WindowsAuthenticationFlag = conn.WindowsAuthenticationFlag || conn.AuthenticationMode.IIsIn(new string[] { "W", "WPI" }) ||
                                            (conn.AuthenticationMode == "B" && conn.UserName.Contains("\\")),
                MultiTenantApplicationFlag = conn.MultiTenantApplicationFlag,
                SingleDatabaseFlag = conn.SingleDatabaseFlag,
                DatabaseSchemaFinance = conn.DatabaseSchemaFinance
            };

            if (!StringX.IIsNullOrEmpty(conn.AuthenticationMode, true))
                aParams.AuthenticationMode = conn.AuthenticationMode;

            // The timeout is replaced only when the connection gives a positive value. Zero or a
            // negative value leaves the default on RenvivikSqlParametersPelnoVio.
            if (conn.CommandTimeoutSeconds > 0)
                aParams.CommandTimeout = conn.CommandTimeoutSeconds;

            // The machine name comes from GetClientComputerName here, not from the session model
            // as in the session-based overloads.
            aParams.ClientMachineName = GetClientComputerName();

            return aParams;
        }

        /// <summary>
        /// General connection-based overload, with dbType choosing which server and database pair
        /// to read from conn. Finance always uses the finance pair, regardless of
        /// SingleDatabaseFlag, unlike GetRenvivikSqlParamsFinance above. The default branch covers
        /// SynergyOne and any other value. Authentication flags follow the same rule as the Finance
        /// overload.
        /// </summary>
        public static RenvivikSqlParametersPelnoVio GetRenvivikSqlParams(string procName,
            IConnectionPropertiesReadOnly conn, DatabaseType dbType = DatabaseType.SynergyOne)
        {
            if (conn == null) return GetRenvivikSqlParams(procName);

            RenvivikSqlParametersPelnoVio aParams = new RenvivikSqlParametersPelnoVio(procName)
            {
                DBType = dbType,
                QUATAVIOApp = conn.QUATAVIOApplication,
                UserName = conn.UserName,
                UserPassword = conn.UserPassword,
                UserID = conn.UserID,
                AuthenticationMode = conn.AuthenticationMode,
                WindowsAuthenticationFlag = conn.WindowsAuthenticationFlag || conn.AuthenticationMode.IIsIn(new string[] { "W", "WPI" }) || (conn.AuthenticationMode == "B" && conn.UserName.Contains("\\")),
                MultiTenantApplicationFlag = conn.MultiTenantApplicationFlag,
                SingleDatabaseFlag = conn.SingleDatabaseFlag,
                DatabaseSchemaFinance = conn.DatabaseSchemaFinance

            };

            switch (dbType)
            {
                case DatabaseType.Finance:
                    aParams.DatabaseServer = conn.FinanceDatabaseServer;
                    aParams.DatabaseName = conn.FinanceDatabaseName;
                    break;
                case DatabaseType.Media:
                    aParams.DatabaseServer = conn.MediaDatabaseServer;
                    aParams.DatabaseName = conn.MediaDatabaseName;
                    break;
                default:
                    aParams.DatabaseServer = conn.DatabaseServer;
                    aParams.DatabaseName = conn.DatabaseName;
                    break;
            }

            if (!StringX.IIsNullOrEmpty(conn.AuthenticationMode, true))
                aParams.AuthenticationMode = conn.AuthenticationMode;

            if (conn.CommandTimeoutSeconds > 0)
                aParams.CommandTimeout = conn.CommandTimeoutSeconds;

            aParams.ClientMachineName = GetClientComputerName();

            return aParams;
        }

        /// <summary>
        /// Builds full session-based parameters, including credentials and any impersonation, then
        /// switches only DBType, server and database to the Media settings in the config file.
        /// </summary>
        private static RenvivikSqlParametersPelnoVio GetRenvivikSqlParamsMedia(string aProcName = "")
        {
            RenvivikSqlParametersPelnoVio aParams = GetRenvivikSqlParams(aProcName);
            IConfigFileDatabase configFileDatabase = GetSessionModel().ConfigFileDatabase;

            aParams.DBType = DatabaseType.Media;
            aParams.DatabaseServer = configFileDatabase.DatabaseServerMedia;
            aParams.DatabaseName = configFileDatabase.DatabaseNameMedia;

            return aParams;
        }

        /// <summary>
        /// Keep-connection variant for Media. Tenant and single-database flags come from
        /// ConnectionProperties when it is present, otherwise from the config file. Only the
        /// config-file path sets the database login, so with ConnectionProperties the login and
        /// password stay empty strings.
        /// </summary>
        private static RenvivikSqlParametersPelnoVio GetRenvivikSqlParamsMedia(string procName,
            IKeepConnectionManagerMedia keepConnectionManagerMedia)
        {
            if (keepConnectionManagerMedia == null) throw new Exception("RequiredTransaction is null.");

            if (keepConnectionManagerMedia.SqlConnection == null) throw new Exception("Transaction.Connection is null.");
            bool multiTenantApplicationFlag = false;
            bool singleDatabaseFlag = false;
            string userName = string.Empty;
            string password = string.Empty;

            if (keepConnectionManagerMedia.ConnectionProperties != null)
            {
                multiTenantApplicationFlag = keepConnectionManagerMedia.ConnectionProperties.MultiTenantApplicationFlag;
                singleDatabaseFlag = keepConnectionManagerMedia.ConnectionProperties.SingleDatabaseFlag;
            }
            else
            {
                var lSessionModel = GetSessionModel();
                var lConfigFileDatabase = lSessionModel.ConfigFileDatabase;
                multiTenantApplicationFlag = lConfigFileDatabase.MultiTenantApplicationFlag;
                userName = lConfigFileDatabase.DatabaseUserName;
                password = lConfigFileDatabase.DatabasePassword;
                singleDatabaseFlag = lConfigFileDatabase.SingleDatabaseFlag;
            }


            RenvivikSqlParametersPelnoVio aParams = new RenvivikSqlParametersPelnoVio(procName)
            {
                SqlConnection = keepConnectionManagerMedia.SqlConnection,
                SqlTransaction = keepConnectionManagerMedia.SqlTransaction,
                DBType = DatabaseType.Media,
                MultiTenantApplicationFlag = multiTenantApplicationFlag,
                DatabaseUserName = userName,
                DatabasePassword = password,
                SingleDatabaseFlag = singleDatabaseFlag,
                ClientMachineName = GetClientComputerName()
            };
            return aParams;
        }

        /// <summary>
        /// Builds parameters through the connection-based overload as SynergyOne, then switches
        /// DBType, server and database to the Media values on aConn.
        /// </summary>
        private static RenvivikSqlParametersPelnoVio GetRenvivikSqlParamsMedia(string aProcName,
            ConnectionProperties aConn)
        {
            RenvivikSqlParametersPelnoVio aParams =
                GetRenvivikSqlParams(procName: aProcName, conn: aConn, dbType: DatabaseType.SynergyOne);

            aParams.DBType = DatabaseType.Media;
            aParams.DatabaseServer = aConn.MediaDatabaseServer;
            aParams.DatabaseName = aConn.MediaDatabaseName;

            return aParams;
        }

        /// <summary>
        /// Session-based Finance parameters. In single-database mode, finance runs on the main
        /// server and database with the separate finance login, and only when FinancePermissionFlag
        /// is set; otherwise it throws. With separate databases, it uses the finance server and
        /// database with the regular login.
        /// </summary>
        private static RenvivikSqlParametersPelnoVio GetRenvivikSqlParamsFinance(string aProcName = "")
        {
            var lConfigFileDatabase = GetSessionModel().ConfigFileDatabase;
            RenvivikSqlParametersPelnoVio aParams = GetRenvivikSqlParams(aProcName);

            aParams.DBType = DatabaseType.Finance;
            if (lConfigFileDatabase.SingleDatabaseFlag)
            {
                if (lConfigFileDatabase.FinancePermissionFlag)
                {
                    aParams.DatabaseServer = lConfigFileDatabase.DatabaseServer;
                    aParams.DatabaseName = lConfigFileDatabase.DatabaseName;
                    aParams.DatabaseUserName = lConfigFileDatabase.DatabaseUserNameFin;
                    aParams.DatabasePassword = lConfigFileDatabase.DatabasePasswordFin;
                }
                else
                {
                    throw new Exception("You do not have permission to access the finance modules.");
                }
            }
            else
            {
                aParams.DatabaseServer = lConfigFileDatabase.DatabaseServerFinance;
                aParams.DatabaseName = lConfigFileDatabase.DatabaseNameFinance;
                aParams.DatabaseUserName = lConfigFileDatabase.DatabaseUserName;
                aParams.DatabasePassword = lConfigFileDatabase.DatabasePassword;
            }

            return aParams;
        }

        /// <summary>
        /// Keep-connection variant for Finance. It sets DBType, tenant, single-database and schema
        /// settings. The login fields are not set because the open connection is reused.
        /// </summary>
        private static RenvivikSqlParametersPelnoVio GetRenvivikSqlParams(string aProcName,
            IKeepConnectionManagerFinance keepConnectionManagerFinance)
        {
            if (keepConnectionManagerFinance == null) throw new Exception("RequiredTransaction is null.");

            if (keepConnectionManagerFinance.SqlConnection == null)
                throw new Exception("Transaction.Connection is null.");

            var lSessionModel = GetSessionModel();

            var lConfigFileDatabase = lSessionModel.ConfigFileDatabase;

            RenvivikSqlParametersPelnoVio aParams = new RenvivikSqlParametersPelnoVio(aProcName)
            {
                SqlConnection = keepConnectionManagerFinance.SqlConnection,
                SqlTransaction = keepConnectionManagerFinance.SqlTransaction,
                DBType = DatabaseType.Finance,
                MultiTenantApplicationFlag = lConfigFileDatabase.MultiTenantApplicationFlag,
                SingleDatabaseFlag = lConfigFileDatabase.SingleDatabaseFlag,
                DatabaseSchemaFinance = lConfigFileDatabase.DatabaseSchemaFinance
            };
            return aParams;
        }

        /// <summary>
        /// Finance parameters for a caller-chosen application. GetRenvivikSqlParamsBase already
        /// picks the server by DatabaseType.Finance. This method then makes the same choice again
        /// and replaces the tenant and single-database flags with the session model's values
        /// instead of the config file's.
        /// </summary>
        private static RenvivikSqlParametersPelnoVio GetRenvivikSqlParamsFinance(string aProcName,
            QUATAVIOApplication aQUATAVIOApp)
        {
            var lSessionModel = GetSessionModel();

            RenvivikSqlParametersPelnoVio aParams = GetRenvivikSqlParamsBase(
                new CreateParamInputClass(aProcName, DatabaseType.Finance), lSessionModel.UserName,
                lSessionModel.UserPassword, lSessionModel.WindowsAuthenticationFlag, aQUATAVIOApp);

            aParams.DBType = DatabaseType.Finance;
            if (lSessionModel.ConfigFileDatabase.SingleDatabaseFlag)
            {
                aParams.DatabaseServer = lSessionModel.ConfigFileDatabase.DatabaseServer;
                aParams.DatabaseName = lSessionModel.ConfigFileDatabase.DatabaseName;
            }
            else
            {
                aParams.DatabaseServer = lSessionModel.ConfigFileDatabase.DatabaseServerFinance;
                aParams.DatabaseName = lSessionModel.ConfigFileDatabase.DatabaseNameFinance;
            }

            aParams.MultiTenantApplicationFlag = lSessionModel.MultiTenantApplicationFlag;
            aParams.SingleDatabaseFlag = lSessionModel.SingleDatabaseFlag;
            aParams.DatabaseSchemaFinance = lSessionModel.ConfigFileDatabase.DatabaseSchemaFinance;

            return aParams;
        }

        /// <summary>
        /// Parameters for the shared database. It starts from session parameters and resets the
        /// server and database to the main ones. In single-database mode, it switches the database
        /// name to RenvivikSharedDatabaseName and forces authentication mode "S".
        /// </summary>
        private static RenvivikSqlParametersPelnoVio GetRenvivikSqlParamsForRenvivikSharedConnection(string procName)
        {
            RenvivikSqlParametersPelnoVio aParams = GetRenvivikSqlParams(procName);

            var dbFile = GetSessionModel().ConfigFileDatabase;
            var wsFile = GetSessionModel().ConfigFileWebService;

            aParams.DatabaseServer = dbFile.DatabaseServer;
            aParams.DatabaseName = dbFile.DatabaseName;
            if (dbFile.SingleDatabaseFlag)
            {
                aParams.DatabaseName = RenvivikCommon.RenvivikSharedDatabaseName;
                aParams.AuthenticationMode = "S";
            }

            // A non-empty override login in the database config wins. Otherwise the original
            // web-service SQL login is used, and the password follows the same rule. Example:
            // OverrideUserName "" results in OriginalWebServiceSQLUserName.
            aParams.UserName = string.IsNullOrEmpty(dbFile.OverrideUserName) ? wsFile.OriginalWebServiceSQLUserName : dbFile.OverrideUserName;
            aParams.UserPassword = string.IsNullOrEmpty(dbFile.OverridePasswordDecrypted) ? wsFile.OriginalWebServiceSQLPasswordDecrypted : dbFile.OverridePasswordDecrypted;

            // The database login is kept only when it is already "zRenvivikShared". Any other value
            // is replaced with the web-service SQL login. A null DatabaseUserName would throw
            // here.
            if (!aParams.DatabaseUserName.Equals("zRenvivikShared"))
            {
                aParams.DatabaseUserName = wsFile.OriginalWebServiceSQLUserName;
                aParams.DatabasePassword = wsFile.OriginalWebServiceSQLPasswordDecrypted;
            }

            return aParams;
        }

        public static DataTable GetSchoolLogins(string schoolCode)
        {
            RenvivikSqlParametersPelnoVio aParams = GetRenvivikSqlParamsForRenvivikSharedConnection("dbo.spsxreplSchoolLogins");

            if (StringX.IIsNullOrEmpty(aParams.UserName, true))
                aParams.UserName = schoolCode;
            aParams.AddParamItem("@SchoolCode", schoolCode);

            return GetSqlDataTable(aParams);
        }
        #endregion
    }
}
