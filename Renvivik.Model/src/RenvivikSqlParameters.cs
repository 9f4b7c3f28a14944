using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using Renvivik.Common;
using Renvivik.Interface;

namespace Renvivik.Model
{
    /// <summary>
    /// Called after a procedure ran, with its return code (@RETURN_VALUE, else the scalar) and its
    /// message (@Message, else @ErrorMessage).
    /// </summary>
    public delegate void OnAfterExecuteSQL(int result, string message);

    /// <summary>
    /// One parameter of a call: name, value, direction, and for table-valued parameters the SQL
    /// table type. Output values are written back into ParamValue after the call.
    /// </summary>
    [Serializable]
    public class RenvivikSqlParameterItem
    {
        public RenvivikSqlParameterItem(string paramName, object paramValue, ParameterDirection paramDirection)
        {
            ParamName = paramName;
            ParamValue = paramValue;
            ParamDirection = paramDirection;
        }

        public string ParamName { get; set; }

        public object ParamValue { get; set; }

        public ParameterDirection ParamDirection { get; set; }

        /// <summary>
        /// The value is a DataTable sent as a table-valued parameter of type TableTypeName.
        /// </summary>
        public bool TableFlag { get; set; }

        public string TableTypeName { get; set; }
    }

    /// <summary>
    /// Everything one call to SQL Server needs: where to connect and as whom (server, database,
    /// credentials, authentication mode, application and its approle), what to run (a stored
    /// procedure, or SQLText) and its parameters. RenvivikSqlServerConnect builds the connection
    /// string and the command from it, and copies output values back into the items.
    /// </summary>
    public class RenvivikSqlParameters : IApprole, IApproleOverride
    {
        private readonly List<RenvivikSqlParameterItem> m_ParameterItems = new List<RenvivikSqlParameterItem>();

        public RenvivikSqlParameters()
        {
        }

        public RenvivikSqlParameters(string aStoredProcName)
        {
            StoredProcName = aStoredProcName;
        }

        /// <summary>
        /// A connection of its own to a database, e.g. for the config tools: server and database,
        /// and either Windows authentication or the SQL login given.
        /// </summary>
        public RenvivikSqlParameters(string aDatabaseName, string aDatabaseServer, bool aWindowsAuthenticationFlag, string aUserName, string aUserPassword)
        {
            DatabaseName = aDatabaseName;
            DatabaseServer = aDatabaseServer;
            WindowsAuthenticationFlag = aWindowsAuthenticationFlag;
            UserName = aUserName;
            UserPassword = aUserPassword;
        }

        #region what to run

        /// <summary>
        /// The stored procedure to run, e.g. "dbo.spsStudents".
        /// </summary>
        public string StoredProcName { get; set; } = "";

        /// <summary>
        /// Raw SQL to run instead of the procedure; empty means the procedure.
        /// </summary>
        public string SQLText { get; set; } = "";

        /// <summary>
        /// Seconds a command may run; 0 waits with no limit.
        /// </summary>
        public int CommandTimeout { get; set; } = 30;

        public List<RenvivikSqlParameterItem> ParameterItemArrayList
        {
            get { return m_ParameterItems; }
        }

        #endregion

        #region where to connect and as whom

        public string DatabaseServer { get; set; } = "";

        public string DatabaseName { get; set; } = "";

        public RenvivikCommon.DatabaseType DBType { get; set; } = RenvivikCommon.DatabaseType.UnknownDB;

        public string DatabaseSchemaFinance { get; set; } = "";

        /// <summary>
        /// The user's own login (used unless the database account below applies).
        /// </summary>
        public string UserName { get; set; } = "";

        public string UserPassword { get; set; } = "";

        public int UserID { get; set; }

        /// <summary>
        /// The installation's database account (SAML, portal, single-database setups).
        /// </summary>
        public string DatabaseUserName { get; set; } = "";

        public string DatabasePassword { get; set; } = "";

        /// <summary>
        /// The config file's AuthenticationMode code: "B", "W", "WPI", "S", ...
        /// </summary>
        public string AuthenticationMode { get; set; } = "";

        public bool WindowsAuthenticationFlag { get; set; }

        public bool SAMLAuthenticationFlag { get; set; }

        public bool MultiTenantApplicationFlag { get; set; }

        public bool SingleDatabaseFlag { get; set; }

        public bool MultiSubnetFailoverEnabledFlag { get; set; }

        public bool DatabasePoolEnabledFlag { get; set; } = true;

        public int DatabasePoolSizeMax { get; set; } = 100;

        public int DatabasePoolSizeMin { get; set; } = 0;

        public string ClientMachineName { get; set; } = "";

        /// <summary>
        /// The connection string last built for this call.
        /// </summary>
        public string ConnectionString { get; set; }

        /// <summary>
        /// The Windows user taken on for the call in WPI mode.
        /// </summary>
        public IRenvivikImpersonatedWindowsUser ImpersonatedWindowsUser { get; set; }

        #endregion

        #region application role

        public RenvivikCommon.QUATAVIOApplication QUATAVIOApp { get; set; } = RenvivikCommon.QUATAVIOApplication.NotSet;

        /// <summary>
        /// No approle is set on the connection.
        /// </summary>
        public bool IgnoreApproleFlag { get; set; }

        public byte[] ApproleCookie { get; set; }

        public string OverrideAppRole { get; set; } = "";

