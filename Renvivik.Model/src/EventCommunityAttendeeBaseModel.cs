/*
 * Plain attendee record for an event, with no behaviour, and the base of
 * EventCommunityAttendeeCurrentModel.
 */
using System;
using Renvivik.Common;

namespace Renvivik.Model
{
    public class EventCommunityAttendeeBaseModel
    {
        /// <summary>
        /// ID, IDJoint and EventsSeq are non-nullable and default to 0 when unset. Most event
        /// details below are nullable, so a missing value stays null.
        /// </summary>
        public int ID { get; set; }
        public int IDJoint { get; set; }
        public int EventsSeq { get; set; }
        public string EventMailName { get; set; }
        public DateTime? EventFromDate { get; set; }
        public DateTime? EventToDate { get; set; }
        public string EventComment { get; set; }
        public decimal? EventHours { get; set; }
        public string EventStatusCode { get; set; }
        public int? EventTickets { get; set; }
        public int? EventTableNumber { get; set; }
        public bool? EventTableCaptainFlag { get; set; }
        public string EventTableName { get; set; }
        public decimal? EventTotalCost { get; set; }
        public decimal? EventDepositReceived { get; set; }
        public decimal? EventTotalReceived { get; set; }
        public bool? PrimaryOnlyFlag { get; set; }
        public bool? BulkMovableFlag { get; set; }
        /// <summary>
        /// This flag and EventsSeq are among the few non-nullable members, so they read false and 0
        /// unless set.
        /// </summary>
        public bool IsCurrentAttendeeFlag { get; set; }

        public string AttendeeTypeCode { get; set; }
    }
}
