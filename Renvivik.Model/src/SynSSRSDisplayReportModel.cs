using Microsoft.Reporting.WebForms;
using System.Web.UI.WebControls;




namespace Renvivik.Model
{
    /// <summary>
    /// Display variant of the report model, tied to a ReportViewer; ReportServerUrlService is fixed
    /// at construction.
    /// </summary>
    public class SynSSRSDisplayReportModel : SynSSRSReportModel, IRenvivikAPISSRS
    {
        public readonly string ReportServerUrlService;
        public ReportViewer ReportViewer { get; set; }

        /// <summary>
        /// DEBUG USE ONLY.
        /// We may later want ExecutionLog/3 to dump out the query params used so we have something to show the user to
        /// see what would get printed as query params.
        /// </summary>
        public Label DebugLabel { get; set; }

        /// <summary>
        /// Explicit interface members are reachable only through an IRenvivikAPISSRS reference.
        /// </summary>
        bool IRenvivikAPISSRS.IsUnitTestFlag { get; set; }

        string IRenvivikAPISSRS.SynApproleCookie { get; set; }

        public SynSSRSDisplayReportModel(string reportsRootFolder, string reportName, string reportServerUrlService,
            string impersonationDomain, string impersonationUserName, string impersonationPassword) : base(
            reportsRootFolder, reportName, impersonationDomain, impersonationUserName, impersonationPassword)
        {
            ReportServerUrlService = reportServerUrlService;
        }
    }
}
