using System;
using System.Data;
using System.Data.SqlClient;
using System.Security.Policy;
using System.Web.UI.WebControls;
using Renvivik.Common;
using Renvivik.Common.PelnoVio;
using Renvivik.Database;
using Renvivik.Extensions;
using Renvivik.Model;

namespace Renvivik.Manager
{

    /// <summary>
    /// Gathering various methods that deals with getting data from Data Layer
    /// </summary>
    public static class EventsManager
    {
        #region Attendee Attributes

        /// <summary>
        /// Attendee Attributes that have been deemed Current for this Event.
        /// </summary>
        public static DataTable GetCurrentAttendeeAttributes(int eventSeq, int communityID, string attributeTypeIn, bool pastAttendeeFlag = false)
        {
            // When pastAttendeeFlag is false, which is the default, the call passes false through
            // to the data layer.
            return DataAccessManager.GetEventCurrentAttributes(eventSeq, communityID, attributeTypeIn, pastAttendeeFlag);

        }

        #endregion
        /// <summary>
        /// Returns a list of all the current attendee's for this event.
        /// </summary>
        /// <param name="eventCode">Identifier</param>
        /// <param name="eventStatus">Syn Meaning of Event Attendee Status (Current Status field on Attendees list) ATTEND, NOTAVAIL, WAITLIST etc</param>
        /// <param name="noStatusFlag">Include Attendee's without a Status</param>
        /// <returns>Datatable contaning a list of Attendee's</returns>
        public static DataTable GetCurrentAttendeesForEvent(string eventCode, string eventStatus, bool noStatusFlag, out int count)
        {
            // The count out parameter is filled by the data layer along with the table.
            return DataAccessManager.GetEventAttendeesForEvent(eventCode, eventStatus, noStatusFlag, out count);
        }

        /// <summary>
        /// Get Event Attributes with Values
        /// </summary>
        /// <returns>Datatable</returns>
        public static DataTable GetEventAttributes(int eventsSeq)
        {
            return DataAccessManager.GetEventAttributes(eventsSeq);
        }

        /// <summary>
        /// Get Event Attributes where value does not exist yet.
        /// </summary>
        /// <returns>Datatable</returns>
        public static DataTable GetEventAttributesNotUsed(int eventsSeq)
        {
            return DataAccessManager.GetEventAttributesNotUsed(eventsSeq);
        }

        /// <summary>
        /// Returns a list of Payment Options for this event based on the Ref Payment Type of the 1st Ref Payment Type deemed current with a syn meaning of EVENT.
        /// </summary>
        /// <returns>Datatable</returns>
        public static DataTable GetPaymentOptions(string onlinePaymentLevelTwoRefPaymentTypeCode)
        {
            // The payment type code is passed as the lookup key, with "FIN" selecting the
            // financial category of event information.
            return DataAccessManager.GetEventInformation(onlinePaymentLevelTwoRefPaymentTypeCode, "FIN");
        }

        /// <summary>
        /// Get Event Master Attributes
        /// </summary>
        /// <returns></returns>
        public static DataTable GetEventMasterAttributes()
        {
            return DataAccessManager.GetEventMasterAttributes();
        }

        /// <summary>
        /// Looks up by numeric sequence; the string overload below looks up by event code.
        /// </summary>
        public static DataTable GetEventDetails(int eventsSeq)
        {
            return DataAccessManager.GetEventDetails(eventsSeq);
        }
        /// <summary>
        /// Get Event Details using eventCode
        /// </summary>
        /// <param name="eventCode">Event code</param>
        /// <returns></returns>
        public static DataTable GetEventDetails(string eventCode)
        {
            return DataAccessManager.GetEventDetails(eventCode);
        }

        /// <summary>
        /// Determine if the Selected Gateway Payment Provider will allowing Payments to be taken.  
        /// </summary>
        public static bool IsGatewayProviderConfigured()
        {
            return DataAccessManager.IsGatewayProviderConfigured();
        }

