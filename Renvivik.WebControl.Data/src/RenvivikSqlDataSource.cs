/*
 * Extends SqlDataSource so that each select, insert, update and delete runs on a connection
 * rebuilt from the ApplicationName and DatabaseName settings. The constructor routes the
 * Selecting, Inserting, Updating and Deleting events into SetConnection. SetConnection gets
 * parameters from a factory chosen by ApplicationName, writes a new connection string onto the
 * command's connection and opens it, handling Windows-user impersonation when the parameters ask
 * for it. In DataSet mode, Selected closes that connection afterwards. A static helper also keeps
 * one model object per session key.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using Renvivik.Model;
using Renvivik.Interface.DataAccessManager;
using Renvivik.Model.DataAccessManager;
using Renvivik.Database;
using Renvivik.Common;
using Renvivik.Database.Connect;

namespace Renvivik.WebControl.Data
{
    [ToolboxData("<{0}:RenvivikSqlDataSource runat=server></{0}:RenvivikSqlDataSource>")]
    public class RenvivikSqlDataSource : System.Web.UI.WebControls.SqlDataSource
    {

        #region "   Properties  "

        /// <summary>
        /// Selects the parameter factory that SetConnection uses, through the generateSqlParam
        /// table.
        /// </summary>
        public enum AppName
        {
            PelnoVio = 0,

            SynCommunityPortal,

            SynCommunityPortalActual
        }

        public AppName ApplicationName
        {
            get
            {
                return _applicationName;
            }
            set
            {
                _applicationName = value;
            }
        }


        /// <summary>
        /// Passed to the parameter factory together with the command text; it stays Unknown unless
        /// set.
        /// </summary>
        public RenvivikCommon.DatabaseType DatabaseName
        {
            set
            {
                _databaseName = value;
            }
            get
            {
                return _databaseName;
            }
        }
        #region "   Static   "

        /// <summary>
        /// The enum names are offset here: SynCommunityPortal maps to SynCommunityPortalBase, and
        /// SynCommunityPortalActual maps to SynCommunityPortal.
        /// </summary>
        private static readonly Dictionary<AppName, RenvivikCommon.QUATAVIOApplication> appNameActual =
                new Dictionary<AppName, RenvivikCommon.QUATAVIOApplication>() {
                    { AppName.PelnoVio, RenvivikCommon.QUATAVIOApplication.PelnoVio },
                    { AppName.SynCommunityPortal, RenvivikCommon.QUATAVIOApplication.SynCommunityPortalBase },
                    { AppName.SynCommunityPortalActual, RenvivikCommon.QUATAVIOApplication.SynCommunityPortal },
                };
        /// <summary>
        /// Every AppName value has an entry, and both portal values share one factory, so they
        /// build the same parameters for the same input.
        /// </summary>
        private static readonly Dictionary<AppName, Func<ICreateParamInput, RenvivikSqlParameters>> generateSqlParam =
                new Dictionary<AppName, Func<ICreateParamInput, RenvivikSqlParameters>>() {
                    { AppName.PelnoVio, DataAccessManager.GetRenvivikSqlParams },
                    { AppName.SynCommunityPortal, SynComPortDataAccessManager.GetRenvivikSqlParametersBase },
                    { AppName.SynCommunityPortalActual, SynComPortDataAccessManager.GetRenvivikSqlParametersBase },
                };

        /// <summary>
        /// These backing fields belong to each control, so setting ApplicationName or DatabaseName
        /// on one control does not change it for any other instance.
        /// </summary>
        private AppName _applicationName = AppName.PelnoVio;
        private RenvivikCommon.DatabaseType _databaseName = RenvivikCommon.DatabaseType.Unknown;

        #endregion
        #endregion


        /// <summary>
        /// Each instance subscribes to its own events, so every command it runs passes through
        /// SetConnection before it executes.
        /// </summary>
        public RenvivikSqlDataSource()
        {
            Selecting += new SqlDataSourceSelectingEventHandler(QUATAVIOSqlDataSource_Selecting);
            Selected += new SqlDataSourceStatusEventHandler(QUATAVIOSqlDataSource_Selected);
            Inserting += new SqlDataSourceCommandEventHandler(QUATAVIOSqlDataSource_Inserting);
            Updating += new SqlDataSourceCommandEventHandler(QUATAVIOSqlDataSource_Updating);
            Deleting += new SqlDataSourceCommandEventHandler(QUATAVIOSqlDataSource_Deleting);
        }

        private void QUATAVIOSqlDataSource_Selecting(object sender, SqlDataSourceSelectingEventArgs e)
        {
            SetConnection(e);
        }

        private void QUATAVIOSqlDataSource_Selected(object sender, SqlDataSourceStatusEventArgs e)
        {
            // In DataSet mode the results are already read into memory, so the connection
            // SetConnection opened can be closed; in DataReader mode the reader still needs it.
            if (DataSourceMode == SqlDataSourceMode.DataSet && e.Command != null && e.Command.Connection != null)
            {
                e.Command.Connection.Close();
            }
        }

        private void QUATAVIOSqlDataSource_Inserting(object sender, SqlDataSourceCommandEventArgs e)
        {
            SetConnection(e);
        }

        private void QUATAVIOSqlDataSource_Updating(object sender, SqlDataSourceCommandEventArgs e)
        {
            SetConnection(e);
        }

        private void QUATAVIOSqlDataSource_Deleting(object sender, SqlDataSourceCommandEventArgs e)
        {
            SetConnection(e);
        }

        /// <summary>
        /// Selecting can call this too, because SqlDataSourceSelectingEventArgs derives from
        /// SqlDataSourceCommandEventArgs.
        /// </summary>
        private void SetConnection(SqlDataSourceCommandEventArgs e)
        {
            SqlConnection conn = null;
            string sqlStmt = e.Command.CommandText;

            RenvivikSqlParameters Param = generateSqlParam[_applicationName](
                    new CreateParamInputClass(sqlStmt, _databaseName));

            // Set before ConstructConnectionString so that the string it builds takes this flag
            // into account.
            Param.DatabasePoolEnabledFlag = false;
            
            string connStr = RenvivikSqlServerConnect.ConstructConnectionString(Param);
            conn = e.Command.Connection as SqlConnection;
            // A SqlConnection rejects a new ConnectionString while it is open, so it is closed
            // first.
            if (conn.State != ConnectionState.Closed)
            {
                conn.Close();
            }
            conn.ConnectionString = connStr;
            conn.StateChange += new StateChangeEventHandler(conn_StateChange);

            // Impersonation applies only when the authentication mode is exactly "WPI".
            if (Param.AuthenticationMode == "WPI")
            {
                // With no impersonated user yet, one is built from the stored credentials; with an
                // existing one, its Impersonate is called again.
                if (Param.ImpersonatedWindowsUser == null)
                {

                    string domain = "";
                    string loginName = Param.UserName;
                    if (Param.UserName.IndexOf(@"\") > 0)
                    {
                        domain = Param.UserName.Substring(0, Param.UserName.IndexOf(@"\"));
                        loginName = Param.UserName.Substring(Param.UserName.IndexOf(@"\") + 1);
                    }
                    Param.ImpersonatedWindowsUser = new RenvivikImpersonatedWindowsUser(domain, loginName, Param.UserPassword);
                }
                else
                {
                    Param.ImpersonatedWindowsUser.Impersonate();
                }
            }

            // Opened here with the new string, before the base control executes the command.
            conn.Open();
        }

        private static void conn_StateChange(object sender, StateChangeEventArgs e)
        {
        }

        private static bool IgnoreAppRoleFlag()
        {
            return true;
        }

        /// <summary>
        /// Creates a T on first use and stores it under sessionName, so later calls return that
        /// same instance; it needs a current HttpContext with session state, and a stored value of
        /// another type fails the cast.
        /// </summary>
        public static T GetSessionModel<T>(string sessionName) where T : new()
        {
            T result;
            if (System.Web.HttpContext.Current.Session[sessionName] == null)
            {
                result = new T();
                System.Web.HttpContext.Current.Session[sessionName] = result;
            }
            else
            {
                result = (T)System.Web.HttpContext.Current.Session[sessionName];
            }

            return result;
        }        
    }
}
