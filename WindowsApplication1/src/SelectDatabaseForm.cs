/*
 * Lets the user connect to a SQL Server, list its databases and pick one, then collects the picked
 * database's stored service logins into a DatabaseSelectionModel for the caller. The ConfigManager
 * constructor pre-fills the server name and tries Windows authentication automatically. Connect
 * rebuilds the grid through CanRetrieveDatabaseList, which all connection paths share for enabling
 * the list and setting the status label. A Select button click records the names, sets
 * NewDatabaseSelectedFlag, fills the logins through SetzUserLoginDetails and ends the dialog with
 * OK; Cancel ends it without touching the flag or selection.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Renvivik.Configuration.Manager.Models;
using Renvivik.Configuration.Manager;
using Renvivik.Utilities;
using System.Security;
using Renvivik.Common;
using Renvivik.Extensions;
using System.Data;
using System.Linq;

namespace WindowsApplication1
{
    public partial class SelectDatabaseForm : Form
    {
        /// <summary>
        /// Starts false in the ConfigManager constructor and becomes true only in the grid click
        /// handler, so a cancelled dialog leaves it false.
        /// </summary>
        public bool NewDatabaseSelectedFlag { get; set; }
        /// <summary>
        /// Stays null until a Select button is clicked; each click replaces it with a new model
        /// that SetzUserLoginDetails then fills in place.
        /// </summary>
        public DatabaseSelectionModel selection;
        /// <summary>
        /// Assigned only by the ConfigManager constructor; every connection and lookup in this form
        /// goes through it.
        /// </summary>
        ConfigManager _managerInstance;

        /// <summary>
        /// Builds the controls only; no manager is stored and NewDatabaseSelectedFlag keeps its
        /// default.
        /// </summary>
        public SelectDatabaseForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Opening probe: it reads the saved server, adds the manager's file name to the caption
        /// and tries Windows authentication before the user does anything.
        /// </summary>
        public SelectDatabaseForm(ConfigManager manager)
        {
            InitializeComponent();

            NewDatabaseSelectedFlag = false;
            _managerInstance = manager;
            
            // Whatever the manager returns for the DatabaseServer attribute becomes the initial
            // server text and drives the probe below.
            textBoxServerName.Text = manager.GetAttribute("DatabaseServer");
            Text = Text + $" ({manager.FileName})";

            // The probe always uses Windows authentication; user name and password are not read
            // here.
            DatabaseConnectionModel dbConnectionModel = new DatabaseConnectionModel
            {
                Server = textBoxServerName.Text,
                WindowsAuth = true,
            };

            // The quick TestConnection call (second argument 1, versus 30 in
            // CanRetrieveDatabaseList) runs only when the server text passes the emptiness check,
            // because && short-circuits.
            if (!textBoxServerName.Text.IIsNullOrEmpty(true) && _managerInstance.TestConnection(dbConnectionModel, 1))
            {
                // CanRetrieveDatabaseList returns true when the connection works even if the list
                // is empty, so the box is checked in both cases.
                if (CanRetrieveDatabaseList(dbConnectionModel))
                {
                    // Setting Checked raises CheckedChanged, which disables the user name and
                    // password boxes.
                    checkBoxWindowsAuth.Checked = true;
                }
                else
                {
                    // Replaces any red or black message CanRetrieveDatabaseList just set with
                    // empty text, so a failed automatic attempt shows nothing.
                    SetStatusMessage("", Color.Black);
                }
            }
        }

        /// <summary>
        /// Returns true when the 30 connection test passes and listing does not throw, whether or
        /// not any databases come back; returns false on a failed test or any exception, after
        /// clearing the grid and disabling the list.
        /// </summary>
        private bool CanRetrieveDatabaseList(DatabaseConnectionModel connectionModel)
        {
            try
            {
                // The finally block restores the cursor and button text on every exit, including
                // the early return and the catch.
                Cursor.Current = Cursors.WaitCursor;
                btnConnect.Text = "Connecting...";

                // Tests again with the longer argument even when the caller has just probed with
                // 1.
                if (_managerInstance.TestConnection(connectionModel, 30))
                {
                    // Stops the grid from adding columns for every table column; only
                    // SelectColumn, DBName and Version show, the last two bound through
                    // DataPropertyName to DatabaseName and DatabaseVersion.
                    dataGridViewSelectDatabase.AutoGenerateColumns = false;
                    DataTable data = GetDatabaseList(connectionModel);

                    if (data.IAny())
                    {
                        // The list group starts disabled in the designer, so the Select buttons
                        // become usable only here.
                        gbxDatabaseList.Enabled = true;
                        dataGridViewSelectDatabase.DataSource = data;
                        SetStatusMessage("Database connection successful.", Color.Green);

                    }
                    else
                    {
                        // Clearing DataSource removes rows left from an earlier server, so no
                        // stale database can be selected.
                        dataGridViewSelectDatabase.DataSource = null;
                        gbxDatabaseList.Enabled = false;
                        SetStatusMessage("No databases could be found in specified server.", Color.Black);
                    }

                    return true;
                }
                else
                {
                    // The test returned false without throwing; the method falls through to return
                    // false.
                    dataGridViewSelectDatabase.DataSource = null;
                    gbxDatabaseList.Enabled = false;
                    SetStatusMessage("Unable to connect to the database, please check your server name/credentials and try again.", Color.Red);
                }

            }
            catch
            {
                // Any exception from testing or listing lands here, and the message always blames
                // the database version whatever the cause.
                dataGridViewSelectDatabase.DataSource = null;
                gbxDatabaseList.Enabled = false;
                SetStatusMessage("Unable to retrieve list of databases, ensure you have upgraded your database to v68 and above.", Color.Red);
            }
            finally
            {
                btnConnect.Text = "Connect";
                // Set Cursor back to Default.
                Cursor.Current = Cursors.Default;
            }
            return false;
        }

        /// <summary>
        /// Passes straight through to the manager; the returned table's DatabaseName and
        /// DatabaseVersion columns feed the grid.
        /// </summary>
        private DataTable GetDatabaseList(DatabaseConnectionModel connectionModel)
        {
            return _managerInstance.GetRenvivikDatabases(connectionModel);
        }

        /// <summary>
        /// Returns the manager's per-schema table, which SetzUserLoginDetails filters by SchemaName
        /// for 'dbo' and 'sif' rows.
        /// </summary>
        private DataTable GetPvSynDatabases(DatabaseConnectionModel connectionModel, string databaseName)
        {
            return _managerInstance.GetSynDatabase(connectionModel, databaseName);
        }

        /// <summary>
        /// Only the first cell of this table is read, in SetzUserLoginDetails.
        /// </summary>
        private DataTable GetTenantCode(DatabaseConnectionModel connectionModel, string databaseName)
        {
            return _managerInstance.GetTenantCode(connectionModel, databaseName);
        }

        /// <summary>
        /// Used only for the shared database; its first row supplies InitialConnectUserName and
        /// InitialConnectPassword.
        /// </summary>
        private DataTable GetXreplSQLServer(DatabaseConnectionModel connectionModel, string databaseName)
        {
            return _managerInstance.GetXreplSQLServer(connectionModel, databaseName);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Hiding rather than closing keeps the instance alive, so the caller can still read
            // NewDatabaseSelectedFlag and selection. (The dialog result hides it as Hide does, and on Mono also
            // gives the editor its input back.)
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Reads all four inputs as they are now; user name and password are passed even when
        /// Windows authentication is checked and their boxes are disabled.
        /// </summary>
        private void btnConnect_Click(object sender, EventArgs e)
        {
            try
            {
                DatabaseConnectionModel dbConnectionModel = new DatabaseConnectionModel
                {
                    Server = textBoxServerName.Text,
                    WindowsAuth = checkBoxWindowsAuth.Checked,
                    UserName = textBoxUsername.Text,
                    Password = textBoxPassword.Text,
                };
                // The bool result is ignored; the outcome reaches the user only through the grid
                // and status label.
                CanRetrieveDatabaseList(dbConnectionModel);
            }
            catch
            {
                dataGridViewSelectDatabase.DataSource = null;
                gbxDatabaseList.Enabled = false;
                SetStatusMessage("Unable to retrieve list of databases, ensure you have upgraded your database to v68 and above.", Color.Red);
            }
        }

        /// <summary>
        /// Runs on user clicks and also when the constructor sets Checked, keeping the credential
        /// boxes enabled only for SQL logins.
        /// </summary>
        private void checkBoxWindowsAuth_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxWindowsAuth.Checked == true)
            {
                textBoxUsername.Enabled = false;
                textBoxPassword.Enabled = false;
            }
            else
            {
                textBoxUsername.Enabled = true;
                textBoxPassword.Enabled = true;
            }
        }

        /// <summary>
        /// Only button-column clicks on data rows count; header clicks report RowIndex -1 and are
        /// rejected by the check below.
        /// </summary>
        private void dataGridViewSelectDatabase_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            var senderGrid = (DataGridView)sender;

            if (senderGrid.Columns[e.ColumnIndex] is DataGridViewButtonColumn && e.RowIndex >= 0)
            {
                // Reads the cell by the column Name "DBName"; Convert.ToString turns a null value
                // into an empty string.
                string selectedDatabaseName = Convert.ToString(dataGridViewSelectDatabase.Rows[e.RowIndex].Cells["DBName"].Value);

                // SelectedServerName comes from the text box at click time, not from the
                // connection that produced the list.
                selection = new DatabaseSelectionModel
                {
                    SelectedDatabaseName = selectedDatabaseName,
                    SelectedServerName = textBoxServerName.Text
                };

                // The flag and the names are set before the login lookup, so they remain set even
                // if that lookup throws. The dialog ends only after it returns.
                NewDatabaseSelectedFlag = true;
                SetzUserLoginDetails(selectedDatabaseName);
                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Opens a fresh connection from the current inputs and copies stored credentials into
        /// selection; the branch depends on whether the chosen name matches the shared database
        /// name.
        /// </summary>
        private void SetzUserLoginDetails(string selectedDatabaseName)
        {
            DatabaseConnectionModel dbConnectionModel = new DatabaseConnectionModel
            {
                Server = textBoxServerName.Text,
                WindowsAuth = checkBoxWindowsAuth.Checked,
                UserName = textBoxUsername.Text,
                Password = textBoxPassword.Text,
            };

            DatabaseSelectionModel nonSelectionModel = new DatabaseSelectionModel();

            // Case-insensitive, so any casing of RenvivikCommon.RenvivikSharedDatabaseName takes
            // the shared-database branch.
            if (selectedDatabaseName.IEquals(RenvivikCommon.RenvivikSharedDatabaseName, StringComparison.OrdinalIgnoreCase))
            {
                DataTable dataTable = GetXreplSQLServer(dbConnectionModel, selectedDatabaseName);
                // An empty result gives row == null and an early return, so selection keeps only
                // the two names and the caller still gets DialogResult.OK.
                var row = dataTable.Rows.Count > 0 ? dataTable.Rows[0] : null;

                if (row == null)
                {
                    return;
                }

                // The shared database stores one login pair, and it is copied into every service
                // account. RenvivikUserName and the tenant code are not set on this path.
                selection.OverrideUserName = row["InitialConnectUserName"].IToString();
                selection.OverridePasswordEncrypted = row["InitialConnectPassword"].IToString();
                nonSelectionModel.OverrideUserName = row["InitialConnectUserName"].IToString();
                nonSelectionModel.OverridePasswordEncrypted = row["InitialConnectPassword"].IToString();

                selection.PortalUserName = row["InitialConnectUserName"].IToString();
                selection.PortalPasswordEncrypted = row["InitialConnectPassword"].IToString();
                nonSelectionModel.PortalUserName = row["InitialConnectUserName"].IToString();
                nonSelectionModel.PortalPasswordEncrypted = row["InitialConnectPassword"].IToString();

                selection.CoreAPIUserName = row["InitialConnectUserName"].IToString();
                selection.CoreAPIPassword = row["InitialConnectPassword"].IToString();
                nonSelectionModel.CoreAPIUserName = row["InitialConnectUserName"].IToString();
                nonSelectionModel.CoreAPIPassword = row["InitialConnectPassword"].IToString();

                selection.UserFormSimpleUserName = row["InitialConnectUserName"].IToString();
                selection.UserFormSimplePassword = row["InitialConnectPassword"].IToString();
                nonSelectionModel.UserFormSimpleUserName = row["InitialConnectUserName"].IToString();
                nonSelectionModel.UserFormSimplePassword = row["InitialConnectPassword"].IToString();

                selection.WebServiceUserName = row["InitialConnectUserName"].IToString();
                selection.WebServicePassword = row["InitialConnectPassword"].IToString();
                nonSelectionModel.WebServiceUserName = row["InitialConnectUserName"].IToString();
                nonSelectionModel.WebServicePassword = row["InitialConnectPassword"].IToString();

                selection.SynAPIUserName = row["InitialConnectUserName"].IToString();
                selection.SynAPIPassword = row["InitialConnectPassword"].IToString();
                nonSelectionModel.SynAPIUserName = row["InitialConnectUserName"].IToString();
                nonSelectionModel.SynAPIPassword = row["InitialConnectPassword"].IToString();

                selection.SADTDatabaseUserName = row["InitialConnectUserName"].IToString();
                selection.SADTDatabasePassword = row["InitialConnectPassword"].IToString();
                nonSelectionModel.SADTDatabaseUserName = row["InitialConnectUserName"].IToString();
                nonSelectionModel.SADTDatabasePassword = row["InitialConnectPassword"].IToString();

                selection.StudyPeriodUserName = row["InitialConnectUserName"].IToString();
                selection.StudyPeriodPassword = row["InitialConnectPassword"].IToString();
                nonSelectionModel.StudyPeriodUserName = row["InitialConnectUserName"].IToString();
                nonSelectionModel.StudyPeriodPassword = row["InitialConnectPassword"].IToString();

                selection.SIFUsername = row["InitialConnectUserName"].IToString();
                selection.SIFPassword = row["InitialConnectPassword"].IToString();
                nonSelectionModel.SIFUsername = row["InitialConnectUserName"].IToString();
                nonSelectionModel.SIFPassword = row["InitialConnectPassword"].IToString();

                selection.ServiceSuiteUserName = row["InitialConnectUserName"].IToString();
                selection.ServiceSuitePassword = row["InitialConnectPassword"].IToString();
                nonSelectionModel.ServiceSuiteUserName = row["InitialConnectUserName"].IToString();
                nonSelectionModel.ServiceSuitePassword = row["InitialConnectPassword"].IToString();
            }
            else
            {
                // Every other database reads per-schema rows: the 'dbo' row supplies most logins
                // and the optional 'sif' row supplies SIF.
                DataTable dataTable = GetPvSynDatabases(dbConnectionModel, selectedDatabaseName);
                // FirstOrDefault gives null when no 'dbo' row exists; the next line's indexer
                // would then throw out of the click handler after NewDatabaseSelectedFlag is
                // already true.
                var schemaDataRow = dataTable.Select("SchemaName = 'dbo'").FirstOrDefault();
                
                selection.PortalUserName = schemaDataRow["CommunityPortalUserName"].IToString();
                selection.PortalPasswordEncrypted = schemaDataRow["CommunityPortalPassword"].IToString();

                selection.CoreAPIUserName = schemaDataRow["CoreAPIUserName"].IToString();
                selection.CoreAPIPassword = schemaDataRow["CoreAPIPassword"].IToString();

                selection.UserFormSimpleUserName = schemaDataRow["UserFormSimpleUserName"].IToString();
                selection.UserFormSimplePassword = schemaDataRow["UserFormSimplePassword"].IToString();

                selection.WebServiceUserName = schemaDataRow["WebServiceUserName"].IToString();
                selection.WebServicePassword = schemaDataRow["WebServicePassword"].IToString();

                selection.SynAPIUserName = schemaDataRow["SynAPIUserName"].IToString();
                selection.SynAPIPassword = schemaDataRow["SynAPIPassword"].IToString();

                // The SADT database fields are filled from the ArrivalDeparture columns.
                selection.SADTDatabaseUserName = schemaDataRow["ArrivalDepartureUserName"].IToString();
                selection.SADTDatabasePassword = schemaDataRow["ArrivalDeparturePassword"].IToString();

                selection.StudyPeriodUserName = schemaDataRow["StudyPeriodUserName"].IToString();
                selection.StudyPeriodPassword = schemaDataRow["StudyPeriodPassword"].IToString();

                // When no 'sif' row exists, the SIF fields keep whatever the new model started
                // with.
                var schemaDataRowSif = dataTable.Select("SchemaName = 'sif'").FirstOrDefault();

                if (schemaDataRowSif != null)
                {
                    nonSelectionModel.SIFUsername = schemaDataRowSif["SIFUsername"].IToString();
                    nonSelectionModel.SIFPassword = schemaDataRowSif["SIFPassword"].IToString();

                    selection.SIFUsername = schemaDataRowSif["SIFUsername"].IToString();
                    selection.SIFPassword = schemaDataRowSif["SIFPassword"].IToString();
                }

                // RenvivikUserName is set only on this branch, never for the shared database.
                selection.RenvivikUserName = schemaDataRow["RenvivikUserName"].IToString();
                selection.RenvivikPasswordEncrypted = schemaDataRow["RenvivikPassword"].IToString();

                // Accepts either column naming. For example, a table with only
                // UsernameServiceSuite makes Contains return false, so that column is read
                // instead.
                selection.ServiceSuiteUserName = schemaDataRow.Table.Columns.Contains("ServiceSuiteUserName") ? schemaDataRow["ServiceSuiteUserName"].IToString() : schemaDataRow["UsernameServiceSuite"].IToString();
                selection.ServiceSuitePassword = schemaDataRow.Table.Columns.Contains("ServiceSuitePassword") ? schemaDataRow["ServiceSuitePassword"].IToString() : schemaDataRow["PasswordServiceSuite"].IToString();

                // Reads the first cell of the first row with plain ToString; an empty tenant table
                // makes Rows[0] throw, leaving the dialog open.
                selection.SelectedTenantCode = GetTenantCode(dbConnectionModel, selectedDatabaseName).Rows[0][0].ToString();

                nonSelectionModel.RenvivikUserName = schemaDataRow["RenvivikUserName"].IToString();
                nonSelectionModel.RenvivikPasswordEncrypted = schemaDataRow["RenvivikPassword"].IToString();

                nonSelectionModel.CoreAPIUserName = schemaDataRow["CoreAPIUserName"].IToString();
                nonSelectionModel.CoreAPIPassword = schemaDataRow["CoreAPIPassword"].IToString();

                nonSelectionModel.PortalUserName = schemaDataRow["CommunityPortalUserName"].IToString();
                nonSelectionModel.PortalPasswordEncrypted = schemaDataRow["CommunityPortalPassword"].IToString();

                nonSelectionModel.SADTDatabaseUserName = schemaDataRow["ArrivalDepartureUserName"].IToString();
                nonSelectionModel.SADTDatabasePassword = schemaDataRow["ArrivalDeparturePassword"].IToString();

                nonSelectionModel.ServiceSuiteUserName = schemaDataRow.Table.Columns.Contains("ServiceSuiteUserName") ? schemaDataRow["ServiceSuiteUserName"].IToString() : schemaDataRow["UsernameServiceSuite"].IToString();
                nonSelectionModel.ServiceSuitePassword = schemaDataRow.Table.Columns.Contains("ServiceSuitePassword") ? schemaDataRow["ServiceSuitePassword"].IToString() : schemaDataRow["PasswordServiceSuite"].IToString();

                nonSelectionModel.StudyPeriodUserName = schemaDataRow["StudyPeriodUserName"].IToString();
                nonSelectionModel.StudyPeriodPassword = schemaDataRow["StudyPeriodPassword"].IToString();

                nonSelectionModel.UserFormSimpleUserName = schemaDataRow["UserFormSimpleUserName"].IToString();
                nonSelectionModel.UserFormSimplePassword = schemaDataRow["UserFormSimplePassword"].IToString();

                nonSelectionModel.WebServiceUserName = schemaDataRow["WebServiceUserName"].IToString();
                nonSelectionModel.WebServicePassword = schemaDataRow["WebServicePassword"].IToString();

                nonSelectionModel.SynAPIUserName = schemaDataRow["SynAPIUserName"].IToString();
                nonSelectionModel.SynAPIPassword = schemaDataRow["SynAPIPassword"].IToString();
            }
        }

        /// <summary>
        /// The label starts hidden in the designer; each call makes it visible, and an empty
        /// message just shows a blank label.
        /// </summary>
        private void SetStatusMessage(string message, Color color)
        {
            lblStatusMessage.ForeColor = color;
            lblStatusMessage.Text = message;
            lblStatusMessage.Visible = true;
        }
    }
}
