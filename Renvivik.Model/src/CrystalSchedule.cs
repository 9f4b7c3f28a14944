/*
 * Adds two file names to ConfigReportSchedule, formed on each read by placing Resource1 into a
 * .rpt or .pdf pattern.
 */
using System.ComponentModel.DataAnnotations;
using Renvivik.Attributes;
using Renvivik.Extensions;
using Renvivik.Interface;

namespace Renvivik.Model
{
	public class CrystalSchedule : ConfigReportSchedule
	{
		public string ReportFilename => "{0}.rpt".IFormat(Resource1);

		public string PdfFilename => "{0}.pdf".IFormat(Resource1);
	}
}
