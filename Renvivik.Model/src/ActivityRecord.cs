/*
 * Holds one activity entry tied to a student, with optional follow-up and mailing details as
 * nullable values.
 */
using System;

namespace Renvivik.Model
{
    public class ActivityRecord
    {
        public int ActivitySeq { get; set; }

        public int StudentID { get; set; }

        public string CreatedBy { get; set; }

        public string Activity { get; set; }

        public DateTime? Date { get; set; }

        public string Status { get; set; }

        public int ActivityByID { get; set; }

        public bool? FollowUpFlag { get; set; }

        public DateTime? FollowUpDate { get; set; }

        public int? FollowUpID { get; set; }

        public string Comment { get; set; }

        public bool? MailRequest { get; set; }

        public DateTime? MailedDate { get; set; }

        public string MailedBy { get; set; }

        /// <summary>
        /// This is the only constructor declared, so the parameterless default is gone and every
        /// instance starts with a StudentID. All other members keep their type defaults until set.
        /// </summary>
        public ActivityRecord(int aStudentID)
        {
            StudentID = aStudentID;
        }
    }
}
