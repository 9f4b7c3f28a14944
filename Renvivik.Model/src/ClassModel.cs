/*
 * Holds one timetabled class period: its timetable file by type, year and semester, the campus and
 * class code, the date and period, and a cancellation flag.
 */
using System;

namespace Renvivik.Model
{
    public class ClassModel
    {
		public string TimetableGroup { get; set; }

        public string FileType { get; set; }

        public int FileYear { get; set; }

        public int FileSemester { get; set; }

        public string ClassCampus { get; set; }

        public string ClassCode { get; set; }

        public DateTime TimetableDate { get; set; }

        public int Period { get; set; }

        public bool CancelFlag { get; set; }

		// Attendance Integration
		public int AttendanceMasterSeq { get; set; }

	}
}
