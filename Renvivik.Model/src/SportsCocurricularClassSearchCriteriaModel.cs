/*
 * Holds search filters for sports and co-curricular classes: file type, year and semester as
 * strings, campus, class, staff, area and year level, plus two dates and a class sequence.
 */
using Renvivik.Interface;
using System;
using System.ComponentModel.DataAnnotations;

namespace Renvivik.Model
{
    public class SportsCocurricularClassSearchCriteriaModel : BaseCriteriaModel
    {
        public string FileType { set; get; }
        public string FileYear { set; get; }
        public string FileSemester { set; get; }
        public string Campus { set; get; }
        public string ClassCode { set; get; }
        public string ClassDescription { set; get; }
        /// <summary>
        /// DateTime is non-nullable here, so an unset date holds DateTime.MinValue rather than
        /// null.
        /// </summary>
        public DateTime SeasonOpenAtDate { set; get; }
        public string ActiveSeason { set; get; }
        public string StaffCode { set; get; }
        public string CoCurricularArea { set; get; }
        public string ShowOnlyClassLevel { set; get; }
        public DateTime ScheduledEventInDate { set; get; }
        public string YearLevel { set; get; }
        public int SubjectClassesSeq { set; get; }
    }
}
