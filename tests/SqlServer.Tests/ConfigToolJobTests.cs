using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Renvivik.Configuration.Manager;
using Renvivik.Manager.WinReg;
using Renvivik.Utilities;
using Xunit;

namespace SqlServer.Tests
{
    /// <summary>
    /// The config file creator's database job (CreateConfigCommandLine) against the stand-in: it reads the database's application accounts
    /// and writes them into the portal's config file; a wrong password ends in its error. Run as from an install's bin
    /// folder (the portal's assembly beside it), with the registry naming a config folder of the test.
    /// </summary>
    public class ConfigToolJobTests
    {
        static (int Result, string ConfigFile, string Install) RunCreateConfig(string password)
        {
            var install = Path.Combine(Path.GetTempPath(), "sqlserver-tests-" + Guid.NewGuid().ToString("N"));
            var bin = Path.Combine(install, "bin");
            var cfg = Path.Combine(install, "cfg");
            Directory.CreateDirectory(bin);
            Directory.CreateDirectory(cfg);
            File.WriteAllBytes(Path.Combine(bin, "Renvivik.CalnoNor.Web.dll"), new byte[0]);   // marks the portal's install
            var regKey = new ConfigManager(RenvivikApplication.SynCommPortal).GetRegKeyName();
            new RegistryKeyManager(regKey).Save(new Dictionary<string, string> { { "Config File Directory", cfg } });
            using (var k = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\\Wow6432Node\\PrilaNex\\" + regKey, true))
                k.Flush();                              // the key path as RegistryKeyManager spells it; Mono writes its registry out lazily
            // the tool as its user runs it: mono CreateConfigCommandLine.exe … from the install's bin folder
            var exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CreateConfigCommandLine.exe");
            var psi = new ProcessStartInfo("mono", "\"" + exe + "\" /servername=" + StandIn.Server + " /dbname=Renvivik /loginusername="
                + StandIn.Login + " \"/loginpassword=" + password + "\" /consolelog=N")
            { WorkingDirectory = bin, UseShellExecute = false };
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (var p = Process.Start(psi))
            {
                p.WaitForExit(120000);
                return (p.ExitCode, Directory.GetFiles(cfg, "*.xml").SingleOrDefault(), install);
            }
        }

        [Fact]
        public void WritesThePortalAccountReadFromTheDatabase()
        {
            var (rc, file, install) = RunCreateConfig(StandIn.Password);
            Assert.Equal(0, rc);
            Assert.NotNull(file);
            var root = XDocument.Load(file).Root;
            Directory.Delete(install, true);
            Assert.Equal("127.0.0.1,14330", (string)root.Element("DatabaseServer"));
            Assert.Equal("Renvivik", (string)root.Element("DatabaseName"));
            Assert.Equal("RenvivikPortalUser", (string)root.Element("SQLUserName"));
            // the account's password as the portal reads it, and the login it opens on the stand-in
            Assert.Equal("Portal#Rvk2026", RenvivikEncryptUtils.SynDecrypt((string)root.Element("SQLUserPassword")));
        }

        [Fact]
        public void WrongPasswordEndsInLoginFailure()
        {
            var (rc, file, install) = RunCreateConfig("wrong");
            Assert.Equal(255, rc);                                           // Main's -1 as a process exit code
            Assert.Null(file);
            Assert.Contains("Login failed for user 'sa'.", File.ReadAllText(Path.Combine(install, "Error.txt")));
            Directory.Delete(install, true);
        }
    }
}
