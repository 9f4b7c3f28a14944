/*
 * Models a community member's event booking. absCommunityEvent holds the shared booking fields:
 * the event reference, dates, hours, table details and money totals. CommunityEventCurrent and
 * CommunityEvent each extend it with their own attribute list and guest sequence. Booking-level
 * attributes derive from absCommunityEventAttribute. Guest-level attributes use
 * CommunityEventGuestAttribute, which carries the priced EventAttributeDet and an
 * EventAttributeMasterDet. Each guest nests a GuestPeronalInfo with its attribute sequence, and
 * CommunityEventsCurrentGuest adds an online receipt reference.
 */
using System;
using System.Collections.Generic;
using Renvivik.Attributes;

namespace Renvivik.Model.APIClient
{
    /// <summary>
    /// This class is not declared abstract despite its prefix, so it can be created directly as
    /// well as through its two subclasses.
    /// </summary>
    public class absCommunityEvent
    {
        public Event Event { get; set; }
        
        public int IDJoint { get; set; }
        
        public string EventMailName { get; set; }

        /// <summary>
        /// The event dates are non-nullable DateTime values, so any that are not set read as
        /// DateTime.MinValue.
        /// </summary>
        public DateTime EventCreatedDate { get; set; }
       
        public string EventCreatedBy { get; set; }

        public DateTime EventStartDate { get; set; }

        public DateTime EventEndDate { get; set; }
        
        public string EventComment { get; set; }

        /// <summary>
        /// Hours use float, while the money fields below use decimal.
        /// </summary>
        public float EventHours { get; set; }
        
        public string EventTableNumber { get; set; }

        public string EventStatus { get; set; }

        public bool PrimaryOnlyFlag { get; set; }
        
        public bool EventBulkMovableFlag { get; set; }

        public int EventTickets { get; set; }

        public bool EventTableCaptainFlag { get; set; }
        
        public string EventTableName { get; set; }

        /// <summary>
        /// This property has a setter, so the deserializer can assign it.
        /// </summary>
        public decimal EventTotalCost { get; set; }

        public decimal EventDepositReceived { get; set; }

        public decimal EventTotalReceived { get; set; }
    }

    public class CommunityEventCurrent : absCommunityEvent
    {
        public string AttendeeTypeCode { get; set; }
        public List<CommunityEventCurrentAttribute> CommunityEventCurrentAttributes { get; set; }
        public IEnumerable<CommunityEventsCurrentGuest>  CommunityEventsCurrentGuests { get; set; }
   
    }

    
    public class CommunityEvent : absCommunityEvent
    {
        public List<CommunityEventsAttribute> CommunityEventsAttributes { get; set; }
        public IEnumerable<CommunityEventsGuest> CommunityEventsGuests { get; set; }
    }

    public abstract class absCommunityEventAttribute
    {
        public string ID { get; set; }
        public EventAttribute EventAttribute { get; set; }
        public string Comment { get; set; }
        public bool Flag { get; set; }
        public int Quantity { get; set; }
        public bool OverrideExtendedCostFlag { get; set; }
        public bool OverrideExtendedCost { get; set; }
    }

    public class CommunityEventCurrentAttribute : absCommunityEventAttribute
    {
    }

    public class CommunityEventsAttribute : absCommunityEventAttribute
    {
 
    }

    public class CommunityEventGuestAttribute 
    {
        
        public EventAttributeDet EventAttribute { get; set; }
        public EventAttributeMasterDet EventAttributeMaster { get; set; }
        /// <summary>
        /// Quantity is nullable here, unlike the int Quantity on booking-level attributes, so a
        /// guest attribute can leave it unset.
        /// </summary>
        public int? Quantity { get; set; }
        public bool EventTotalReceived { get; set; }
        public string Comment { get; set; }
    }

    public class CommunityEventsCurrentGuest : CommunityEventsGuest
    {
        public string ReceiptsOnlineReference { get; set; }
    }
    public class CommunityEventsGuest
    {
        public GuestPeronalInfo GuestInfo { get; set; }
        public IEnumerable<CommunityEventGuestAttribute> Attributes { get; set; }
    }
}
