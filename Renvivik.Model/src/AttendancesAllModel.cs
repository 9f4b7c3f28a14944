/*
 * Holds one attendance row as settable properties, with no logic tying its fields together.
 */
using System;
using Renvivik.Interface;

namespace Renvivik.Model
{
    public class AttendancesAllModel
    {
        public int wkAttendancesSeq { get; set; }

        /// <summary>
        /// Nullable, so it can be true, false or null.
        /// </summary>
        public bool? AttendedFlag { get; set; }

        public string PossibleAbsenceCode { get; set; }

        public string PossibleReasonCode { get; set; }

        public string PossibleDescription { get; set; }

        /// <summary>
        /// Each of the late and early flags sits beside a nullable time, and nothing in this class
        /// keeps a flag and its time consistent.
        /// </summary>
        public bool LateArrivalFlag { get; set; }

        public DateTime? LateArrivalTime { get; set; }

        public bool EarlyDepartureFlag { get; set; }

        public DateTime? EarlyDepartureTime { get; set; }

        public bool UserFlag1 { get; set; }

        public bool UserFlag2 { get; set; }

        public bool UserFlag3 { get; set; }

        public bool UserFlag4 { get; set; }

        public bool UserFlag5 { get; set; }
    }
}
