/*
 * Holds one absence event record as plain get/set properties, with no logic of its own. Codes and
 * comments are strings, identifiers are ints and yes/no markers are bools. The date and sequence
 * fields that may be absent are nullable.
 */
using System;

using Renvivik.Common;
using Renvivik.Attributes;

namespace Renvivik.Model
{
    public class AbsenceEventModel
    {
        public int AbsenceEventsSeq { get; set; }

        public string AbsenceEventTypeCode { get; set; }

        public DateTime EventDateTime { get; set; }

        public int ID { get; set; }

        public int ReportedByID { get; set; }

        public string ReportedByName { get; set; }

        public string AbsenceTypeCode { get; set; }

        public string AbsenceReasonCode { get; set; }

        public string EventComment { get; set; }

        public bool NoteReceivedFlag { get; set; }

        /// <summary>
        /// LastDayAbsentDate, DueDateTime, SupersededByAbsenceEventsSeq and LinkedID are nullable,
        /// so an unset value reads as null. The non-nullable ints and EventDateTime read as 0 and
        /// DateTime.MinValue instead.
        /// </summary>
        public DateTime? LastDayAbsentDate { get; set; }

        public DateTime? DueDateTime { get; set; }

        public bool IncludeWeekendDay1Flag { get; set; }

        public bool IncludeWeekendDay2Flag { get; set; }

        public int LeavingWithID { get; set; }

        public bool ApprovedFlag { get; set; }

        public bool ContactMadeFlag { get; set; }

        public bool ContactReceivedFlag { get; set; }

        public bool NoteMadeFlag { get; set; }

        public int? SupersededByAbsenceEventsSeq { get; set; }

        public string AbsencePeriodCode { get; set; }

        public string Message { get; set; }

        public int? LinkedID { get; set; }
    }
}
