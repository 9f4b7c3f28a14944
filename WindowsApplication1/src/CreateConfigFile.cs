/*
 * Edits an application's XML config file through a two-column name/value grid. On load the form
 * works out the application type and builds a ConfigManager, then picks the file path from a
 * user.config override, a registry directory or a per-type default folder, and LoadSettings fills
 * the grid from that manager's DataTable. The m_configuration field is shared state: each reload
 * replaces it, and the title text, the database popup and SaveConfiguration all read it, so it
 * must exist before anything sets dirTextBox.Text. Saving hands the grid's DataTable back to the
 * manager, and whether errorLabel is empty tells the save button whether to reload.
 */
using Renvivik.Common;
using Renvivik.Configuration.Manager;
using Renvivik.Configuration.Manager.Helpers;
using Renvivik.Configuration.Manager.Models;
using Renvivik.Extensions;
using Renvivik.Utilities;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;

namespace WindowsApplication1
{
    public partial class CreateConfigFile : Form
    {

        /// <summary>
        /// Picks the button text, window title and hint wording; SetupCreateUpdateVisual turns
        /// Create into Update whenever the file named in the textbox already exists.
        /// </summary>
        public enum FileOperation
        {
            Create,
            Update
        }

        /// <summary>
        /// Passed to SynDecrypt for every credential the database popup returns, so the decrypted
        /// values are what get written into the grid.
        /// </summary>
        private const string DataScramblerKey = "<DATA_SCRAMBLER_KEY>";

        RenvivikApplication m_ApplicationName;
        private RenvivikApplication ApplicationName
        {
            get { return m_ApplicationName; }
            set { m_ApplicationName = value; }
        }

        /// <summary>
        /// Replaced on every load; the grid is bound to the DataTable of the current instance, so
        /// edits live in that table until saved.
        /// </summary>
        ConfigManager m_configuration;

        public CreateConfigFile()
        {
            InitializeComponent();
        }

        private void CreateConfigFile_Load(object sender, EventArgs e)
        {
            // Takes the parent of the working directory and adds \bin: a working directory of
            // C:\App\bin gives C:\App\bin again, and C:\App\tools also gives C:\App\bin.
            string directoryOfApplication = $"{Directory.GetParent(Directory.GetCurrentDirectory())}\\bin";
            ApplicationName = CreateConfigHelper.GetCurrentApplication(directoryOfApplication);
            // Built before LoadData because setting the textbox fires TextChanged, which reads
            // m_configuration for the window title.
            m_configuration = new ConfigManager(ApplicationName);
            LoadData();
        }

        internal void LoadData() 
        {
            SetFormVisual(ApplicationName);
            string UserConfigFilePath = "";
            // When user.config names a file that does not exist, UserConfigExist returns false but
            // leaves the path it built in UserConfigFilePath, so the else branch passes that path
            // on and the textbox shows it instead of the default.
            if (UserConfigExist(ref UserConfigFilePath))
            {
                // the user.config file is being used
                dirTextBox.Text = UserConfigFilePath;
                SetupCreateUpdateVisual(FileOperation.Update);
            }
            else
            {
                dirTextBox.Text = GetInitialConfigFileNameAndDir(UserConfigFilePath);
            }

            // LoadSettings builds a new manager bound to whatever path the textbox now holds.
            LoadSettings(); //Load the settings into datagrid
        }

        private void SetFormVisual(RenvivikApplication type)
        {
           
            //Make the directory read only for Plus
            if (type == RenvivikApplication.RenvivikArrivalDepartureTerminal)
            {
                // For this type the path can only come from the load logic, not from typing.
                dirTextBox.ReadOnly = true;
            }
            else
            {
                dirTextBox.ReadOnly = false;
            }

            //Blank the Labels
            resultLabel.Text = "";
            errorLabel.Text = "";
        }

        /// <summary>
        /// The parameter is only a starting choice: an existing file always wins. The Create title
        /// uses the registry key name, while the Update title uses the enum name.
        /// </summary>
        private void SetupCreateUpdateVisual(FileOperation type = FileOperation.Create)
        {
            if (File.Exists(dirTextBox.Text))
            {
                type = FileOperation.Update;
            }

            switch (type)
            {
                case FileOperation.Create:
                    createConfigButton.Text = "Create File";
                    this.Text = string.Format("Create {0} Config File",
                                                m_configuration.GetRegKeyName());
                    dirHintLabel.Text = string.Format("(The xml file being created - {0})", dirTextBox.Text);
                    break;
                case FileOperation.Update:
                    createConfigButton.Text = "Update File";
                    this.Text = string.Format("Update {0} Config File",
                                                ApplicationName.ToString());
                    dirHintLabel.Text = string.Format("(The xml file being updated - {0})", dirTextBox.Text);
                    break;
            }
        }

