/*
 * Describes one file year and semester with auto-properties implementing ISpsFileSemester and
 * IFileSemesters. The dates are nullable, and the three display strings are stored values, not
 * computed from the other properties.
 */
using System;
using Renvivik.Interface;
using Renvivik.Attributes;

namespace Renvivik.Model
{
    public class SpsFileSemester :  ISpsFileSemester, IFileSemesters
    {
        public short FileYear { get; set; }
        public short FileSemester { get; set; }
        /// <summary>
        /// ActualSemester is held apart from FileSemester, so the two can differ.
        /// </summary>
        public short ActualSemester { get; set; }
        public bool ActivatedFlag { get; set; }
        public bool SystemCurrentFlag { get; set; }
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }
        public bool ReportsPrintedFlag { get; set; }
        public bool AuthorStoppedFlag { get; set; }
        public int FileSemestersSeq { get; set; }
        public string SynergyMeaning { get; set; }
        public bool AnnualAssessmentsFlag { get; set; }
        /// <summary>
        /// Null when no publish-after date is set.
        /// </summary>
        public DateTime? CommPortalResultsPublishAfterDate { get; set; }
        public bool CommPortalCurrentFlag { get; set; }
        public string FileSemesterString { get; set; }
        public string FileSemesterDateString { get; set; }
        public string FileSemesterDisplayString { get; set; }
    }
}
