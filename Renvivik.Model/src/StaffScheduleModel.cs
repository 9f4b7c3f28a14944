/*
 * Holds one staff schedule entry and a bindable list of such entries. The DataRow constructor
 * calls the base constructor first. It then reads ClassStudentCount, ClassStudentName and
 * ClassCampus and appends them to Comment, so what gets added depends on the values present once
 * the base constructor has run. StaffScheduleList, a BindingList, adds appending a whole list and
 * finding an entry's position by Id.
 */
using System;
using System.Data;

namespace Renvivik.Model {
    [Serializable()]
    public class StaffScheduleRecord : RenvivikBaseRecord {
        #region Get Set
        private int m_StaffScheduleSeq;
        private System.DateTime m_ScheduleDateTimeFrom;
        private System.DateTime m_ScheduleDateTimeTo;
        private int m_ScheduleMinutes;
        private string m_Comment;
        private string m_Room;
        private string m_TeamCode;
        private string m_ClassCampus;
        private string m_ClassCode;
        private string m_FileType;
        private int m_FileYear;
        private int m_FileSemester;
        private string m_ClassStudentName;
        private int m_ClassStudentCount;
        #endregion
        public StaffScheduleRecord() {

        }

        public StaffScheduleRecord(DataRow aDataRow) : base(aDataRow) {
            // The count is appended only when it is above one, so a single student or a zero count
            // leaves Comment unchanged. For example, Comment "Maths" with count 3, campus "A" and
            // code "B1" becomes "Maths (3) A/B1".
            if (ClassStudentCount > 1) {
                Comment += " (" + ClassStudentCount + ")";
            }
            if (!string.IsNullOrEmpty(ClassStudentName)) {
                Comment += " " + ClassStudentName;
            }
            // ClassCode is appended only when ClassCampus is non-empty, so a code without a campus
            // never shows.
            if (!string.IsNullOrEmpty(ClassCampus)) {
                Comment += " " + ClassCampus + "/" + ClassCode;
            }
        }

        /// <summary>
        /// Id, StaffScheduleSeq and StaffScheduleDefinitionsSeq all read and write
        /// m_StaffScheduleSeq, so setting any one of them changes all three.
        /// </summary>
        public int Id { get => m_StaffScheduleSeq; set => m_StaffScheduleSeq = value; }
        public int StaffScheduleSeq { get => m_StaffScheduleSeq; set => m_StaffScheduleSeq = value; }
        public int StaffScheduleDefinitionsSeq { get => m_StaffScheduleSeq; set => m_StaffScheduleSeq = value; }
        public System.DateTime ScheduleDateTimeFrom { get => m_ScheduleDateTimeFrom; set => m_ScheduleDateTimeFrom = value; }
        public System.DateTime ScheduleDateTimeTo { get => m_ScheduleDateTimeTo; set => m_ScheduleDateTimeTo = value; }
        public int ScheduleMinutes { get => m_ScheduleMinutes; set => m_ScheduleMinutes = value; }
        public string Comment { get => m_Comment; set => m_Comment = value; }
        public string Room { get => m_Room; set => m_Room = value; }
        public string TeamCode { get => m_TeamCode; set => m_TeamCode = value; }
        public string ClassCampus { get => m_ClassCampus; set => m_ClassCampus = value; }
        public string ClassCode { get => m_ClassCode; set => m_ClassCode = value; }
        public string FileType { get => m_FileType; set => m_FileType = value; }
        public int FileYear { get => m_FileYear; set => m_FileYear = value; }
        public int FileSemester { get => m_FileSemester; set => m_FileSemester = value; }
        public int ClassStudentCount { get => m_ClassStudentCount; set => m_ClassStudentCount = value; }
        public string ClassStudentName { get => m_ClassStudentName; set => m_ClassStudentName = value; }

    }

    [Serializable()]
    public class StaffScheduleList : System.ComponentModel.BindingList<StaffScheduleRecord> {
        /// <summary>
        /// Adds the items one at a time through Add, so a BindingList with change notification on
        /// raises one ListChanged per item.
        /// </summary>
        public void AddRange(StaffScheduleList aStaffScheduleList) {
            foreach (StaffScheduleRecord StaffScheduleRecord in aStaffScheduleList) {
                Add(StaffScheduleRecord);
            }
        }

        /// <summary>
        /// Scans from the front and returns the index of the first entry whose Id matches, or -1
        /// when none does.
        /// </summary>
        public int GetEventIndex(int aStaffScheduleId) {
            for (int i = 0; i < Count; ++i) {
                if (this[i].Id == aStaffScheduleId) {
                    return i;
                }
            }
            return -1;
        }
    }

}
