using System;
using Renvivik.Interface;
using Renvivik.Extensions;

namespace Renvivik.Model
{
    /// <summary>
    /// Maintenance model for SpSportsCoCurricularMaint stored procedure. This extends
    /// the MaintModel to provide fields that are common to all sports tables
    /// </summary>
    public class SportsCoCurricularMaintModel : MaintModel
    {
        /// <summary>
        /// Strings default to empty, not null, so the getters never return null until a caller
        /// assigns null.
        /// </summary>
        private string _subjectClassCategoryCode = string.Empty;
        private string _subjectClassCategoryDescription = string.Empty;
        private string _nextLevelSubjectClassCategoryCode = string.Empty;
        private string _nextLevelSubjectClassCategoryDescription = string.Empty;
        /// <summary>
        /// DateTime.MinValue means no term end date has been loaded.
        /// </summary>
        private DateTime _fileTermEndDate = DateTime.MinValue;
        /// <summary>
        /// Level starts at 1 as the top level of reporting.
        /// </summary>
        private int _level = 1;
        /// <summary>
        /// Zero means no staff schedule is selected.
        /// </summary>
        private int _selectedStaffScheduleSeq = 0;
        private bool _studentsAllFilters = false;
        private bool _scheduleAllFilters = false;

        /// <summary>
        /// Subject class category code for sport
        /// </summary>
        public string SubjectClassCategoryCode { get { return _subjectClassCategoryCode; } set { _subjectClassCategoryCode = value; } }

        /// <summary>
        /// Subject class category description for sport
        /// </summary>
        public string SubjectClassCategoryDescription { get { return _subjectClassCategoryDescription; } set { _subjectClassCategoryDescription = value; } }

        /// <summary>
        /// Next level subject class category code (Used by sport and Associated Sports
        /// </summary>
        public string NextLevelSubjectClassCategoryCode { get { return _nextLevelSubjectClassCategoryCode; } set { _nextLevelSubjectClassCategoryCode = value; } }

        /// <summary>
        /// Next level subject class category description (Used by Sport and Associated Sports
        /// </summary>
        public string NextLevelSubjectClassCategoryDescription { get { return _nextLevelSubjectClassCategoryDescription; } set { _nextLevelSubjectClassCategoryDescription = value; } }

        /// <summary>
        /// Level of reporting this class/team sits within - Needed by Synergy
        /// </summary>
        public int Level { get { return _level; } set { _level = value; } }

        /// <summary>
        /// Term End Date of file semester
        /// </summary>
        public DateTime FileTermEndDate { get { return _fileTermEndDate; } set { _fileTermEndDate = value; } }

        /// <summary>
        /// Selected staff schedule to drive bold recipients
        /// </summary>
        public int SelectedStaffScheduleSeq { get { return _selectedStaffScheduleSeq; } set { _selectedStaffScheduleSeq = value; } }

        /// <summary>
        /// Show all filters for students
        /// </summary>
        public bool StudentsAllFilters { get { return _studentsAllFilters; } set { _studentsAllFilters = value; } }

        /// <summary>
        /// Show all filters for staff schedule
        /// </summary>
        public bool ScheduleAllFilters { get { return _scheduleAllFilters; } set { _scheduleAllFilters = value; } }

        /// <summary>
        /// Set method for common fields
        /// </summary>
        /// <param name="seqOrID">Seq or ID value of selected item</param>
        /// <param name="code">Code of selected item</param>
        /// <param name="description">Description of selected item</param>
        /// <param name="subjectClassCategoryCode">Subject category code of sport</param>
        /// <param name="studentsAllFilters">Show all filters for students</param>
        /// <param name="scheduleAllFilters">Show all filters for staff schedule</param>
        public void Set(int seqOrID, string code, string description, string subjectClassCategoryCode, bool studentsAllFilters, bool scheduleAllFilters)
        {
            // Fills the common MaintModel fields first, then the sport-specific ones. NextLevel
            // fields, Level and dates are left unchanged.
            this.Set(seqOrID, code, description);
            this.SubjectClassCategoryCode = subjectClassCategoryCode;
            this.StudentsAllFilters = studentsAllFilters;
            this.ScheduleAllFilters = scheduleAllFilters;
        }
    }
}
