using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Renvivik.Manager.WinReg;
using Xunit;

namespace Renvivik.ConfigTools.Tests
{
    /// <summary>
    /// C2: the config file editor (009) opens the config file the registry points at and shows its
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
            new RegistryKeyManager("PelnoVio").Save(new Dictionary<string, string> { { "Config File Directory", dir } });

            using (var form = new WindowsApplication1.CreateConfigFile())
            {
                form.Show();
                Application.DoEvents();

                var grid = (DataGridView)form.Controls["dataGridView1"];
                var rows = grid.Rows.Cast<DataGridViewRow>().ToDictionary(r => r.Cells[0].Value.ToString(), r => r.Cells[1].Value?.ToString());
                Assert.Equal("dbhost.example", rows["DatabaseServer"]);
                Assert.Equal("RenvivikTest", rows["DatabaseName"]);
                Assert.Equal("Update File", form.Controls["createConfigButton"].Text);
                form.Close();
            }
        }

        [Fact]
        public void EditedValueIsSavedWithABackup()
        {
            var dir = Path.Combine(Path.GetTempPath(), "cfgtest-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            var file = Path.Combine(dir, "Renvivik.xml");
            new XDocument(new XElement("CustomSettings", new XElement("DatabaseServer", "dbhost.example"))).Save(file);
            new RegistryKeyManager("PelnoVio").Save(new Dictionary<string, string> { { "Config File Directory", dir } });

            using (var form = new WindowsApplication1.CreateConfigFile())
            {
                form.Show();
                Application.DoEvents();

                var grid = (DataGridView)form.Controls["dataGridView1"];
                var row = grid.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[0].Value.ToString() == "DatabaseServer");
                row.Cells[1].Value = "newhost.example";
                ((Button)form.Controls["createConfigButton"]).PerformClick();
                Application.DoEvents();

                Assert.StartsWith("Successfully updated Renvivik.xml", form.Controls["resultLabel"].Text);
                form.Close();
            }

            Assert.Equal("newhost.example", XDocument.Load(file).Root.Element("DatabaseServer").Value);
            var backup = Directory.GetFiles(Path.Combine(dir, "XmlBackup")).Single();
            Assert.Equal("dbhost.example", XDocument.Load(backup).Root.Element("DatabaseServer").Value);
        }
    }
}
