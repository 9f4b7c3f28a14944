// Example: RenvivikSqlDataSource (Renvivik.WebControl.Data) as a portal page's markup sets it up,
//   <rvk:RenvivikSqlDataSource runat="server" ApplicationName="SynCommunityPortal" DatabaseName="Renvivik"
//        SelectCommand="…" UpdateCommand="…"> with its SelectParameters and UpdateParameters,
// against the database (the SQL Server stand-in, stubs/SqlServer): it selects a parent's students with their reports
// flag, updates one student's flag and selects the row again, puts the flag back, and runs a wrong query.
// Each command's connection comes from the portal's config file SynCommPortal.xml (server, database, the portal's SQL
// login), in the folder the registry value "Config File Directory" (HKLM\SOFTWARE\Wow6432Node\PrilaNex\SynCommPortal)
// names: the example records its own folder there, where its SynCommPortal.xml stands, as the config tools do.
// Usage: RenvivikSqlDataSourceExample.exe [contact ID] [student ID]   (defaults: 1001 2001)
using System;
using System.Collections.Generic;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using Renvivik.Common;
using Renvivik.Manager.WinReg;
using Renvivik.WebControl.Data;

namespace RenvivikSqlDataSourceExample
{
    internal static class Program
    {
        private const string SelectStudents =
            "SELECT c.ID, c.Preferred, c.Surname, s.YearLevel, sc.ReportsFlag FROM dbo.StudentContacts sc " +
            "JOIN dbo.Community c ON c.ID = sc.StudentID JOIN dbo.Students s ON s.ID = sc.StudentID " +
            "WHERE sc.ContactID = @ContactID ORDER BY c.ID";

        private static int Main(string[] args)
        {
            int contactID = args.Length > 0 ? int.Parse(args[0]) : 1001;
            int studentID = args.Length > 1 ? int.Parse(args[1]) : 2001;

            new RegistryKeyManager("SynCommPortal").Save(new Dictionary<string, string> { { "Config File Directory", AppDomain.CurrentDomain.BaseDirectory } });

            var students = new RenvivikSqlDataSource
            {
                ApplicationName = RenvivikSqlDataSource.AppName.SynCommunityPortal,
                DatabaseName = RenvivikCommon.DatabaseType.Renvivik,
                SelectCommand = SelectStudents,
                UpdateCommand = "UPDATE dbo.StudentContacts SET ReportsFlag = @ReportsFlag WHERE ContactID = @ContactID AND StudentID = @StudentID"
            };
            students.SelectParameters.Add("ContactID", TypeCode.Int32, contactID.ToString());
            students.UpdateParameters.Add("ReportsFlag", TypeCode.Boolean, "");
            students.UpdateParameters.Add("ContactID", TypeCode.Int32, contactID.ToString());
            students.UpdateParameters.Add("StudentID", TypeCode.Int32, studentID.ToString());

            // 1. The rows a page's grid would show.
            var rows = (DataView)students.Select(DataSourceSelectArguments.Empty);
            Console.WriteLine("students of contact {0} ({1}):", contactID, rows.Count);
            DataRowView student = null;
            foreach (DataRowView row in rows)
            {
                Print(row);
                if ((int)row["ID"] == studentID) student = row;
            }
            if (student == null)
            {
                Console.WriteLine("student {0} is not a student of contact {1}", studentID, contactID);
                return 1;
            }

            // 2. An update, as the grid's edit row sends it, and the row selected again; then the flag is put back.
            bool reports = (bool)student["ReportsFlag"];
            students.UpdateParameters["ReportsFlag"].DefaultValue = (!reports).ToString();
            Console.WriteLine("updated {0} row(s):", students.Update());
            foreach (DataRowView row in (DataView)students.Select(DataSourceSelectArguments.Empty))
                if ((int)row["ID"] == studentID) Print(row);
            students.UpdateParameters["ReportsFlag"].DefaultValue = reports.ToString();
            students.Update();

            // 3. A wrong query (a table that does not exist) is refused with the control's error.
            students.SelectCommand = SelectStudents.Replace("dbo.StudentContacts", "dbo.StudentContact");
            try
            {
                students.Select(DataSourceSelectArguments.Empty);
                Console.WriteLine("the wrong query was not refused");
                return 2;
            }
            catch (Exception e)
            {
                // (Mono's SqlException repeats its one error's text on a second line)
                Console.WriteLine("wrong query refused: {0}: {1}", e.GetType().Name, e.Message.Split('\n')[0]);
            }
            return 0;
        }

        private static void Print(DataRowView row)
        {
            Console.WriteLine("  {0}  {1} {2}, year {3}, reports {4}", row["ID"], row["Preferred"], row["Surname"], row["YearLevel"],
                (bool)row["ReportsFlag"] ? "yes" : "no");
        }
    }
}
