/*
 * Drives the WinForms config editor CreateConfigFile in-process. Each test writes an XML config
 * file into a new temporary folder and sets the "Config File Directory" registry value to that
 * folder with RegistryKeyManager before creating the form, because the form picks its file from
 * that value when it loads. The form is shown and Application.DoEvents is called so its load work
 * runs. Controls are then reached by name through form.Controls: grid cells are edited, the create
 * button is clicked, and results are checked on the labels, the saved XML, the XmlBackup folder
 * and the registry. The wizard test fills a modal dialog from a timer, since opening the dialog
 * blocks the test until it closes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Renvivik.Configuration.Manager;
using Renvivik.Manager.WinReg;
using Xunit;

namespace Renvivik.ConfigTools.Tests
{
    /// <summary>
    /// The config file editor (WindowsApplication1) opens the config file the registry points at and shows its
    /// rows in the grid. Needs a display (xvfb-run where there is none).
    /// </summary>
    public class EditorTests
    {
        [Fact]
        public void EditorShowsTheConfigFileRows()
        {
            var dir = Path.Combine(Path.GetTempPath(), "cfgtest-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // With no application markers beside it the editor edits the main application's file.
            new XDocument(new XElement("CustomSettings",
                new XElement("DatabaseServer", "dbhost.example"),
                new XElement("DatabaseName", "RenvivikTest"))).Save(Path.Combine(dir, "Renvivik.xml"));
            // The registry value is written before the form is constructed, because the form reads
            // it to find the file.
            new RegistryKeyManager("PelnoVio").Save(new Dictionary<string, string> { { "Config File Directory", dir } });

            using (var form = new WindowsApplication1.CreateConfigFile())
            {
                form.Show();
                // DoEvents processes pending messages, so the form's load and data binding have
                // run before the grid is read.
                Application.DoEvents();

                var grid = (DataGridView)form.Controls["dataGridView1"];
                // Maps column 0 (setting name) to column 1 (value); the null-conditional allows an
                // empty value cell, and ToDictionary throws if a name appears twice.
                var rows = grid.Rows.Cast<DataGridViewRow>().ToDictionary(r => r.Cells[0].Value.ToString(), r => r.Cells[1].Value?.ToString());
                Assert.Equal("dbhost.example", rows["DatabaseServer"]);
                Assert.Equal("RenvivikTest", rows["DatabaseName"]);
                // A form that opened an existing file labels its button "Update File".
                Assert.Equal("Update File", form.Controls["createConfigButton"].Text);
                form.Close();
            }
        }

        // A new folder holding Renvivik.xml with one DatabaseServer row, which the registry names as the config folder.
        static string ConfigFileWithServer(string server)
        {
            var dir = Path.Combine(Path.GetTempPath(), "cfgtest-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            var file = Path.Combine(dir, "Renvivik.xml");
            new XDocument(new XElement("CustomSettings", new XElement("DatabaseServer", server))).Save(file);
            // Points the editor's registry key at the new folder, replacing whatever an earlier
            // test stored there.
            new RegistryKeyManager("PelnoVio").Save(new Dictionary<string, string> { { "Config File Directory", dir } });
            // Returns the file path; callers take the folder from it with GetDirectoryName.
            return file;
        }

        [Fact]
        public void EditedValueIsSavedWithABackup()
        {
            var file = ConfigFileWithServer("dbhost.example");
            var dir = Path.GetDirectoryName(file);

            using (var form = new WindowsApplication1.CreateConfigFile())
            {
                form.Show();
                Application.DoEvents();

                var grid = (DataGridView)form.Controls["dataGridView1"];
                var row = grid.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[0].Value.ToString() == "DatabaseServer");
                // The new value goes straight into the cell, and clicking the button saves the
                // grid's contents.
                row.Cells[1].Value = "newhost.example";
                ((Button)form.Controls["createConfigButton"]).PerformClick();
                // Lets the messages raised by the click run before the labels are read.
                Application.DoEvents();

                Assert.StartsWith("Successfully updated Renvivik.xml", form.Controls["resultLabel"].Text);
                form.Close();
            }

            Assert.Equal("newhost.example", XDocument.Load(file).Root.Element("DatabaseServer").Value);
            // Single requires exactly one file in XmlBackup after one save over an existing file.
            var backup = Directory.GetFiles(Path.Combine(dir, "XmlBackup")).Single();
            // The backup holds the old server name, so it was copied before the file was
            // overwritten.
            Assert.Equal("dbhost.example", XDocument.Load(backup).Root.Element("DatabaseServer").Value);
        }

        [Fact]
        public void FailedSaveKeepsTheEditedValue()
        {
            var file = ConfigFileWithServer("dbhost.example");

            using (var form = new WindowsApplication1.CreateConfigFile())
            {
                form.Show();
                Application.DoEvents();

                var grid = (DataGridView)form.Controls["dataGridView1"];
                // A function instead of a stored cell: the row is looked up again after the click,
                // so the assertion sees the grid as it is then, even if it was rebuilt.
                Func<DataGridViewCell> cell = () => grid.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[0].Value.ToString() == "DatabaseServer").Cells[1];
                cell().Value = "newhost.example";
                form.Controls["dirTextBox"].Text = Path.Combine(file, "sub", "Renvivik.xml");   // no folder can be made under a file
                ((Button)form.Controls["createConfigButton"]).PerformClick();
                Application.DoEvents();

                // The save fails while creating the folder, and the message appears in errorLabel
                // instead of resultLabel.
                Assert.StartsWith("Could not create the Directory", form.Controls["errorLabel"].Text);
                // After the failed save the grid still shows the edited value, not the value from
                // the file on disk.
                Assert.Equal("newhost.example", cell().Value);
                form.Close();
            }
        }

        /// <summary>
        /// A password typed into the editor and saved in the portal's config file is the one the portal reads from it
        /// (PortalConfigSettingsRecord, the file the registry names). Run as from the portal's install: its assembly in
        /// ..\bin of the working folder.
        /// </summary>
        [Fact]
        public void PasswordSavedForThePortalIsReadByThePortal()
        {
            var install = Path.Combine(Path.GetTempPath(), "cfgtest-" + Guid.NewGuid().ToString("N"));
            var cfg = Path.Combine(install, "cfg");
            // Builds an install layout of bin, tools and cfg; with the working folder set to
            // tools, ..\bin resolves to this install's bin folder.
            Directory.CreateDirectory(Path.Combine(install, "bin"));
            Directory.CreateDirectory(Path.Combine(install, "tools"));
            Directory.CreateDirectory(cfg);
            // An empty file with the portal assembly's name is enough, since only its presence is
            // checked.
            File.WriteAllBytes(Path.Combine(install, "bin", "Renvivik.CalnoNor.Web.dll"), new byte[0]);   // marks the portal's install
            new XDocument(new XElement("CustomSettings",
                new XElement("DatabaseServer", "127.0.0.1,14330"),
                new XElement("SQLUserName", "RenvivikPortalUser"),
                new XElement("SQLUserPassword", ""))).Save(Path.Combine(cfg, "SynCommPortal.xml"));
            // The key name comes from GetRegKeyName for the portal application, so it is the key
            // the portal's settings reader looks up.
            new RegistryKeyManager(new ConfigManager(RenvivikApplication.SynCommPortal).GetRegKeyName())
                .Save(new Dictionary<string, string> { { "Config File Directory", cfg } });

            var workingFolder = Directory.GetCurrentDirectory();
            // The current directory is process-wide, so it is put back in finally even if the form
            // throws.
            Directory.SetCurrentDirectory(Path.Combine(install, "tools"));
            try
            {
                using (var form = new WindowsApplication1.CreateConfigFile())
                {
                    form.Show();
                    Application.DoEvents();

                    var grid = (DataGridView)form.Controls["dataGridView1"];
                    grid.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[0].Value.ToString() == "SQLUserPassword").Cells[1].Value = "Portal#Rvk2026";
                    ((Button)form.Controls["createConfigButton"]).PerformClick();
                    Application.DoEvents();

                    Assert.StartsWith("Successfully updated SynCommPortal.xml", form.Controls["resultLabel"].Text);
                    form.Close();
                }
            }
            finally
            {
                Directory.SetCurrentDirectory(workingFolder);
            }

            // The stored text differs from the typed password, so the editor encrypted it on save.
            Assert.NotEqual("Portal#Rvk2026", XDocument.Load(Path.Combine(cfg, "SynCommPortal.xml")).Root.Element("SQLUserPassword").Value);
            // PortalConfigSettingsRecord finds the file through the registry value set above and
            // decrypts the password.
            Assert.Equal("Portal#Rvk2026", new Renvivik.Model.PortalConfigSettingsRecord().SQLUserPasswordDecrypted);
            // The temporary install is removed only when every assertion before this line has
            // passed.
            Directory.Delete(install, true);
        }

        /// <summary>
        /// The database wizard against the SQL Server stand-in (stubs/SqlServer, running on 127.0.0.1,14330): editing the
        /// DatabaseName row opens it; the server and the sa login are entered and Connect lists the databases; Select on
        /// one fills the rows with its accounts and saves them (backup, encrypted passwords, registry value).
        /// </summary>
        [Fact]
        public void WizardListsTheDatabasesAndFillsTheRows()
        {
            var dir = Path.Combine(Path.GetTempPath(), "cfgtest-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            var file = Path.Combine(dir, "Renvivik.xml");
            new XDocument(new XElement("CustomSettings", new XElement("DatabaseServer", "localhost"))).Save(file);
            new RegistryKeyManager("PelnoVio").Save(new Dictionary<string, string> { { "Config File Directory", dir } });

            // These are set inside the timer handler and read after BeginEdit returns, because the
            // wizard is modal and the test code below waits until it closes.
            List<string> listed = null;
            string status = null;
            var namesShown = false;
            // A Windows Forms timer ticks on the UI thread, so its ticks also run inside the modal
            // dialog's message loop.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // Ticks do nothing until a visible wizard exists.
                var wizard = Application.OpenForms.OfType<WindowsApplication1.SelectDatabaseForm>().FirstOrDefault(f => f.Visible);
                if (wizard == null) return;
                // The timer is stopped first so the handler runs once; the rest runs inside this
                // single tick.
                timer.Stop();
                // Searches nested controls too (the true argument); Single fails if the name is
                // missing or appears more than once.
                Control Find(string name) => wizard.Controls.Find(name, true).Single();
                Find("textBoxServerName").Text = "127.0.0.1,14330";
                Find("textBoxUsername").Text = "sa";
                Find("textBoxPassword").Text = "Renvivik#Sa2026";
                ((Button)Find("btnConnect")).PerformClick();
                status = Find("lblStatusMessage").Text;
                var list = (DataGridView)Find("dataGridViewSelectDatabase");
                listed = list.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["DBName"].Value?.ToString()).ToList();
                // each listed name is drawn: its cell on the grid's picture holds dark (text) pixels
                using (var picture = new Bitmap(list.Width, list.Height))
                {
                    // Renders the list into a bitmap; a cell counts as drawn if any pixel in it
                    // has a brightness under 0.3 on the 0 to 1 scale, which dark text gives.
                    list.DrawToBitmap(picture, new Rectangle(0, 0, list.Width, list.Height));
                    namesShown = list.Rows.Cast<DataGridViewRow>().Select(r => list.GetCellDisplayRectangle(list.Columns["DBName"].Index, r.Index, false))
                        .All(cell => Enumerable.Range(cell.Left, cell.Width).Any(x => Enumerable.Range(cell.Top, cell.Height).Any(y => picture.GetPixel(x, y).GetBrightness() < 0.3)));
                }
                // the user clicks the Select button of the Renvivik row
                typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(list, new object[] { new DataGridViewCellEventArgs(0, listed.IndexOf("Renvivik")) });
            };

            using (var form = new WindowsApplication1.CreateConfigFile())
            {
                form.Show();
                Application.DoEvents();

                var grid = (DataGridView)form.Controls["dataGridView1"];
                var rows = grid.Rows.Cast<DataGridViewRow>();
                // The timer has to run before BeginEdit, because BeginEdit does not return while
                // the wizard is open.
                timer.Start();
                grid.CurrentCell = rows.Single(r => r.Cells[0].Value.ToString() == "DatabaseName").Cells[1];
                grid.BeginEdit(true);                    // opens the wizard (modal) until a database is selected
                // Runs only after the wizard has closed.
                timer.Dispose();

                Assert.Equal("Database connection successful.", status);
                // The exact names and their order are compared.
                Assert.Equal(new[] { "Renvivik", "RenvivikShared" }, listed);
                Assert.True(namesShown);
                var values = rows.ToDictionary(r => r.Cells[0].Value.ToString(), r => r.Cells[1].Value?.ToString());
                Assert.Equal("127.0.0.1,14330", values["DatabaseServer"]);
                Assert.Equal("Renvivik", values["DatabaseName"]);
                // The database's accounts fill rows that the file did not have before.
                Assert.Equal("RenvivikUserFormUser", values["UserFormSimpleSqlUserName"]);
                Assert.Equal("Form#Rvk2026", values["UserFormSimpleSqlPassword"]);
                Assert.Equal("RenvivikSynAPIUser", values["WebServiceSQLUserName"]);
                Assert.StartsWith("Successfully updated Renvivik.xml", form.Controls["resultLabel"].Text);
                Assert.True(form.Enabled);              // the editor takes input again once the wizard is gone
                form.Close();
            }

            var saved = XDocument.Load(file).Root;
            Assert.Equal("Renvivik", saved.Element("DatabaseName").Value);
            Assert.Equal("RenvivikUserFormUser", saved.Element("UserFormSimpleSqlUserName").Value);
            // The password row is stored encrypted, while reading it through ConfigManager below
            // returns it in plain text.
            Assert.NotEqual("Form#Rvk2026", saved.Element("UserFormSimpleSqlPassword").Value);
            var reread = new ConfigManager(RenvivikApplication.PelnoVio, file).ToDataTable().Rows.Cast<DataRow>()
                .ToDictionary(r => (string)r["Name"], r => (string)r["Value"]);
            Assert.Equal("Form#Rvk2026", reread["UserFormSimpleSqlPassword"]);
            // The single backup holds the file as it was before the wizard saved, with the first
            // server name.
            Assert.Equal("localhost", XDocument.Load(Directory.GetFiles(Path.Combine(dir, "XmlBackup")).Single()).Root.Element("DatabaseServer").Value);
            // The save records the folder under the editor's registry key.
            Assert.Equal(dir, new RegistryKeyManager("PelnoVio").Get("Config File Directory", "").ToString());
        }
    }
}