        #region [Form Events]

        /// <summary>
        /// errorLabel and resultLabel sit at almost the same spot, so each helper clears the other;
        /// createConfigButton_Click treats an empty errorLabel as a successful save.
        /// </summary>
        private void ShowError(string aError)
        {
            errorLabel.Text = aError;
            resultLabel.Text = "";
        }

        private void ShowSuccess(string aMsg)
        {
            errorLabel.Text = "";
            resultLabel.Text = aMsg;
        }

        private void UnsavedChangesDisplay(bool visible = true)
        {
            lblSaveRequired.Visible = visible;
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void createConfigButton_Click(object sender, EventArgs e)
        {
            // Reload runs only if SaveConfiguration left errorLabel empty, so the grid then shows
            // what was written to disk.
            SaveConfiguration();
            if (string.IsNullOrEmpty(errorLabel.Text))
            {
                LoadSettings();
            }
        }

        private void refreshButton_Click(object sender, EventArgs e)
        {
            // Rebuilds the grid from the file, which discards unsaved edits; that is why the
            // unsaved-changes label is hidden afterwards.
            LoadSettings();
            SetFormVisual(ApplicationName);
            UnsavedChangesDisplay(false);
        }

        private void dataGridView1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.Value != null)
            {
                // Only the displayed text changes, not the bound value. A row named
                // sqluserpassword holding abc123 shows ******; the name test is a case-insensitive
                // suffix match.
                if ((e.ColumnIndex == 1) && (dataGridView1.Rows[e.RowIndex].Cells[0].Value.ToString().ToLower().EndsWith("password")))
                {
                    e.Value = new string('*', e.Value.ToString().Length);
                }
            }
        }

        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            var tb = e.Control as TextBox;
            if (tb != null)
            {
                // The grid reuses its editing TextBox across cells, so the flag is reset before
                // every edit; without it, editing a password cell would leave the next cell masked
                // too.
                tb.UseSystemPasswordChar = false;
                if (sender is DataGridView && ((DataGridView)sender).CurrentRow.Cells[0].Value.ToString().ToLower().EndsWith("password"))
                {
                    tb.UseSystemPasswordChar = true;
                }
            }
        }

        private void dataGridView1_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (e.ColumnIndex == 1)
            {
                // Substring match, so any name containing _comment stays read-only.
                if (dataGridView1.Rows[e.RowIndex].Cells[0].Value.ToString().ToLower().Contains("_comment"))
                {
                    e.Cancel = true; //Do not allow comments to be edited
                }

                // Triggers the database selection popup window
                if (dataGridView1.Rows[e.RowIndex].Cells[0].Value.ToString().ToLower().Contains("databasename"))
                {
                    // Contains also matches crystaldatabasename. The edit is not cancelled, so the
                    // popup opens and the cell still enters edit mode.
                    ShowSelectDatabasePopup();
                }
            }
        }

        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Also fires when SetGridUpdatedValues writes a cell from code.
            UnsavedChangesDisplay();
        }

        private void dirTextBox_TextChanged(object sender, EventArgs e)
        {
            // Typing a path re-runs the wording choice; the Create default becomes Update as soon
            // as the typed path exists.
            SetupCreateUpdateVisual(FileOperation.Create);
        }

        #endregion

        #region [Functions]

        private void LoadSettings()
        {
            // True only when the registry holds a config directory and the file in the textbox
            // exists.
            if (RenvivikXMLExists())
            {
                // there is a config file so need to read it in and examine it
                m_configuration = new ConfigManager(ApplicationName, dirTextBox.Text);
                // Column1 and Column2 bind to the table's Name and Value columns; any other table
                // columns are generated too and are hidden at the end.
                dataGridView1.DataSource = m_configuration.ToDataTable();
                // An outdated file opens the database popup, which writes new values and saves
                // straight away.
                if (m_configuration.RequireUpgrade())
                {
                    ShowSelectDatabasePopup();
                }
                SetupCreateUpdateVisual(FileOperation.Update);
            }
            else
            {
                // Check the service suite if old to convert
                if (ApplicationName.Equals(RenvivikApplication.SynServiceSuite))
                {
                    string ServiceSuiteDirectoryPath = Directory.GetParent(Directory.GetCurrentDirectory()).ToString();
                    // The file sits in the working directory's parent, so a working directory of
                    // C:\App\bin reads C:\App\Service.Suite.exe.config; Load throws if it is
                    // missing.
                    string currentXmlFilePath = $"{ServiceSuiteDirectoryPath}\\Service.Suite.exe.config";
                    XmlDocument xmlDoc = new XmlDocument();
                    // A null resolver keeps the XmlDocument from fetching external DTDs or
                    // entities.
                    xmlDoc.XmlResolver = null;
                    xmlDoc.Load(currentXmlFilePath);

                    if (ServiceSuiteHelper.IsServiceSuiteConfigOld(xmlDoc))
                    {
                        string backupFileName = $"{ServiceSuiteDirectoryPath}\\Service.Suite.exe.config.backup{DateTime.Now.ToString("yyyyMMddHHmmss")}";
                        // The backup name ends in a timestamp down to the second; overwrite is
                        // true, so a second backup made within the same second replaces the first.
                        File.Copy(currentXmlFilePath, backupFileName, true);

                        XDocument convertedXDocument = null;
                        try
                        {
                            convertedXDocument = ServiceSuiteHelper.ConvertOldServiceSuiteConfig(xmlDoc);
                        }
                        catch (Exception)
                        {
                            ShowError("Error: Please check the Service.Suite.exe.config");
                            // Returning here also skips hiding the Default and Type columns below.
                            return;
                        }
                        ConfigElementsSynServiceSuite configElements = new ConfigElementsSynServiceSuite(XmlFileManager.Load(convertedXDocument));
                        // Built from the converted elements rather than from the disk file; Create
                        // because nothing is written until the user saves.
                        m_configuration = new ConfigManager(RenvivikApplication.SynServiceSuite, dirTextBox.Text, configElements);
                        dataGridView1.DataSource = m_configuration.ToDataTable();
                        SetupCreateUpdateVisual(FileOperation.Create);
                    }
                    else
                    {
                        m_configuration = new ConfigManager(ApplicationName, dirTextBox.Text);
                        dataGridView1.DataSource = m_configuration.ToDataTable();
                        SetupCreateUpdateVisual(FileOperation.Update);
                    }
                }
                else
                {
                    m_configuration = new ConfigManager(ApplicationName, dirTextBox.Text);
                    dataGridView1.DataSource = m_configuration.ToDataTable();
                    SetupCreateUpdateVisual(FileOperation.Create);
                }  
            }

            // Set the visibility of the Default & Type Columns
            dataGridView1.Columns["Default"].Visible = false;
            // Both columns come from ToDataTable and are hidden so that only the name and value
            // columns show.
            dataGridView1.Columns["Type"].Visible = false;
        }

        private void ShowSelectDatabasePopup()
        {
            SelectDatabaseForm d = new SelectDatabaseForm(m_configuration);
            // Modal, so the code below runs only after the popup closes.
            d.ShowDialog();

            //Only update database name/server when new database has been selected
            if (d.NewDatabaseSelectedFlag)
            {
                // Runs only after a new selection. Each block below matches one application type
                // and writes its credentials by row name; a type can match at most one block.
                SetGridUpdatedValues("databaseserver", d.selection.SelectedServerName);
                SetGridUpdatedValues("databasename", d.selection.SelectedDatabaseName);
                
                //If the target App is Web, update other fields that deal with Security
                if (m_configuration.ApplicationType.Equals(RenvivikApplication.SynCommPortal))
                {
                    SetGridUpdatedValues("sqlusername", d.selection.PortalUserName);
                    SetGridUpdatedValues("sqluserpassword",
                        RenvivikEncryptUtils.SynDecrypt(d.selection.PortalPasswordEncrypted, DataScramblerKey));
                }

                //If the target App is Core API, update other fields that deal with Security
                if (m_configuration.ApplicationType.Equals(RenvivikApplication.SynCoreAPI))
                {
                    SetGridUpdatedValues("syncoreapiusername", d.selection.CoreAPIUserName);
                    SetGridUpdatedValues("syncoreapipassword",
                        RenvivikEncryptUtils.SynDecrypt(d.selection.CoreAPIPassword, DataScramblerKey));
                }

                //If the target App is Pelnovio Plus, update other fields that deal with Security
                if (m_configuration.ApplicationType.Equals(RenvivikApplication.RenvivikArrivalDepartureTerminal))
                {
                    SetGridUpdatedValues("databaseusername", d.selection.SADTDatabaseUserName);
                    SetGridUpdatedValues("databasepassword",
                        RenvivikEncryptUtils.SynDecrypt(d.selection.SADTDatabasePassword, DataScramblerKey));
                    SetGridUpdatedValues("crystaldatabasename", d.selection.SelectedDatabaseName);
                    SetGridUpdatedValues("crystaldatabaseusername", d.selection.SADTDatabaseUserName);
                    SetGridUpdatedValues("crystaldatabasepassword",
                        RenvivikEncryptUtils.SynDecrypt(d.selection.SADTDatabasePassword, DataScramblerKey));
                }

                //If the application is Admin, then update the SQL Login as well (for Config Connection String)
                if (m_configuration.ApplicationType.Equals(RenvivikApplication.WebService))
                {
                    SetGridUpdatedValues("WebServiceSQLUserName", d.selection.WebServiceUserName);
                    SetGridUpdatedValues("WebServiceSQLPassword",
                        RenvivikEncryptUtils.SynDecrypt(d.selection.WebServicePassword, DataScramblerKey));
                }

                if (m_configuration.ApplicationType.Equals(RenvivikApplication.SynAPI))
                {
                    SetGridUpdatedValues("WebServiceSQLUserName", d.selection.SynAPIUserName);
                    SetGridUpdatedValues("WebServiceSQLPassword",
                        RenvivikEncryptUtils.SynDecrypt(d.selection.SynAPIPassword, DataScramblerKey));
                }

                if (m_configuration.ApplicationType.Equals(RenvivikApplication.PelnoVioStudyPeriod))
                {
                    SetGridUpdatedValues("OverrideUserName", d.selection.StudyPeriodUserName);
                    SetGridUpdatedValues("OverridePassword",
                        RenvivikEncryptUtils.SynDecrypt(d.selection.StudyPeriodPassword, DataScramblerKey));
                }

                if (m_configuration.ApplicationType.Equals(RenvivikApplication.PelnoVio))
                {
                    SetGridUpdatedValues("userformsimplesqlusername", d.selection.UserFormSimpleUserName);
                    SetGridUpdatedValues("userformsimplesqlpassword",
                        RenvivikEncryptUtils.SynDecrypt(d.selection.UserFormSimplePassword, DataScramblerKey));
                    SetGridUpdatedValues("WebServiceSQLUserName", d.selection.SynAPIUserName);
                    SetGridUpdatedValues("WebServiceSQLPassword",
                        RenvivikEncryptUtils.SynDecrypt(d.selection.SynAPIPassword, DataScramblerKey));
                    // Override credentials are written only when the AuthenticationMode attribute
                    // equals the override enum's string value, compared case-insensitively.
                    if (m_configuration.GetAttribute("AuthenticationMode").ToLower() == RenvivikCommon.AuthenticationMethodEnum.OverrideAuthentication.GetStringValue().ToLower())
                    {
                        SetGridUpdatedValues("OverrideUserName", d.selection.RenvivikUserName);
                        SetGridUpdatedValues("OverridePassword",
                            RenvivikEncryptUtils.SynDecrypt(d.selection.RenvivikPasswordEncrypted, DataScramblerKey));
                    }
                }

                if (m_configuration.ApplicationType.Equals(RenvivikApplication.SynSIF))
                {
                    SetGridUpdatedValues("SynSIFUserName", d.selection.SIFUsername);
                    SetGridUpdatedValues("SynSIFPassword",
                        RenvivikEncryptUtils.SynDecrypt(d.selection.SIFPassword, DataScramblerKey));
                }

                if (m_configuration.ApplicationType.Equals(RenvivikApplication.SynServiceSuite))
                {
                    SetGridUpdatedValues("DatabaseUserName", d.selection.ServiceSuiteUserName);
                    SetGridUpdatedValues("DatabasePassword",
                        RenvivikEncryptUtils.SynDecrypt(d.selection.ServiceSuitePassword, DataScramblerKey));

                    var SelectedTenantId = d.selection.SelectedTenantCode;

                    if (!SelectedTenantId.IIsNullOrEmpty(true))
                    {
                        // A path such as ...\Site\Default\Config\file.xml with tenant T01 becomes
                        // ...\Site\T01\Config\file.xml. The text change fires TextChanged, and the
                        // save below writes to the new path.
                        dirTextBox.Text = dirTextBox.Text.Replace("Default", SelectedTenantId);
                        dirTextBox.Text = dirTextBox.Text.Replace("RenvivikServiceSuite", SelectedTenantId);
                    }
                }

                //Only for the shared Renvivik database, then update the Override username and password
                if ((d.selection.SelectedDatabaseName).IEquals(RenvivikCommon.RenvivikSharedDatabaseName, StringComparison.OrdinalIgnoreCase))
                {
                    // Runs after the per-type blocks for every type, so for the shared database it
                    // overwrites any OverrideUserName and OverridePassword written above.
                    SetGridUpdatedValues("OverrideUserName", d.selection.OverrideUserName);
                    SetGridUpdatedValues("OverridePassword",
                        RenvivikEncryptUtils.SynDecrypt(d.selection.OverridePasswordEncrypted, DataScramblerKey));
                    SetGridUpdatedValues("MultiTenantApplicationFlag", "True");
                }

                // Saves at once; on success this also hides the unsaved-changes label that
                // SetGridUpdatedValues showed.
                SaveConfiguration();
            }
        }

        private void SetGridUpdatedValues(string variableName, string newValue)
        {
            foreach (DataGridViewRow gridRow in dataGridView1.Rows)
            {
                // Case-insensitive exact match on the name column. Every matching row is set, and
                // a name with no row changes nothing and does not show the unsaved label.
                if (gridRow.Cells[0].Value.ToString().ToLower().Equals(variableName.ToLower()))
                {
                    // Writing through the grid indexer fires CellValueChanged as well.
                    dataGridView1[1, gridRow.Index].Value = newValue;
                    UnsavedChangesDisplay();
                }
            }
        }

        internal void SaveConfiguration()
        {
            // The textbox holds a file path, so this test usually fails and the block creates the
            // folder XmlFileManager derives from it; CreateDirectory on a folder that already
            // exists still returns it, so saving goes on.
            if (!Directory.Exists(dirTextBox.Text))
            {
                DirectoryInfo d;
                try
                {
                    d = Directory.CreateDirectory(new XmlFileManager(dirTextBox.Text).GetDirectory());
                }
                catch
                {
                    ShowError("Could not create the Directory : "+ new XmlFileManager(dirTextBox.Text).GetDirectory());
                    return;
                }

                if (!d.Exists)
                {
                    ShowError("Could not create the Directory : " + new XmlFileManager(dirTextBox.Text).GetDirectory());
                    return;
                }
            }

            // Points the manager at the current textbox path, so a path edited after loading is
            // where Save writes.
            m_configuration.FilePath = dirTextBox.Text;

            try
            {
                // The wording is chosen before Save, because once Save creates the file every
                // message would read updated.
                var msg = File.Exists(dirTextBox.Text) ?
                    "Successfully updated {0} at {1}".IFormat(new XmlFileManager(dirTextBox.Text).GetFileName(),
                                DateTime.Now.IToTimeString()) :
                    "Successfully created {0} at {1}".IFormat(new XmlFileManager(dirTextBox.Text).GetFileName(),
                                DateTime.Now.IToTimeString());
                // Writes the grid's bound DataTable. Any exception goes to ShowError and leaves
                // the unsaved-changes label as it was.
                m_configuration.Save((DataTable)dataGridView1.DataSource);

                ShowSuccess(msg);
                UnsavedChangesDisplay(false);

            }
            catch (Exception ex)
            {
                ShowError(ex.Message);
            }
        }

        private bool RenvivikXMLExists()
        {
            bool result = false;
            // Reads Config File Directory under the key named by the current manager. The value is
            // only tested for emptiness, never compared with the textbox path.
            var keyValueDir = new Renvivik.Manager.WinReg.RegistryKeyManager(m_configuration.GetRegKeyName()).
                Get("Config File Directory", "").
                IToString("");

            if (!keyValueDir.IIsNullOrEmpty(true))
            {
                result = File.Exists(dirTextBox.Text);
            }

            return result;
        }

        private string GetInitialConfigDirectory()
        {
            // A working directory of C:\App\bin gives C:\App, so the terminal type gets
            // C:\App\Site\Config. The EndsWith test covers a drive-root parent: C:\ gives
            // C:\Site\Config without a doubled backslash.
            string directory = Directory.GetParent(Directory.GetCurrentDirectory()).
                                   IToString("");

            string folderPath = string.Empty;
            string initialConfigDirectory = "";
            switch (ApplicationName)
            {
                case RenvivikApplication.RenvivikArrivalDepartureTerminal:
                    folderPath = "Site\\Config";

                    initialConfigDirectory = directory.ToString() + (directory.ToString().EndsWith("\\") ? folderPath : "\\" + folderPath);
                    break;
                case RenvivikApplication.SynServiceSuite:
                    folderPath = "Site\\Default\\Config";

                    //Default folder path
                    initialConfigDirectory = directory.ToString() + (directory.ToString().EndsWith("\\") ? folderPath : "\\" + folderPath);
                    break;
                default:
                    // Other types take the registry directory when it is set, and otherwise the
                    // fallback under the drive root.
                    var directoryFromRegKey = new Renvivik.Manager.WinReg.RegistryKeyManager(m_configuration.GetRegKeyName()).
                        Get("Config File Directory", "");

                    if (!directoryFromRegKey.IToString("").IIsNullOrEmpty(true))
                    {
                        initialConfigDirectory = directoryFromRegKey.
                            IToString("");
                    }
                    else //No Reg Key found, or reg key null/empty
                    {
                        folderPath = "RenvivikCfg";
                        // GetDirectoryRoot ends with a backslash, so this gives
                        // C:\inetpub\wwwroot\RenvivikCfg.
                        initialConfigDirectory = $"{Directory.GetDirectoryRoot(Directory.GetCurrentDirectory())}inetpub\\wwwroot\\{folderPath}";
                    }

                    break;
            }

            return initialConfigDirectory;
        }

        private string GetInitialConfigFileNameAndDir(string userConfigPath = "")
        {
            string retVal;
            // With no override the default is built: C:\App\Site\Config plus the manager's
            // FileName gives C:\App\Site\Config\ followed by that name.
            if (userConfigPath.IIsNullOrEmpty(true))
            {
                retVal = GetInitialConfigDirectory();
                if (!retVal.EndsWith("\\"))
                {
                    retVal = retVal + "\\";
                }

                retVal = retVal + m_configuration.FileName;
            }
            else
            {
                retVal = userConfigPath;
            }
            return retVal;
        }

        /// <summary>
        /// True when ..\Site\Config\user.config names this application's config file (by its
        /// *ConfigFileName key) and that file exists in the initial config directory; the path is
        /// returned through userXMLFilePath. As in CreateConfigRunnerManager.
        /// </summary>
        private bool UserConfigExist(ref string userXMLFilePath)
        {
            userXMLFilePath = "";
            string userConfig = $"{Directory.GetParent(Directory.GetCurrentDirectory())}\\Site\\Config\\user.config";

            if (!File.Exists(userConfig))
                return false;

            // Two application types have their own key; every other type reads the generic key.
            string parameterXMLKey = "RenvivikConfigFileName";
            if (ApplicationName == RenvivikApplication.SynCommPortal)
                parameterXMLKey = "SynCommPortalConfigFileName";
            else if (ApplicationName == RenvivikApplication.RenvivikArrivalDepartureTerminal)
                parameterXMLKey = "RenvivikArrivalDepartureTerminalConfigFileName";

            string keyValue = "";
            GetXMLKeyValueIfExists(parameterXMLKey, ref keyValue, userConfig);
            if (keyValue.IIsNullOrEmpty(true))
                return false;

            userXMLFilePath = GetInitialConfigDirectory();
            if (!userXMLFilePath.EndsWith("\\"))
                userXMLFilePath = userXMLFilePath + "\\";
            // A value of custom gives the initial directory plus \custom.xml; .xml is always
            // appended, even if the value already ends in it.
            userXMLFilePath = userXMLFilePath + keyValue + ".xml";

            return File.Exists(userXMLFilePath);
        }

        private void GetXMLKeyValueIfExists(string aNodeName, ref string aNodeValue, string filename)
        {
            try
            {
                // Each child of the root becomes a pair from its key and value attributes. A
                // missing key attribute, a duplicate key or a malformed file throws and lands in
                // the catch. The lookup ignores case and stops at the first match.
                foreach (KeyValuePair<string, string> pair in XDocument.Load(filename).Root.Elements().ToDictionary(a => (string)a.Attribute("key"), a => (string)a.Attribute("value")))
                {
                    if (pair.Key.ToLower() == aNodeName.ToLower())
                    {
                        aNodeValue = pair.Value;
                        break;
                    }
                }
            }
            catch (Exception)
            {
                MessageBox.Show("A user.config file was found at Site\\Config folder but the file is not \nin the required format. The standard Renvivik.xml file will be used instead.", "User.Config file error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Cleared so the caller finds no override and falls back to the standard config
                // file.
                aNodeValue = "";
            }
        }
        #endregion
    }
}
