// Stand-in for CrystalDecisions.CrystalReports.Engine (SAP Crystal Reports, outside code that can't be had):
// a report document's subreports. The report file is not read, so a document has none. Called members only.
using System.Collections.Generic;

namespace CrystalDecisions.CrystalReports.Engine
{
    public partial class ReportDocument
    {
        private readonly Subreports subreports = new Subreports();

        public Subreports Subreports { get { return subreports; } }
    }

    public class Subreports : List<ReportDocument>
    {
    }
}
