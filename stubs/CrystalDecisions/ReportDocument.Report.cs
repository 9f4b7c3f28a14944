// Stand-in for CrystalDecisions.CrystalReports.Engine (SAP Crystal Reports, outside code that can't be had):
// the rest of a report document that Renvivik.Manager.ReportManager fills and exports. Its report file is not
// read, so it has no tables, sections or parameters, its database log-ons always connect, and it exports an
// empty document. Called members only.
using System.Collections.Generic;
using System.IO;
using CrystalDecisions.Shared;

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
        }

        public Stream ExportToStream(ExportFormatType formatType)
        {
            return new MemoryStream();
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
