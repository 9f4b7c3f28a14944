/*
 * Tests ConfigManager for the portal application, each against its own temporary folder named with
 * a new GUID, so no test sees another's file or backups. Each one builds a manager on a file path
 * that does not exist yet, takes its rows with ToDataTable, sets values by the Name column and
 * calls Save. It then checks the raw file text, a fresh manager's reading of it, the registry
 * value and the XmlBackup folder.
 */
using System;
using System.IO;
using System.Linq;
using Renvivik.Configuration.Manager;
using Renvivik.Utilities;
using Xunit;

namespace Renvivik.ConfigTools.Tests
{
    /// <summary>
    /// Rules of the config-file library (Renvivik.Configuration.Manager): passwords are stored encrypted and read back, and
    /// the saved file's folder is recorded where the portal's reader (RenvivikRegistryUtils) looks.
    /// </summary>
    public class ConfigFileTests
    {
        [Fact]
        public void SavedPasswordIsEncryptedAndReadBack()
        {
            // Format "N" gives the GUID as 32 hex digits without hyphens, so the folder name is
            // unique and valid as a path.
            var dir = Path.Combine(Path.GetTempPath(), "cfgtest-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            var path = Path.Combine(dir, "SynCommPortal.xml");

            var cm = new ConfigManager(RenvivikApplication.SynCommPortal, path);
            var table = cm.ToDataTable();
            // DataTable.Select filters on the Name column; Single throws if the row is missing or
            // appears twice, so a missing setting fails the test here.
            table.Select("Name = 'SQLUserPassword'").Single()["Value"] = "s3cret-Pw";
            table.Select("Name = 'SQLUserName'").Single()["Value"] = "portaluser";
            cm.Save(table);

            var text = File.ReadAllText(path);
            Assert.Contains("<SQLUserName>portaluser</SQLUserName>", text);
            // The password must not appear anywhere in the saved text, so it is stored encrypted.
            Assert.DoesNotContain("s3cret-Pw", text);

            // A separate manager reading the same path hands back the decrypted password.
            var reloaded = new ConfigManager(RenvivikApplication.SynCommPortal, path).ToDataTable();
            Assert.Equal("s3cret-Pw", reloaded.Select("Name = 'SQLUserPassword'").Single()["Value"]);
        }

        [Fact]
        public void SaveRecordsConfigDirectoryForTheReader()
        {
            var dir = Path.Combine(Path.GetTempPath(), "cfgtest-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            var path = Path.Combine(dir, "SynCommPortal.xml");

            var cm = new ConfigManager(RenvivikApplication.SynCommPortal, path);
            // Saving the unchanged table is enough for the folder to be recorded in the registry.
            cm.Save(cm.ToDataTable());

            // The default "none" is returned when the value is absent, so a missing registry entry
            // shows up as a clear mismatch.
            Assert.Equal(dir, RenvivikRegistryUtils.GetRegistryValue("SynCommPortal", "Config File Directory", "none").ToString());
        }

        [Fact]
        public void SecondSaveKeepsABackupOfTheFirst()
        {
            var dir = Path.Combine(Path.GetTempPath(), "cfgtest-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            var path = Path.Combine(dir, "SynCommPortal.xml");

            var cm = new ConfigManager(RenvivikApplication.SynCommPortal, path);
            cm.Save(cm.ToDataTable());
            cm.Save(cm.ToDataTable());

            // The folder was empty before the first save, and after two saves exactly one backup
            // file must match the pattern.
            Assert.Single(Directory.GetFiles(Path.Combine(dir, "XmlBackup"), "SynCommPortalBackup*.xml"));
        }
    }
}
