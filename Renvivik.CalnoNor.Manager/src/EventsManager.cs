/*
 * Passes event, attendee-attribute and ticket-reservation calls to the data access layer, and
 * builds one JSON string that describes an event for a single community member. GetEvents looks up
 * a finance database code only when the payments live-update setting is on, then forwards it with
 * the caller's filters. CreateEventsJSON loads payment options and three attribute kinds (Ticket,
 * Checkbox, Text) for one event and member, turns each row set into a dictionary keyed by
 * EventAttributesSeq, and serialises them all inside one EventModel. The reservation methods read
 * one reservation row to decide whether it has expired, or write it back as cleared or paid. Two
 * overloads convert status enum values to upper-case codes and back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Renvivik.Common.SynComPort;
using static Renvivik.Common.RenvivikCommon;
using Renvivik.Database;
using Renvivik.Extensions;
using Renvivik.Model;

namespace Renvivik.CalnoNor.Manager
{
    /// <summary>
    /// Static facade over SynComPortDataAccessManager for events, attendee attributes and ticket
    /// reservations; most members pass their arguments straight through, so the rules about them
    /// sit in the data layer.
    /// </summary>
    public static class EventsManager
    {
        /// <summary>
        /// Each listed status maps to an upper-case code, and every other value, Default included,
        /// yields "DEFAULT". The string overload below maps all of these codes back, so a round
        /// trip returns the same member for each listed case.
        /// </summary>
        public static string GetEventStatusSynergyMeaning(PortalGlobal.EventStatusSynergyMeaning status)
        {
            switch (status)
            {
                case PortalGlobal.EventStatusSynergyMeaning.Apology:
                    return "APOLOGY";
                case PortalGlobal.EventStatusSynergyMeaning.Attend:
                    return "ATTEND";
                case PortalGlobal.EventStatusSynergyMeaning.Pending:
                    return "PENDING";
                case PortalGlobal.EventStatusSynergyMeaning.Completed:
                    return "COMPLETED";
                case PortalGlobal.EventStatusSynergyMeaning.LockedAttend:
                    return "LOCKEDATTEND";
                case PortalGlobal.EventStatusSynergyMeaning.OnlinePaymentNotReceived:
                    return "ONLINEPAYMENTNOTRECEIVED";
                case PortalGlobal.EventStatusSynergyMeaning.ReadyForNextProcess:
                    return "READYFORNEXTPROCESS";
                default:
                    return "DEFAULT";
            }
        }

        public static PortalGlobal.EventStatusSynergyMeaning GetEventStatusSynergyMeaning(string status)
        {
            // Matching ignores case because the input is upper-cased first, so "attend" gives
            // Attend. A null status throws here, before any case is tried.
            switch (status.ToUpper())
            {
                case "APOLOGY":
                    return PortalGlobal.EventStatusSynergyMeaning.Apology;
                case "ATTEND":
                    return PortalGlobal.EventStatusSynergyMeaning.Attend;
                case "PENDING":
                    return PortalGlobal.EventStatusSynergyMeaning.Pending;
                case "COMPLETED":
                    return PortalGlobal.EventStatusSynergyMeaning.Completed;
                case "LOCKEDATTEND":
                    return PortalGlobal.EventStatusSynergyMeaning.LockedAttend;
                case "ONLINEPAYMENTNOTRECEIVED":
                    return PortalGlobal.EventStatusSynergyMeaning.OnlinePaymentNotReceived;
                case "READYFORNEXTPROCESS":
                    return PortalGlobal.EventStatusSynergyMeaning.ReadyForNextProcess;
            }
            // Any unmatched text, such as an empty string or "DEFAULT", ends here.
            return PortalGlobal.EventStatusSynergyMeaning.Default;
        }

        public static DataTable GetEvents(int id, DateTime? fromDate, DateTime? toDate, string eventStatus, bool includeChildren, int onlinePaymentOptionLevelTwoSeq, string refPaymentTypeCode)
        {
            // All events (no single event), excursions not included.
            return GetEvents(id, fromDate, toDate, eventStatus, includeChildren, onlinePaymentOptionLevelTwoSeq, refPaymentTypeCode, 0, false);
        }

        public static DataTable GetEvents(int id, DateTime? fromDate, DateTime? toDate, string eventStatus, bool includeChildren, int onlinePaymentOptionLevelTwoSeq, string refPaymentTypeCode, int eventsSeq, bool isExcursion)
        {
            // When the live-update flag is off, the finance lookup is skipped and an empty string
            // is passed in its place. The next call takes financeDatabaseCode before
            // refPaymentTypeCode, which is the reverse of this method's own parameter order.
            string financeDatabaseCode = ConfigManager.GetPaymentsLiveUpdateFlag() ? SynComPortDataAccessManager.GetFinanceDatabaseCode(ConfigManager.GetDatabaseNameFinance(), ConfigManager.GetDatabaseSchemaFinance()) : string.Empty;
            return SynComPortDataAccessManager.GetEvents(id, fromDate, toDate, eventStatus, includeChildren, onlinePaymentOptionLevelTwoSeq, financeDatabaseCode, refPaymentTypeCode, eventsSeq, isExcursion);
        }

        public static DataTable GetEventDetail(int eventsSeq)
        {
            return SynComPortDataAccessManager.GetEventDetail(eventsSeq);
        }

        /// <summary>
        /// pastAttendeeFlag defaults to false. CreateEventsJSON relies on that default in all three
        /// of its attribute reads.
        /// </summary>
        public static DataTable GetCurrentAttendeeAttributes(int eventSeq, int communityID, string attributeTypeIn, bool pastAttendeeFlag = false)
        {
            return SynComPortDataAccessManager.GetEventCurrentAttributes(eventSeq, communityID, attributeTypeIn, pastAttendeeFlag);
        }

        public static void UpdateCurrentAttendeeDetail(EventCommunityAttendeeCurrentModel currentAttendee)
        {
            SynComPortDataAccessManager.UpdateEventCurrentAttendeeDetail(currentAttendee);
        }

        public static void UpdateCurrentAttribute(EventCommunityAttributeCurrentModel currentAttribute)
        {
            SynComPortDataAccessManager.UpdateEventCurrentAttendeeAttribute(currentAttribute);
        }

        /// <summary>
        /// Makes four data reads: one for payment options and one for each attribute type. The
        /// integer and flag arguments go into the model unchanged, with no range check, so values
        /// such as ticketsAvailable must already be correct.
        /// </summary>
        public static string CreateEventsJSON(int eventsSeq, int onlinePaymentOptionLevelThreeSeq, string description, bool isQuantityEditableFlag, int communityID, string inviteeName, bool isTicketsSoldOutFlag
            , int maximumTicketsPerAttendee, int ticketsAvailable, int maxAttendance)
        {
            // Only one level-three payment option sequence is passed, with a fixed 0 and false, so
            // the option list is built for this event's own option alone.
            Dictionary<int, OnlinePaymentOptionLevelThreeModel> paymentOptionsLevelThreeModelList = PaymentManager.CreatePaymentOptionsLevelThreeModelList(onlinePaymentOptionLevelThreeSeq, 0, false);

            // The literal "Ticket", "Checkbox" and "Text" strings filter rows by attribute type in
            // the data layer. Each one needs its matching builder below, because each builder
            // reads different columns.
            Dictionary<int, EventAttributeTicketsModel> eventTicketsAttributesList = CreateEventTicketsAttributesModelList(GetCurrentAttendeeAttributes(eventsSeq, communityID, "Ticket"));

            Dictionary<int, EventAttributeCheckboxModel> eventCheckboxesAttributesList = CreateEventCheckboxAttributesModelList(GetCurrentAttendeeAttributes(eventsSeq, communityID, "Checkbox"));

            Dictionary<int, EventAttributeTextfieldModel> eventTextfieldsAttributesList = CreateEventTextAttributesModelList(GetCurrentAttendeeAttributes(eventsSeq, communityID, "Text"));

            EventModel eventToJSON = new EventModel
            {
                EventsSeq = eventsSeq
                ,
                EventDescription = description
                ,
                OnlinePaymentOptionLevelThreeSeq = onlinePaymentOptionLevelThreeSeq
                ,
                IsQuantityEditableFlag = isQuantityEditableFlag
                ,
                IsTicketsSoldOutFlag = isTicketsSoldOutFlag
                ,
                CommunityID = communityID
                ,
                InviteeName = inviteeName
                ,
                OptionsLevelThreeModelList = paymentOptionsLevelThreeModelList
                ,
                EventTicketsAttributesList = eventTicketsAttributesList
                ,
                EventCheckboxesAttributesList = eventCheckboxesAttributesList
                ,
                EventTextfieldsAttributesList = eventTextfieldsAttributesList
                ,
                MaximumTicketsPerAttendee = maximumTicketsPerAttendee
                ,
                TicketsAvailable = ticketsAvailable
                ,
                MaxAttendance = maxAttendance
            };


            // Each attribute dictionary goes into the JSON keyed by its EventAttributesSeq. An
            // event with no attributes of a kind gives an empty dictionary, not a missing one.
            return eventToJSON.IToJSON();
        }

        /// <summary>
        /// An empty table gives an empty dictionary. Every listed column must exist in the table,
        /// or the DataRow indexer throws.
        /// </summary>
        private static Dictionary<int, EventAttributeTextfieldModel> CreateEventTextAttributesModelList(DataTable dt)
        {
            Dictionary<int, EventAttributeTextfieldModel> resultList = new Dictionary<int, EventAttributeTextfieldModel>();
            foreach (DataRow row in dt.Rows)
            {
                var temp = new EventAttributeTextfieldModel
                {
                    EventsSeq = row["EventsSeq"].IToInt()
                    ,
                    CommunityID = row["ID"].IToInt()
                    ,
                    AttributesSeq = row["EventAttributesSeq"].IToInt()
                    ,
                    AttributesMasterSeq = row["EventAttributesMasterSeq"].IToInt()
                    ,
                    Description = row["AttributeDescription"].IToString()
                    ,
                    Type = row["AttributeType"].IToString()
                    ,
                    SortOrder = row["SortOrder"].IToInt()
                    ,
                    Comment = row["Comment"].IToString()
                };
                // Indexer assignment is used instead of Add, so a repeated EventAttributesSeq does
                // not throw. The later row replaces the earlier one.
                resultList[row["EventAttributesSeq"].IToInt()] = temp;
            }

            return resultList;
        }

        /// <summary>
        /// Has the same shape and keying as the text builder, but reads a boolean Flag column in
        /// place of Comment.
        /// </summary>
        private static Dictionary<int, EventAttributeCheckboxModel> CreateEventCheckboxAttributesModelList(DataTable dt)
        {
            Dictionary<int, EventAttributeCheckboxModel> resultList = new Dictionary<int, EventAttributeCheckboxModel>();
            foreach (DataRow row in dt.Rows)
            {
                var temp = new EventAttributeCheckboxModel
                {
                    EventsSeq = row["EventsSeq"].IToInt()
                    ,
                    CommunityID = row["ID"].IToInt()
                    ,
                    AttributesSeq = row["EventAttributesSeq"].IToInt()
                    ,
                    AttributesMasterSeq = row["EventAttributesMasterSeq"].IToInt()
                    ,
                    Description = row["AttributeDescription"].IToString()
                    ,
                    Type = row["AttributeType"].IToString()
                    ,
                    SortOrder = row["SortOrder"].IToInt()
                    ,
                    Flag = row["Flag"].IToBool()
                };

                resultList[row["EventAttributesSeq"].IToInt()] = temp;
            }

            return resultList;
        }

        /// <summary>
        /// Adds cost and purchase columns to the common attribute fields. For example, the Quantity
        /// column becomes QuantityAlreadyPurchased, and CommunityEventsCurrentAttributesSeq is
        /// stored in CommunityEventsCurrentContributesSeq.
        /// </summary>
        private static Dictionary<int, EventAttributeTicketsModel> CreateEventTicketsAttributesModelList(DataTable dt)
        {
            Dictionary<int, EventAttributeTicketsModel> resultList = new Dictionary<int, EventAttributeTicketsModel>();
            foreach (DataRow row in dt.Rows)
            {
                var temp = new EventAttributeTicketsModel
                {
                    EventsSeq = row["EventsSeq"].IToInt()
                    ,
                    CommunityID = row["ID"].IToInt()
                    ,
                    AttributesSeq = row["EventAttributesSeq"].IToInt()
                    ,
                    AttributesMasterSeq = row["EventAttributesMasterSeq"].IToInt()
                    ,
                    Description = row["AttributeDescription"].IToString()
                    ,
                    Type = row["AttributeType"].IToString()
                    ,
                    UnitPrice = row["AttributeUnitPrice"].IToDecimal()
                    ,
                    SortOrder = row["SortOrder"].IToInt()
                    ,
                    CommunityEventsCurrentContributesSeq = row["CommunityEventsCurrentAttributesSeq"].IToInt()
                    ,
                    QuantityAlreadyPurchased = row["Quantity"].IToInt()
                    ,
                    OverrideExtendedCost = row["OverrideExtendedCost"].IToDecimal()
                    ,
                    ExtendedCost = row["ExtendedCost"].IToDecimal()
                    ,
                    TotalCost = row["TotalCost"].IToDecimal()
                };

                if (row["OverrideExtendedCostFlag"] != null)
                    temp.OverrideExtendedCostFlag = row["OverrideExtendedCostFlag"].IToBool();

                // Keyed like the other builders, so duplicate attribute sequences overwrite
                // earlier rows.
                resultList[row["EventAttributesSeq"].IToInt()] = temp;
            }

            return resultList;
        }

        public static DataTable GetTicketsAvailable(int eventsSeq)
        {
            return SynComPortDataAccessManager.GetEventTicketsAvailable(eventsSeq);
        }

        public static int AddTicketsReserveAllocation(int eventsSeq, int quantity)
        {
            return SynComPortDataAccessManager.AddEventTicketsReserveAllocation(eventsSeq, quantity);
        }

        public static DataTable GetTicketReservedDetail(int communityEventsTicketsSeq, int eventsSeq)
        {
            return SynComPortDataAccessManager.GetEventTicketsReservedDetail(communityEventsTicketsSeq, eventsSeq);
        }

        /// <summary>
        /// Only the first row is read. Both timestamps come from that same row, so expiry is judged
        /// by the times the query returns, not by this server's clock.
        /// </summary>
        public static bool IsTicketsReservedExpiredFlag(int communityEventsTicketsSeq, int eventsSeq, out DateTime ticketDate, out DateTime nowTime)
        {
            var dt = GetTicketReservedDetail(communityEventsTicketsSeq, eventsSeq);

            if (dt.IGotRows())
            {
                var dr = dt.Rows[0];

                // Both values go through the same ToUniversalTime conversion, so any shift applies
                // to both alike and their order is kept.
                ticketDate = Convert.ToDateTime(dr["TicketDate"]).ToUniversalTime();
                nowTime = Convert.ToDateTime(dr["NowTime"]).ToUniversalTime();

                // Strictly greater is used. For example, TicketDate 10:00 and NowTime 10:05 give
                // true (expired), while equal times give false.
                return nowTime > ticketDate;
            }
            else
            {
                // Out parameters must be assigned on every path. With no reservation row, both get
                // the current UTC time, and the reservation is reported as expired.
                ticketDate = nowTime = DateTime.UtcNow;
                return true;
            }
        }

        public static void ClearTicketsReserved(int communityEventsTicketsSeq, int eventsSeq)
        {
            // Clearing sets quantity 0. The clear and paid updates differ only in quantity and in
            // which of the two date positions receives DateTime.Now, the local time, while the
            // expiry check above compares UTC values.
            SynComPortDataAccessManager.UpdateEventTicketsReservedDetail(communityEventsTicketsSeq, eventsSeq, 0, DateTime.Now, null, null);
        }

        public static void UpdateTicketsReservedDetailAsPaid(int communityEventsTicketsSeq, int eventsSeq, int quantity)
        {
            // Records the paid quantity, with the timestamp in the fifth argument position instead
            // of the fourth.
            SynComPortDataAccessManager.UpdateEventTicketsReservedDetail(communityEventsTicketsSeq, eventsSeq, quantity, null, DateTime.Now, null);
        }

        public static DataTable GetEventLocationDetails(int eventsSeq)
        {
            // A zero first argument is passed along with the event sequence. The returned set must
            // hold at least four tables, or the index below throws.
            var ds = SynComPortDataAccessManager.GetExcursionDetailsPortal(0, eventsSeq);

            // Renaming changes the table inside the returned set itself, and callers then receive
            // it under the name "Location".
            ds.Tables[3].TableName = "Location";
            return ds.Tables[3];
        }
    }
}
