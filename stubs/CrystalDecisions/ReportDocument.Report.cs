// Stand-in for CrystalDecisions.CrystalReports.Engine (SAP Crystal Reports, outside code that can't be had):
// the rest of a report document that the portal's report display and Renvivik.Manager.ReportManager fill and
// export. It has the tables its placeholder design names and no sections or parameters of its own; it exports a
// plain PDF of what it is handed, as text: the report's name, its record selection formula, its parameters' values
// and the rows its tables give through the log-on the code applied, narrowed by the formula's "{Table.Field} = value"
// terms. Called members only.
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using CrystalDecisions.Shared;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;

namespace CrystalDecisions.CrystalReports.Engine
{
    public partial class ReportDocument
    {
        private readonly Database database = new Database();
        private readonly ReportDefinition reportDefinition = new ReportDefinition();
        private readonly ParameterFields parameterFields = new ParameterFields();

        public string RecordSelectionFormula { get; set; } = "";

        public Database Database { get { return database; } }

        public ReportDefinition ReportDefinition { get { return reportDefinition; } }

        public ParameterFields ParameterFields { get { return parameterFields; } }

        public void SetDatabaseLogon(string user, string password)
        {
            foreach (Table table in database.Tables)
            {
                table.LogOnInfo.ConnectionInfo.UserID = user;
                table.LogOnInfo.ConnectionInfo.Password = password;
            }
        }

        public Stream ExportToStream(ExportFormatType formatType)
        {
            var lines = new List<string> { Path.GetFileName(FileName) };
            if (RecordSelectionFormula != "") lines.Add("Record selection: " + RecordSelectionFormula);
            foreach (ParameterField field in parameterFields)
            {
                lines.Add(field.Name + ": " + string.Join(", ", field.CurrentValues.OfType<ParameterDiscreteValue>().Select(v => Convert.ToString(v.Value))));
            }
            foreach (Table table in database.Tables)
            {
                lines.AddRange(table.ReadRows(RecordSelectionFormula));
            }
            return WritePdf(lines);
        }

        /// <summary>The lines, one under the other, on as many A4 pages as they take.</summary>
        private static Stream WritePdf(IList<string> lines)
        {
            if (GlobalFontSettings.FontResolver == null) GlobalFontSettings.FontResolver = new PdfSharp.Snippets.Font.FailsafeFontResolver();
            var document = new PdfDocument();
            document.Options.CompressContentStreams = false;
            var font = new XFont("Arial", 10, XFontStyleEx.Regular, new XPdfFontOptions(PdfFontEncoding.WinAnsi));
            PdfPage page = null;
            XGraphics graphics = null;
            double y = 0;
            foreach (string line in lines)
            {
                if (graphics == null || y > page.Height.Point - 40)
                {
                    graphics?.Dispose();
                    page = document.AddPage();
                    graphics = XGraphics.FromPdfPage(page);
                    y = 50;
                }
                graphics.DrawString(line, font, XBrushes.Black, 40, y);
                y += 14;
            }
            graphics.Dispose();
            var stream = new MemoryStream();
            document.Save(stream, false);
            stream.Position = 0;
            return stream;
        }
    }

    public class Database
    {
        private readonly Tables tables = new Tables();

        public Tables Tables { get { return tables; } }
    }

    public class Tables : List<Table>
    {
    }

    public class Table
    {
        public TableLogOnInfo LogOnInfo { get; private set; } = new TableLogOnInfo();

        /// <summary>The table's name in the report's formulas.</summary>
        public string Name { get; set; } = "";

        /// <summary>The table's qualified name in its database (e.g. "dbo.Table").</summary>
        public string Location { get; set; } = "";

        public void ApplyLogOnInfo(TableLogOnInfo logonInfo)
        {
            LogOnInfo = logonInfo;
        }

        public bool TestConnectivity()
        {
            return true;
        }

        /// <summary>
        /// The table's name, then each of its rows the formula's "{Name.Field} = value" terms select, one "Field: value"
        /// a line, read through the table's log-on (its server, database, user and password).
        /// </summary>
        internal IEnumerable<string> ReadRows(string formula)
        {
            ConnectionInfo info = LogOnInfo.ConnectionInfo;
            Func<string, string> logon = name => info.LogonProperties.FirstOrDefault(p => string.Equals(Convert.ToString(p.Name), name, StringComparison.OrdinalIgnoreCase))?.Value as string;
            var connection = new SqlConnectionStringBuilder
            {
                DataSource = logon("Data Source") ?? info.ServerName,
                InitialCatalog = logon("Initial Catalog") ?? info.DatabaseName,
                UserID = info.UserID,
                Password = info.Password
            };
            var lines = new List<string> { Name };
            using (var sql = new SqlConnection(connection.ConnectionString))
            using (var command = sql.CreateCommand())
            {
                var where = new List<string>();
                foreach (Match term in Regex.Matches(formula ?? "", @"\{" + Regex.Escape(Name) + @"\.(\w+)\}\s*=\s*('(?:[^']|'')*'|-?[0-9]+(?:\.[0-9]+)?)"))
                {
                    string value = term.Groups[2].Value;
                    command.Parameters.AddWithValue("@p" + where.Count, value.StartsWith("'") ? (object)value.Substring(1, value.Length - 2).Replace("''", "'") : decimal.Parse(value, System.Globalization.CultureInfo.InvariantCulture));
                    where.Add(term.Groups[1].Value + " = @p" + where.Count);
                }
                command.CommandText = "SELECT * FROM " + Location + (where.Count > 0 ? " WHERE " + string.Join(" AND ", where) : "");
                sql.Open();
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            lines.Add("    " + reader.GetName(i) + ": " + Convert.ToString(reader.GetValue(i), System.Globalization.CultureInfo.InvariantCulture));
                        }
                        lines.Add("");
                    }
                }
            }
            return lines;
        }
    }

    public class ReportDefinition
    {
        private readonly Sections sections = new Sections();

        public Sections Sections { get { return sections; } }
    }

    public class Sections : List<Section>
    {
    }

    public class Section
    {
        private readonly ReportObjects reportObjects = new ReportObjects();

        public ReportObjects ReportObjects { get { return reportObjects; } }
    }

    public class ReportObjects : List<ReportObject>
    {
    }

    public class ReportObject
    {
        public virtual ReportObjectKind Kind { get { return ReportObjectKind.FieldObject; } }
    }

    public class SubreportObject : ReportObject
    {
        public override ReportObjectKind Kind { get { return ReportObjectKind.SubreportObject; } }

        public string SubreportName { get; set; }

        public ReportDocument OpenSubreport(string subreportName)
        {
            return new ReportDocument();
        }
    }
}
