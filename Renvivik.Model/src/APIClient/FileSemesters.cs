/*
 * Describes one semester record: its year, file and actual semester numbers, date range, status
 * flags, portal publish date, description and season fields. It is identified by FileSemestersSeq.
 */
using System;
using Renvivik.Attributes;

namespace Renvivik.Model.APIClient
{
    public class FileSemesters
    {
        public int FileYear { get; set; }
        public int FileSemester { get; set; }
        public int ActualSemester { get; set; }

        public bool ActivatedFlag { get; set; }

        public bool SystemCurrentFlag { get; set; }

        /// <summary>
        /// Both of these dates and CommPortalResultsPublishAfterDate are non-nullable, so unset
        /// values read as DateTime.MinValue.
        /// </summary>
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }

        public bool ReportsPrintedFlag { get; set; }

        public bool AuthorStoppedFlag { get; set; }

        public string SynergyMeaning { get; set; }

        public bool AnnualAssessmentsFlag { get; set; }

        public DateTime CommPortalResultsPublishAfterDate { get; set; }

        public bool CommPortalCurrentFlag { get; set; }

        public string Description { get; set; }

        public string SeasonType { get; set; }

        public bool SeasonActiveFlag { get; set; }

        public int FileSemestersSeq { get; set; }
    }
}