        /// <summary>
        /// Count of current people attending Events / Excursions.
        /// </summary>
        /// <param name="eventsSeq"></param>
        /// <returns></returns>
        public static int GetCurrentAttendeePeopleCount(int eventsSeq, string eventStatus)
        {
            // Zero is returned both when the query yields no rows and when the single row holds
            // zero, so callers cannot tell "no data" from "nobody attending".
            DataTable dt = DataAccessManager.GetEventCurrentPeopleCount(eventsSeq, eventStatus);
            if (dt.IGotRows())
            {
                // Only the first row is read; the query is expected to return one aggregate row
                // with a PeopleCount column.
                return dt.Rows[0]["PeopleCount"].IToInt();
            }
            return 0;
        }

        /// <summary>
        /// Get All Organisers for the given event 
        /// </summary>
        /// <param name="eventsSeq">Required</param>
        public static DataTable GetEventOrganisers(int eventsSeq)
        {
            return DataAccessManager.GetEventOrganisers(eventsSeq);
        }

        /// <summary>
        /// Get All Consent(s) for the given event 
        /// </summary>
        /// <param name="eventsSeq">Required</param>
        public static DataSet GetEventConsents(int eventsSeq)
        {
            return DataAccessManager.GetEventConsents(eventsSeq);
        }

        ///<summary>
        ///Get Risk and Control by event seq
        ///</summary>
        ///<param name="eventsSeq">event sequence</param>
        ///<returns>DataTable</returns>
        public static DataTable GetEventRisks(int eventsSeq)
        {
            return DataAccessManager.GetEventRisks(eventsSeq);
        }

        /// <summary>
        /// Gets an Event SubGroup by EventGroup ID
        /// </summary>
        /// <param name="eventGroupSeq"></param>
        /// <returns></returns>
        public static DataTable GetEventSubGroupsAsLookup(int eventGroupSeq)
        {
            return DataAccessManager.GetEventSubGroupsAsLookup(eventGroupSeq);
        }

        /// <summary>
        /// Get Two data tables that get event groups masters and details for this event.
        /// </summary>
        /// <param name="eventsSeq"></param>
        /// <returns></returns>
        public static DataSet GetEventGroups(int eventsSeq, int? evetGroupSeq, int FileYear)
        {
            // The data layer returns tables by position; they are renamed here so callers and
            // bindings can refer to them by name.
            DataSet ds = DataAccessManager.GetEventGroups(eventsSeq, evetGroupSeq, FileYear);
            // Table 0 is assumed to exist and is renamed without a count check, so an empty
            // DataSet throws here.
            ds.Tables[0].TableName = "EventGroups";

            // Sub-groups and members are optional result sets; each name is assigned only when the
            // data layer returned that many tables.
            if (ds.Tables.Count > 1)
            {
                ds.Tables[1].TableName = "EventSubGroups";
            }

            if (ds.Tables.Count > 2)
            {
                ds.Tables[2].TableName = "EventGroupMembers";
            }

            return ds;
        }

        /// <summary>
        /// Get Event Attendances by event seq
        /// </summary>
        /// <param name="eventsSeq"></param>
        /// <returns></returns>
        public static DataTable GetEventAttendances(int eventsSeq)
        {
            return DataAccessManager.GetEventAttendances(eventsSeq);
        }
        public static DataTable GetStaffForEventAppointment(int eventsSeq)
        {
            return DataAccessManager.GetStaffForEventAppointment(eventsSeq);
        }
        public static DataTable GetEventGroupTypes(int eventsSeq)
        {
            return DataAccessManager.GetEventGroupTypes(eventsSeq);
        }

        public static DataTable GetEventNotificationDetails(int eventsSeq)
        {
            return DataAccessManager.GetEventNotificationDetails(eventsSeq);
        }

        public static DataSet GetExcursionConsents(int eventsSeq, int studentId)
        {
            return DataAccessManager.GetExcursionConsents(eventsSeq, studentId);
        }
        public static DataTable GetExcursionStaff(int eventsSeq)
        {
            return DataAccessManager.GetExcursionStaff(eventsSeq);
        }

        public static DataTable GetEventLocation(int eventsSeq)
        {
            return DataAccessManager.GetEventLocation(eventsSeq);
        }

        public static void UpdateEventLocation(EventLocationModel eventLocation)
        {
            // The model is handed over as is, and nothing is returned to confirm the update.
            DataAccessManager.UpdateEventLocation(eventLocation);
        }

    }
}
