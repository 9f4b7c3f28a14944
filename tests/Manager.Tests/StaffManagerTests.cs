/*
 * Starts the test database once per test class and checks staff sign-in, config reads, lookups, a
 * student read and the cache. StaffDatabase is created by xUnit through IClassFixture before the
 * StaffManagerTests tests run. It writes the tests' folder to the registry and runs the start
 * script only when nothing answers on the database port. Most tests call SignIn first, which
 * authenticates and then fills SessionManager.Model before any config or student read.
 * StaffCacheTests uses no fixture and checks that a read that threw is not kept.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using Renvivik.Manager;
using Renvivik.Manager.WinReg;
using Renvivik.Model;
using Xunit;
using static Renvivik.Common.RenvivikCommon;

namespace Manager.Tests
{
    /// <summary>
    /// Starts the SQL Server stand-in (stubs/SqlServer/start.sh, which also lays out Renvivik.Database/sql) once, and
    /// records the staff side's config folder (renvivik.xml beside the tests) in the registry, as the config tools do.
    /// </summary>
    public class StaffDatabase
    {
        public StaffDatabase()
        {
            // the tests' folder (the test host's domain has the host's folder as its base)
            string folder = Path.GetDirectoryName(typeof(StaffDatabase).Assembly.Location);
            // The folder is saved before the port check, so the registry entry is written even
            // when the database is already up.
            new RegistryKeyManager("PelnoVio").Save(new Dictionary<string, string> { { "Config File Directory", folder } });

            // The script runs only when nothing accepts a connection on the port, so a database
            // that is already listening is reused.
            if (PortOpen()) return;
            string root = folder;
            // Climbs parent folders until one holds Renvivik.Database; Path.GetDirectoryName gives
            // null above the filesystem root, which ends the loop.
            while (root != null && !Directory.Exists(Path.Combine(root, "Renvivik.Database")))
                root = Path.GetDirectoryName(root);
            // The script path is quoted so that bash receives it as one argument even if a folder
            // name contains spaces.
            var start = Process.Start(new ProcessStartInfo("bash", "\"" + Path.Combine(root, "stubs", "SqlServer", "start.sh") + "\"")
            {
                UseShellExecute = false
            });
            // Waiting makes the tests start only after the script has finished; a non-zero exit
            // code throws here, which fails every test in the class.
            start.WaitForExit();
            if (start.ExitCode != 0) throw new Exception("stubs/SqlServer/start.sh failed: " + start.ExitCode);
        }

        private static bool PortOpen()
        {
            try
            {
                // This TcpClient constructor connects at once, so reaching return means the port
                // accepted a connection; the client is then disposed.
                using (var client = new TcpClient("127.0.0.1", 14330)) return true;
            }
            catch (SocketException)
            {
                // Only a refused or failed connection counts as a closed port; any other exception
                // propagates.
                return false;
            }
        }
    }

    public class StaffManagerTests : IClassFixture<StaffDatabase>
    {
        private const string Login = "admin";
        private const string Password = "Admin#2026";

        private static void SignIn()
        {
            string error = "";
            // The error text filled through ref becomes the assertion's failure message.
            Assert.True(LoginManager.AuthenticateUser(Login, Password, ref error), error);
            SessionManager.Model = new SessionModel { UserName = Login, UserPassword = Password, QUATAVIOApp = QUATAVIOApplication.PelnoVio };
        }

        [Fact]
        public void StaffSignIn_ThenConfigValueLookupAndStudent_AreRead()
        {
            SignIn();

            // The second argument is the default for a missing key, and its type sets the result's
            // type, as the test with 25 shows.
            Assert.Equal("<p>You have signed out of Renvivik College staff PelnoVio.</p>",
                ConfigManager.ServiceSuiteGetConfigValue("PelnoVio|System|LogoutCustomHtml", ""));

            var conn = new ConnectionProperties
            {
                DatabaseServer = ConfigManager.GetDatabaseServer(),
                DatabaseName = ConfigManager.GetDatabaseName(),
                UserName = Login,
                UserPassword = Password,
                AuthenticationMode = "S",
                QUATAVIOApplication = QUATAVIOApplication.PelnoVio
            };
            DataTable campuses = LookupTableManager.GetDataTable("dbo.LookupCampus", conn);
            // Row order matters: each row becomes Code, a space, then Description, and the arrays
            // are compared element by element.
            Assert.Equal(new[] { "S Senior Campus", "J Junior Campus" },
                campuses.Rows.Cast<DataRow>().Select(r => r["Code"] + " " + r["Description"]).ToArray());

            DataTable student = StudentManager.GetStudentPersonal(2001);
            Assert.Single(student.Rows);
            Assert.Equal("Sam", student.Rows[0]["Preferred"]);
            Assert.Equal("Citizen", student.Rows[0]["Surname"]);
            // The value is compared as an object, so YearLevel must hold the string "7"; an
            // integer 7 would not be equal.
            Assert.Equal("7", student.Rows[0]["YearLevel"]);
            Assert.Equal("Senior Campus", student.Rows[0]["CampusDescription"]);
        }

        [Fact]
        public void StaffSignIn_WithAWrongPassword_IsRefused()
        {
            // There is no SignIn here; the refusal comes back as false, with the database's
            // message in error.
            string error = "";
            Assert.False(LoginManager.AuthenticateUser(Login, "Wrong#2026", ref error));
            Assert.Equal("Login failed for user 'admin'", error);
        }

        [Fact]
        public void ConfigValue_OfAMissingKey_GivesTheDefaultInItsType()
        {
            SignIn();

            Assert.Equal(25, ConfigManager.ServiceSuiteGetConfigValue("PelnoVio|System|NoSuchSetting", 25));
        }
    }

    /// <summary>
    /// The staff side's cache (CacheManager), under the cached lookups: no database.
    /// </summary>
    public class StaffCacheTests
    {
        [Fact]
        public void CachedRead_ThatFailedOnce_IsReadAgainOnTheNextCall()
        {
            int reads = 0;
            // The first call throws and every later call returns the value, so reads counts how
            // often the cache invoked the delegate.
            Func<string> read = () => { if (++reads == 1) throw new InvalidOperationException("database busy"); return "Senior Campus"; };

            Assert.Throws<InvalidOperationException>(() => CacheManager.GetOrAddExisting("Manager.Tests.Campus", read, CacheScope.Application, false));
            // Same key as the failed call: the delegate runs a second time (reads becomes 2)
            // instead of the exception being replayed.
            Assert.Equal("Senior Campus", CacheManager.GetOrAddExisting("Manager.Tests.Campus", read, CacheScope.Application, false));
        }
    }
}