        public string OverrideAppRolePasswordDecrypted { get; set; } = "";

        #endregion

        #region connection, transaction and command of the call

        /// <summary>
        /// A connection the caller keeps open; calls run on it and leave it open.
        /// </summary>
        public SqlConnection SqlConnection { get; set; }

        public SqlTransaction SqlTransaction { get; set; }

        /// <summary>
        /// The command while it runs.
        /// </summary>
        public SqlCommand SqlCommand { get; set; }

        public bool IsAsyncCallback { get; set; }

        public AsyncCallback AsyncCallback { get; set; }

        public SqlRowUpdatedEventHandler OnRowUpdated { get; set; }

        /// <summary>
        /// The XML a FOR XML procedure returned.
        /// </summary>
        public string XMLOutput { get; set; }

        #endregion

        #region parameters

        /// <summary>
        /// The item of that name (case and a leading @ aside), or null.
        /// </summary>
        public RenvivikSqlParameterItem this[string aParamName]
        {
            get { return FindParamItem(aParamName); }
        }

        public RenvivikSqlParameterItem AddParamItem(string aParamName, object aParamValue)
        {
            return AddParamItem(aParamName, aParamValue, ParameterDirection.Input);
        }

        /// <summary>
        /// Adds a parameter; its name gets a leading @ if it has none. A name given again replaces
        /// the earlier item.
        /// </summary>
        public RenvivikSqlParameterItem AddParamItem(string aParamName, object aParamValue, ParameterDirection aParamDirection)
        {
            string paramName = NormaliseParamName(aParamName);

            var existing = FindParamItem(paramName);
            if (existing != null)
            {
                m_ParameterItems.Remove(existing);
            }

            var item = new RenvivikSqlParameterItem(paramName, aParamValue, aParamDirection);
            m_ParameterItems.Add(item);
            return item;
        }

        /// <summary>
        /// Adds an input parameter and lets the caller set the rest of it, e.g. TableFlag and
        /// TableTypeName for a table-valued parameter.
        /// </summary>
        public RenvivikSqlParameterItem AddParamItem(string aParamName, object aParamValue, Action<RenvivikSqlParameterItem> aSetUp)
        {
            var item = AddParamItem(aParamName, aParamValue, ParameterDirection.Input);
            aSetUp?.Invoke(item);
            return item;
        }

        /// <summary>
        /// Adds every name/value pair with the one direction.
        /// </summary>
        public void AddParams(IEnumerable<KeyValuePair<string, object>> aParams, ParameterDirection aParamDirection = ParameterDirection.Input)
        {
            if (aParams == null) { return; }

            foreach (var pair in aParams)
            {
                AddParamItem(pair.Key, pair.Value, aParamDirection);
            }
        }

        /// <summary>
        /// Adds every name/value pair, as output parameters when aOutputFlag is set, else as input.
        /// </summary>
        public void AddParams(IEnumerable<KeyValuePair<string, object>> aParams, bool aOutputFlag)
        {
            AddParams(aParams, aOutputFlag ? ParameterDirection.Output : ParameterDirection.Input);
        }

        /// <summary>
        /// The value of the parameter after the call (for output parameters the value the
        /// procedure set, DBNull for SQL NULL); null when there is no parameter of that name.
        /// </summary>
        public object OutputParamValue(string aParamName)
        {
            return FindParamItem(aParamName)?.ParamValue;
        }

        private RenvivikSqlParameterItem FindParamItem(string aParamName)
        {
            string paramName = NormaliseParamName(aParamName);
            return m_ParameterItems.FirstOrDefault(item => string.Equals(item.ParamName, paramName, StringComparison.OrdinalIgnoreCase));
        }

        private static string NormaliseParamName(string aParamName)
        {
            if (string.IsNullOrEmpty(aParamName)) { return aParamName; }
            return aParamName.StartsWith("@") ? aParamName : "@" + aParamName;
        }

        #endregion

        /// <summary>
        /// The call as text for error details: what runs, where, and each parameter with its
        /// direction and value. Passwords are left out.
        /// </summary>
        public string GetQUATAVIOParamsDetailsAsString()
        {
            var details = new StringBuilder();
            details.AppendLine(string.Format("Command: {0}", string.IsNullOrWhiteSpace(SQLText) ? StoredProcName : SQLText));
            details.AppendLine(string.Format("Server: {0}, Database: {1}, User: {2}, Application: {3}", DatabaseServer, DatabaseName, UserName, QUATAVIOApp));

            foreach (var item in m_ParameterItems)
            {
                object value = item.ParamValue;
                string valueText = value == null ? "null" : value == DBNull.Value ? "NULL" : value is DataTable table ? string.Format("(table, {0} rows)", table.Rows.Count) : value.ToString();
                details.AppendLine(string.Format("{0} {1} = {2}", item.ParamDirection, item.ParamName, valueText));
            }

            return details.ToString();
        }
    }

    /// <summary>
    /// The parameters of a staff-side (PelnoVio) call: a database error of a flagged call comes
    /// back as a PelnoVio database exception.
    /// </summary>
    public class RenvivikSqlParametersPelnoVio : RenvivikSqlParameters
    {
        public RenvivikSqlParametersPelnoVio()
        {
        }

        public RenvivikSqlParametersPelnoVio(string aStoredProcName) : base(aStoredProcName)
        {
        }

        public bool IsPelnoVioFlag { get; set; } = true;
    }
}
