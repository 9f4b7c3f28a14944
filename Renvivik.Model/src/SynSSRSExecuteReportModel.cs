using System.Web;

namespace Renvivik.Model
{
    public class SynSSRSExecuteReportModel : SynSSRSReportModel
    {
        /// <summary>
        /// Execution URL fixed at construction.
        /// </summary>
        public readonly string UrlExecution;

        /// <summary>
        /// Controls render output format of report execution.
        /// </summary>
        public enum TRenderFormat
        {
            PDF,
            WORD,
            EXCEL,
            CSV,
            XML,
            MHTML,
            HTML40
        }

        /// <summary>
        /// Convers enum-based representation to validated string content for SSRS to accept
        /// </summary>
        /// <param name="renderFormat"></param>
        /// <returns>String representation of render format for SSRS execution</returns>
        public static string RenderFormatToString(TRenderFormat renderFormat)
        {
            // SSRS expects "HTML4.0", which is not a valid enum name; every other format uses its
            // enum name as is.
            return renderFormat == TRenderFormat.HTML40 ? "HTML4.0" : renderFormat.ToString();
        }

        /// <summary>
        /// The render format used when generating XAML-over-asmx (direct IO)
        /// via the domain service.
        /// PDF is the default.
        /// </summary>
        public TRenderFormat RenderFormat { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public SynSSRSExecuteReportModel(string reportsRootFolder, string reportName, string urlExecution,
            string impersonationDomain, string impersonationUserName, string impersonationPassword) : base(
            reportsRootFolder, reportName, impersonationDomain, impersonationUserName, impersonationPassword)
        {
            // PDF is the default render format until a caller changes it.
            RenderFormat = TRenderFormat.PDF;

            UrlExecution = urlExecution;
        }

        /// <summary>
        /// Yield filename with extension of rendered report file.
        /// </summary>
        /// <returns>Report name with render-format-based extension</returns>
        public string GetRenderFileName()
        {
            // CSV renders to ".txt"; MHTML renders to ".mht" and HTML40 to ".html", so their
            // content types follow those extensions.
            var fileExtension =
                RenderFormat == TRenderFormat.PDF ? ".pdf" :
                RenderFormat == TRenderFormat.WORD ? ".doc" :
                RenderFormat == TRenderFormat.EXCEL ? ".xls" :
                RenderFormat == TRenderFormat.CSV ? ".txt" :
                RenderFormat == TRenderFormat.XML ? ".xml" :
                RenderFormat == TRenderFormat.MHTML ? ".mht" :
                RenderFormat == TRenderFormat.HTML40 ? ".html" : ".pdf";

            return ReportName + fileExtension;
        }

        /// <summary>
        /// Yield recommended HTML content type based on either known extension of rendered report file.
        /// </summary>
        /// <returns>Formal HTTP content type used to serialise report</returns>
        public string GetRenderContentType()
        {
            // Content type comes from the file extension, so it follows the extension mapping
            // above.
            return MimeMapping.GetMimeMapping(GetRenderFileName());
        }
    }
}
