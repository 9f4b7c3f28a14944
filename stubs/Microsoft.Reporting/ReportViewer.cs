// Stand-in for Microsoft.Reporting.WebForms (the SSRS ReportViewer control, outside code that can't
// be had): a plain web control that renders no report, and the credentials interface it asks
// for. Called members only.
using System.Net;
using System.Security.Principal;
using System.Web.UI.WebControls;

namespace Microsoft.Reporting.WebForms
{
    /// <summary>
    /// Credentials the viewer uses to reach the report server.
    /// </summary>
    public interface IReportServerCredentials
    {
        WindowsIdentity ImpersonationUser { get; }

        ICredentials NetworkCredentials { get; }

        bool GetFormsCredentials(out Cookie authCookie, out string userName, out string password, out string authority);
    }

    public class ReportViewer : WebControl
    {
    }
}
