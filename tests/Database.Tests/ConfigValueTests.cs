/*
 * Integration tests of DataAccessManager's config-value calls against a SQL Server-compatible
 * server on loopback port 14330. The xUnit class fixture runs once for the test class and starts
 * that server through a bash script only if nothing already listens on the port. Each test then
 * builds SQL-authenticated connection properties, writes keys with a random suffix so runs against
 * the same database don't collide, and checks what it reads back.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using Renvivik.Common;
using Renvivik.Common.PelnoVio;
using Renvivik.Database;
using Renvivik.Model;
using Xunit;

namespace Database.Tests
{
    /// <summary>
    /// Starts the SQL Server stand-in (stubs/SqlServer/start.sh, which also lays out Renvivik.Database/sql) once.
    /// </summary>
    public class SqlServerStandIn
    {
        public const string Server = "127.0.0.1,14330";

        public SqlServerStandIn()
        {
            // Any listener on 14330 counts as running, so a server left from an earlier run is
            // reused without running the script.
            if (PortOpen()) return;
            string root = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test binary folder to the first ancestor holding a
            // Renvivik.Database folder. If there is none, root ends as null and Path.Combine
            // throws ArgumentNullException.
            while (root != null && !Directory.Exists(Path.Combine(root, "Renvivik.Database")))
                root = Path.GetDirectoryName(root);
            var start = Process.Start(new ProcessStartInfo("bash", "\"" + Path.Combine(root, "stubs", "SqlServer", "start.sh") + "\"")
            {
                UseShellExecute = false
            });
            // Blocks until the script ends; a nonzero exit code fails the fixture and with it
            // every test in the class.
            start.WaitForExit();
            if (start.ExitCode != 0) throw new Exception("stubs/SqlServer/start.sh failed: " + start.ExitCode);
        }

        private static bool PortOpen()
        {
            try
            {
                // A completed connect means something listens; a refused connect raises
                // SocketException and gives false.
                using (var client = new TcpClient("127.0.0.1", 14330)) return true;
            }
            catch (SocketException)
            {
                return false;
            }
        }
    }

    public class ConfigValueTests : IClassFixture<SqlServerStandIn>
    {
        private static ConnectionProperties Staff(string userName = "sa", string password = "Renvivik#Sa2026")
        {
            return new ConnectionProperties
            {
                DatabaseServer = SqlServerStandIn.Server,
                DatabaseName = "Renvivik",
                UserName = userName,
                UserPassword = password,
                AuthenticationMode = "S",
                QUATAVIOApplication = RenvivikCommon.QUATAVIOApplication.PelnoVio
            };
        }

        [Fact]
        public void SetConfigValue_IsReadBackByGetConfigValue()
        {
            // Twelve hex characters of a new GUID make the key new on each run, so the first read
            // can't see an older value.
            string key = "Tests|Database|" + Guid.NewGuid().ToString("N").Substring(0, 12);

            DataAccessManager.SetConfigValue(key, "first", "STR", Staff());
            Assert.Equal("first", DataAccessManager.GetConfigValue(key, Staff()));

            // Setting the same key again must replace the value, since the read after it expects
            // "second".
            DataAccessManager.SetConfigValue(key, "second", "STR", Staff());
            Assert.Equal("second", DataAccessManager.GetConfigValue(key, Staff()));
        }

        [Fact]
        public void GetConfigValue_OfAMissingKey_GivesTheDefault()
        {
            string key = "Tests|Database|Missing" + Guid.NewGuid().ToString("N").Substring(0, 8);

            Assert.Equal("fallback", DataAccessManager.GetConfigValue(key, "fallback", Staff()));
        }

        [Fact]
        public void GetConfigValue_ByKeyParts_FindsAKeyWithEmptyParts()
        {
            string key3 = Guid.NewGuid().ToString("N").Substring(0, 12);
            // Five pipe-separated parts with an empty fourth; the five-argument overload below is
            // expected to rebuild exactly this key from its parts.
            DataAccessManager.SetConfigValue("Tests|Database|" + key3 + "||Leaf", "parts", "STR", Staff());

            Assert.Equal("parts", DataAccessManager.GetConfigValue("Tests", "Database", key3, "", "Leaf", Staff()));
        }

        [Fact]
        public void AFailedLogin_IsReportedAsInvalidCredentials()
        {
            // A login with an unknown user must surface as PelnovioInvalidCredentialsException,
            // not as a general SQL error.
            Assert.Throws<PelnovioInvalidCredentialsException>(
                () => DataAccessManager.GetConfigValue("Tests|Database|Any", Staff("NoSuchUser", "wrong")));
        }
    }
}
