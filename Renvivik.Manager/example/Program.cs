// Example: the staff side's managers (Renvivik.Manager) against the database (the SQL Server stand-in, stubs/SqlServer):
// a staff sign-in check, a config value, a lookup table and a student's record.
// Usage: RenvivikManagerExample.exe [staff login] [password] [student ID]   (defaults: admin Admin#2026 2001)
// The server comes from the staff side's config file renvivik.xml, in the folder the registry value "Config File Directory"
// (HKLM\SOFTWARE\Wow6432Node\PrilaNex\PelnoVio) names; with none set, the example names its own folder, where renvivik.xml stands.
using System;
using System.Collections.Generic;
using System.Data;
using Renvivik.Manager.WinReg;
using Renvivik.Manager;
using Renvivik.Model;
using static Renvivik.Common.RenvivikCommon;

namespace RenvivikManagerExample
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            string login = args.Length > 0 ? args[0] : "admin";
            string password = args.Length > 1 ? args[1] : "Admin#2026";
            int studentID = args.Length > 2 ? int.Parse(args[2]) : 2001;

            // The config tools record the config files' folder in the registry; without one, this example records its own.
            var registry = new RegistryKeyManager("PelnoVio");
            if (registry.Get("Config File Directory", "").ToString() == "")
                registry.Save(new Dictionary<string, string> { { "Config File Directory", AppDomain.CurrentDomain.BaseDirectory } });

            // 1. Staff sign-in check: the login and password must open the database.
            string error = "";
            if (!LoginManager.AuthenticateUser(login, password, ref error))
            {
                Console.WriteLine("sign-in refused: " + error);
                return 1;
            }
            Console.WriteLine("sign-in: {0} accepted on {1}, database {2}", login, ConfigManager.GetDatabaseServer(), ConfigManager.GetDatabaseName());

            // Outside a web request the session is the process's own (SessionInfo keeps it in the MemoryCache): it gets
            // the user that LogInUser keeps in a request's session, and the staff application. Renvivik.Manager's cached reads
            // (CacheManager) need a request's session; outside one the managers offer their uncached calls.
            SessionManager.Model = new SessionModel { UserName = login, UserPassword = password, QUATAVIOApp = QUATAVIOApplication.PelnoVio };

            // 2. A config value (the call a program outside the web host makes).
            Console.WriteLine("logout message: " + ConfigManager.ServiceSuiteGetConfigValue("PelnoVio|System|LogoutCustomHtml", ""));

            // 3. A lookup table, read on the signed-in staff member's connection.
            var conn = new ConnectionProperties
            {
                DatabaseServer = ConfigManager.GetDatabaseServer(),
                DatabaseName = ConfigManager.GetDatabaseName(),
                UserName = login,
                UserPassword = password,
                AuthenticationMode = "S",
                QUATAVIOApplication = QUATAVIOApplication.PelnoVio
            };
            DataTable campuses = LookupTableManager.GetDataTable("dbo.LookupCampus", conn);
            Console.WriteLine("campuses ({0}):", campuses.Rows.Count);
            foreach (DataRow row in campuses.Rows)
                Console.WriteLine("  {0}  {1}", row["Code"], row["Description"]);

            // 4. A student's record.
            DataTable student = StudentManager.GetStudentPersonal(studentID);
            if (student.Rows.Count == 0)
            {
                Console.WriteLine("student {0}: not found", studentID);
                return 2;
            }
            DataRow s = student.Rows[0];
            Console.WriteLine("student {0}: {1} {2}, year {3}, {4}, {5} semester {6}", s["ID"], s["Preferred"], s["Surname"],
                s["YearLevel"], s["CampusDescription"], s["FileYear"], s["FileSemester"]);
            return 0;
        }
    }
}
