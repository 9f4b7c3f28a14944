using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Renvivik.Common.Database;
using Renvivik.Common.SynComPort;
using static Renvivik.Common.RenvivikCommon;
using Renvivik.Common.PelnoVio;
using Renvivik.Database.Connect;
using Renvivik.Extensions;
using Renvivik.Model;
using System.Xml.Linq;
using log4net;
using System.Web;

namespace Renvivik.Database
{ 
    public static partial class SynComPortDataAccessManager
    {
        /// <summary>
        /// Get all admin Email addresses for the specified community member
        /// </summary>
        /// <param name="CommunityID">Community ID - 37 or 42091 for example, as configured in Admin</param>
        public static DataTable AllEmailsForCommunityMemeber(int CommunityID)
        {
            RenvivikSqlParameters aParam = GetRenvivikSqlParameters("dbo.spsEmailsForCommunityMember");
            aParam.AddParamItem("@CommunityID", CommunityID);

            return RenvivikSqlServerConnect.GetSqlDataTable(aParam);
        }

        /// <summary>
        /// Gets student contact data where the contacts shared their data.
        /// </summary>
        /// <param name="studentID">Student ID</param>
        /// <param name="fileYear">File year or current year to get valid dates</param>
        /// <param name="cfgSameYearLevel">Configured at system level whether the student must be in the same year level to see contact data</param>
        /// <param name="cfgSameCampus">Configured at system level whether the student must be in the same campus to see contact data</param>
        /// <param name="cfgSameSubSchool">Configured at system level whether the student must be in the same subschool to see contact data</param>
        /// <returns>Dataset of sharing contacts</returns>
        public static DataTable GetSharedStudentParentContacts( int studentID, int fileYear, out bool cfgSameYearLevel, out bool cfgSameCampus, out bool cfgSameSubSchool)
        {
            RenvivikSqlParameters aParam = GetRenvivikSqlParameters("dbo.spsStudentContactsPortal");
            aParam.AddParamItem("@StudentID", studentID);
            aParam.AddParamItem("@FileYear", fileYear);
            aParam.AddParamItem("@cfgSameYearLevel", null, ParameterDirection.Output);
            aParam.AddParamItem("@cfgSameCampus", null, ParameterDirection.Output);
            aParam.AddParamItem("@cfgSameSubSchool", null, ParameterDirection.Output);

            // The procedure must finish running before the output parameters are read back. In
            // ADO.NET, output values are only filled in after the result has been fully consumed.
            var dataSet = RenvivikSqlServerConnect.GetSqlDataTable(aParam);

            // Default settings flags, fallback just in case config missing
            cfgSameYearLevel = true;
            cfgSameCampus = true;
            cfgSameSubSchool = true;
            // Starts from true for all three flags, so a missing output parameter keeps the
            // setting on. Each output value is passed to bool.Parse as its string form. If the
            // procedure returns null or DBNull, the value is skipped and the default is kept,
            // because bool.Parse accepts only "True" or "False" in any casing.
            foreach (var param in aParam.ParameterItemArrayList.Where(p => p.ParamDirection == ParameterDirection.Output))
            {
                if (param.ParamValue == null || Convert.IsDBNull(param.ParamValue)) continue;
                switch (param.ParamName)
                {
                    case "@cfgSameYearLevel":
                        cfgSameYearLevel = bool.Parse(param.ParamValue.ToString());
                        break;
                    case "@cfgSameCampus":
                        cfgSameCampus = bool.Parse(param.ParamValue.ToString());
                        break;
                    case "@cfgSameSubSchool":
                        cfgSameSubSchool = bool.Parse(param.ParamValue.ToString());
                        break;
                    default:
                        break;
                }
            }

            return dataSet;
        }

        /// <summary>
        /// Get the user's My Details data
        /// any changes will be already written to the corresponding IEN tables (not ACD tables at this point)
        /// Any changes that have not been actioned will be overridden via the ChangedRecordData node in this dataset
        /// </summary>
        /// <param name="communityID">The user's community ID</param>
        /// <returns>Dataset of core details with e.g. Address overridden, if a change is outstanding</returns>
        public static DataTable GetCommunityMyDetails(int communityID)
        {
            RenvivikSqlParameters aParam = GetRenvivikSqlParameters("dbo.spsCommunityMyDetails");
            aParam.AddParamItem("@ID", communityID);

            return RenvivikSqlServerConnect.GetSqlDataTable(aParam);
        }

        public static DataTable GetCommunityMyDetailsUnactionedChanges(int communityID)
        {
            RenvivikSqlParameters aParam = GetRenvivikSqlParameters("dbo.spsCommunityMyDetailsUnactionedChanges");
            aParam.AddParamItem("@ID", communityID);

            return RenvivikSqlServerConnect.GetSqlDataTable(aParam);
        }

        public static string InsertActionMessageCommunityChangedDetails(int id, XElement changedValuesXML, int originatorID)
        {
            RenvivikSqlParameters aParam = GetRenvivikSqlParameters("dbo.spiActionMessagePortalT");
            aParam.AddParamItem("@ID", id);
            // The changed values are sent as XML text, built with XElement.ToString. A null
            // changedValuesXML throws here, before anything reaches the database.
            aParam.AddParamItem("@CommunityChangeDetails", changedValuesXML.ToString());
            aParam.AddParamItem("@OriginatorUserID", originatorID);
            aParam.AddParamItem("@ErrorMessage", null, ParameterDirection.Output);

            RenvivikSqlServerConnect.ExecuteSql(aParam);

            // Returns whatever error text the procedure reports through @ErrorMessage. Callers
            // have to check this value, because no exception is raised for such errors.
            return aParam.OutputParamValue("@ErrorMessage").IToString();
        }

        /// <summary>
        /// Gets student contact preferences to share their selected methods of contact with others
        /// </summary>
        /// <param name="communityID">Community ID to identity parent</param>
        /// <param name="studentID">Student ID to directly map to the parent</param>
        /// <returns>Contact type sharing flags</returns>
        public static DataTable GetStudentParentContactsPrefs(int communityID, int studentID)
        {
            RenvivikSqlParameters aParam = GetRenvivikSqlParameters("dbo.spsStudentContactsPortalFlags");
            aParam.AddParamItem("@CommunityID", communityID);
            aParam.AddParamItem("@StudentID", studentID);

            return RenvivikSqlServerConnect.GetSqlDataTable(aParam);
        }

        /// <summary>
        /// Updates student contact preferences to share their selected methods of contact with others
        /// </summary>
        /// <param name="communityID">Community ID to identity parent</param>
        /// <param name="studentID">Student ID to directly map to the parent</param>
        /// <param name="fileyear">Must match an underlying IEN record</param>
        /// <param name="phone">Share Home Phone</param>
        /// <param name="mobile">Share Mobile Phone</param>
        /// <param name="email">Share Emails</param>
        /// <param name="address">Share Address</param>
        /// <param name="modifiedByID">ModifiedBy ID</param>
        /// <returns>DataTable returned by the update</returns>
        public static DataTable UpdateStudentParentContactPrefs(int communityID, int studentID, int fileyear,
            bool phone, bool mobile, bool email, bool address, 
            int modifiedByID)
        {
            RenvivikSqlParameters aParam = GetRenvivikSqlParameters("dbo.spuPortalParentContacts");
            aParam.AddParamItem("@CommunityID", communityID);
            aParam.AddParamItem("@StudentID", studentID);
            aParam.AddParamItem("@FileYear", fileyear);
            aParam.AddParamItem("@ShareEmailFlag", email);
            aParam.AddParamItem("@ShareMobileFlag", mobile);
            aParam.AddParamItem("@ShareHomePhoneFlag", phone);
            aParam.AddParamItem("@ShareHomeAddressFlag", address);
            aParam.AddParamItem("@ModifiedByID", modifiedByID);

            return RenvivikSqlServerConnect.GetSqlDataTable(aParam);
        }

        /// <summary>
        /// Gets the legal details of a student
        /// </summary>
        /// <param name="studentID">Student ID</param>
        /// <returns></returns>
        public static DataTable GetStudentLegalDetails(int studentID)
        {
            RenvivikSqlParameters aParam = GetRenvivikSqlParameters("dbo.spsStudentLegal");
            aParam.AddParamItem("@ID", studentID);

            return RenvivikSqlServerConnect.GetSqlDataTable(aParam);
        }

        /// <summary>
        /// Updates the default email address of a community admin linkage
        /// </summary>
        /// <param name="communityID"></param>
        /// <param name="emailAddress"></param>
        /// <returns></returns>
        public static string UpdateCommunityDefaultEmail(int communityID, string emailAddress)
        {
            RenvivikSqlParameters aParam = GetRenvivikSqlParameters("dbo.spiCommunityDefaultEmail"); 
            aParam.AddParamItem("@ID", communityID);
            aParam.AddParamItem("@DefaultEmailAddress", emailAddress);
            aParam.AddParamItem("@ErrorMessage", null, ParameterDirection.Output);

            RenvivikSqlServerConnect.ExecuteSql(aParam);

            // Failure is reported through the returned @ErrorMessage text rather than by throwing
            // an exception.
            return aParam.OutputParamValue("@ErrorMessage").IToString();
        }

        /// <summary>
        /// Updates the type email address of a community admin linkage
        /// </summary>
        /// <param name="communityID"></param>
        /// <param name="emailAddress"></param>
        /// <param name="emailType"></param>
        /// <returns></returns>
        public static string UpdateCommunityTypeEmail(int communityID, string emailAddress, string emailType)
        {
            RenvivikSqlParameters aParam = GetRenvivikSqlParameters("dbo.spuCommunityTypeEmail");
            aParam.AddParamItem("@ID", communityID);
            aParam.AddParamItem("@EmailAddress", emailAddress);
            aParam.AddParamItem("@EmailType", emailType);
            aParam.AddParamItem("@ErrorMessage", null, ParameterDirection.Output);

            RenvivikSqlServerConnect.ExecuteSql(aParam);

            // Failure is reported through the returned @ErrorMessage text rather than by throwing
            // an exception.
            return aParam.OutputParamValue("@ErrorMessage").IToString();
        }

        public static System.Data.DataTable GetEventTicketsAvailable(int eventsSeq)
        {
            RenvivikSqlParameters aParam = GetRenvivikSqlParameters("dbo.spsCommunityEventsTicketsAvailable");
            aParam.AddParamItem("@EventsSeq", eventsSeq);         

            return RenvivikSqlServerConnect.GetSqlDataTable(aParam);
        }

        public static int AddEventTicketsReserveAllocation(int eventsSeq, int quantity)
        {
            int communityEventsTicketsSeq = 0;

            RenvivikSqlParameters aParam = GetRenvivikSqlParameters("dbo.spiCommunityEventsTickets");
            aParam.AddParamItem("@EventsSeq", eventsSeq);
            aParam.AddParamItem("@Quantity", quantity);
            // The initial 0 only seeds the output parameter. The real sequence is read back after
            // the insert, and the result is 0 when the output cannot be converted to an int.
            aParam.AddParamItem("@CommunityEventsTicketsSeq", communityEventsTicketsSeq, ParameterDirection.Output);            

            RenvivikSqlServerConnect.ExecuteSql(aParam);
            communityEventsTicketsSeq = aParam.OutputParamValue("@CommunityEventsTicketsSeq").IToInt();

            return communityEventsTicketsSeq;
        }

        /// <summary>
        /// Reserved ticket details for a particular event
        /// </summary>
        /// <param name="communityEventsTicketsSeq"></param>
        /// <param name="eventsSeq"></param>
        /// <returns></returns>
        public static System.Data.DataTable GetEventTicketsReservedDetail(int communityEventsTicketsSeq, int eventsSeq)
        {
            RenvivikSqlParameters aParam = GetRenvivikSqlParameters("dbo.spsCommunityEventsTicketsReservedDetail");
            aParam.AddParamItem("@CommunityEventsTicketsSeq", communityEventsTicketsSeq);
            aParam.AddParamItem("@EventsSeq", eventsSeq);

            return RenvivikSqlServerConnect.GetSqlDataTable(aParam);
        }

        /// <summary>
        /// Updates the reserved ticket details
        /// </summary>
        /// <param name="communityEventsTicketsSeq"></param>
        /// <param name="eventsSeq"></param>
        /// <param name="quantity"></param>
        /// <param name="ticketDate"></param>
        /// <param name="paidDate"></param>
        /// <param name="processedDate"></param>
        public static void UpdateEventTicketsReservedDetail(int communityEventsTicketsSeq, int? eventsSeq, int quantity, DateTime? ticketDate, DateTime? paidDate, DateTime? processedDate)
        {
            RenvivikSqlParameters aParam = GetRenvivikSqlParameters("dbo.spuCommunityEventsTicketsReservedDetail");
            aParam.AddParamItem("@CommunityEventsTicketsSeq", communityEventsTicketsSeq);
            // A null eventsSeq is sent as a null parameter, and the same applies to the three
            // dates.
            aParam.AddParamItem("@EventsSeq", eventsSeq);
            aParam.AddParamItem("@Quantity", quantity);
            aParam.AddParamItem("@TicketDate", ticketDate);
            aParam.AddParamItem("@PaidDate", paidDate);
            aParam.AddParamItem("@ProcessedDate", processedDate);

            RenvivikSqlServerConnect.ExecuteSql(aParam);
        }
        /// <summary>
        /// Gets details of an excursion the student will be attending 
        /// </summary>
        /// <param name="studentID"></param>
        /// <param name="EventsSeq"></param>
        /// <returns></returns>
        public static DataSet GetExcursionDetailsPortal(int studentID, int EventsSeq)
        {
            RenvivikSqlParameters aParam = GetRenvivikSqlParameters("dbo.spsExcursionDetailsPortal");
            // Adds @EventsSeq before @StudentId. The order makes no difference, because parameters
            // are matched by name.
            aParam.AddParamItem("@EventsSeq", EventsSeq);
            aParam.AddParamItem("@StudentId", studentID);

            return RenvivikSqlServerConnect.GetSqlDataSet(aParam);
        }

        public static DataTable GetMedicalImmunisation(int studentID, int eventsSeq)
        {
            RenvivikSqlParameters aParam = GetRenvivikSqlParameters("dbo.spsMedicalImmunisationCommPortal");
            aParam.AddParamItem("@ID", studentID);
            aParam.AddParamItem("@EventsSeq", eventsSeq);

            return RenvivikSqlServerConnect.GetSqlDataTable(aParam);
        }

        public static DataTable GetMedicalConditionCommPortalDataTable(int studentID, int eventsSeq)
        {
            RenvivikSqlParameters aParam = GetRenvivikSqlParameters("dbo.spsMedicalConditionCommPortal");
            aParam.AddParamItem("@ID", studentID);
            aParam.AddParamItem("@EventsSeq", eventsSeq);

            return RenvivikSqlServerConnect.GetSqlDataTable(aParam);
        }

        public static DataTable GetMedicationCommPortalDataTable(int studentID)
        {
            RenvivikSqlParameters aParam = GetRenvivikSqlParameters("dbo.spsMedicationCommPortal");
            aParam.AddParamItem("@ID", studentID);

            return RenvivikSqlServerConnect.GetSqlDataTable(aParam);
        }

        public static DataTable GetMedicalAllergyCommPortalDataTable(int studentID, bool showAllFlag)
        {
            RenvivikSqlParameters aParam = GetRenvivikSqlParameters("dbo.spsMedicalAllergyCommPortal");
            aParam.AddParamItem("@ID", studentID);
            aParam.AddParamItem("@showAllFlag", showAllFlag);

            return RenvivikSqlServerConnect.GetSqlDataTable(aParam);
        }

        public static DataTable GetAbilitiesCommPortalDataTable(int studentID, int eventsSeq)
        {
            RenvivikSqlParameters aParam = GetRenvivikSqlParameters("dbo.spsAbilitiesCommPortal");
            aParam.AddParamItem("@ID", studentID);
            aParam.AddParamItem("@EventsSeq", eventsSeq);

            return RenvivikSqlServerConnect.GetSqlDataTable(aParam);
        }

        public static DataTable GetConsentCommPortalDataTable(int studentID, int eventsSeq)
        {
            RenvivikSqlParameters aParam = GetRenvivikSqlParameters("dbo.spsConsentCommPortal");
            aParam.AddParamItem("@ID", studentID);
            aParam.AddParamItem("@EventsSeq", eventsSeq);

            return RenvivikSqlServerConnect.GetSqlDataTable(aParam);
        }

        /// <summary>
        /// Gets the consents for an excursion and student
        /// </summary>
        /// <param name="StudentID"></param>
        /// <param name="EventsSeq"></param>
        /// <returns></returns>
        public static DataSet GetExcursionAttendeeConsents(int StudentID, int EventsSeq)
        {
            RenvivikSqlParameters aParam = GetRenvivikSqlParameters("dbo.spsExcursionAttendeeConsents");

            aParam.AddParamItem("@EventsSeq", EventsSeq);
            aParam.AddParamItem("@StudentID", StudentID);

            return RenvivikSqlServerConnect.GetSqlDataSet(aParam);
        }

        /// <summary>
        /// Saves the consent of an attendee for an excursion
        /// </summary>
        /// <param name="EventAttendeeConsentSeq"></param>
        /// <param name="EventsSeq"></param>
        /// <param name="AttendeeID"></param>
        /// <param name="eventConsentSeq"></param>
        /// <param name="consentGiven"></param>
        /// <param name="ConsentGivenBy"></param>
        /// <param name="ConsentStatusCode"></param>
        public static void SaveAttendeeConsents(int EventAttendeeConsentSeq, int EventsSeq, int AttendeeID, int eventConsentSeq, bool consentGiven, int ConsentGivenBy, string ConsentStatusCode)
        {
            RenvivikSqlParameters aParam = GetRenvivikSqlParameters("dbo.spiExcursionAttendeeConsents");
            aParam.AddParamItem("@EventAttendeeConsentSeq", EventAttendeeConsentSeq);
            aParam.AddParamItem("@EventsSeq", EventsSeq);
            aParam.AddParamItem("@EventConsentSeq", eventConsentSeq);
            aParam.AddParamItem("@AttendeeID", AttendeeID);
            aParam.AddParamItem("@ConsentGivenFlag", consentGiven);
            aParam.AddParamItem("@ConsentGivenByID", ConsentGivenBy);
            aParam.AddParamItem("@ConsentStatusCode", ConsentStatusCode);

            RenvivikSqlServerConnect.ExecuteSql(aParam);
        }

        /// <summary>
        /// Adds an audit trail record to the database
        /// </summary>
        /// <param name="url">url of the page creating the exception</param>
        /// <param name="aException">the exception</param>
        /// <param name="userID">the id of the user running the page</param>
        /// <param name="userAgent"></param>
        /// <param name="callbackFlag"></param>
        public static void AddExceptionLog(string url, Exception aException, int userID, string userAgent, bool callbackFlag)
        {
            // Reads Message and StackTrace straight from aException, so a null exception throws
            // here before anything is logged.
            AddExceptionLog(url, aException.Message, aException.StackTrace, userID, userAgent, callbackFlag);
        }

        /// <summary>
        /// Adds an audit trail record to the database
        /// </summary>
        /// <param name="url">url of the page creating the exception</param>
        /// <param name="message">error message</param>
        /// <param name="stackTrace">the stack trace</param>
        /// <param name="userID">the id of the user running the page</param>
        /// <param name="userAgent"></param>
        /// <param name="callbackFlag"></param>
        public static void AddExceptionLog(string url, string message, string stackTrace, int userID, string userAgent, bool callbackFlag)
            {
                // Uses Unknown as both the logger name and the application, so entries from this
                // overload cannot be traced back to a specific application.
                AddExceptionLog( url, message, stackTrace, userID, userAgent, callbackFlag, QUATAVIOApplication.Unknown.ToString(), QUATAVIOApplication.Unknown );
            }

        /// <summary>
        /// Adds an audit trail record to the database
        /// </summary>
        /// <param name="url">url of the page creating the exception</param>
        /// <param name="message">error message</param>
        /// <param name="stackTrace">the stack trace</param>
        /// <param name="userID">the id of the user running the page</param>
        /// <param name="userAgent"></param>
        /// <param name="callbackFlag"></param>
        /// <param name="log4netLoggerName"></param>
        /// <param name="application"></param>
        /// <param name="isSAML"></param>
        public static void AddExceptionLog(string url, string message, string stackTrace, int userID, string userAgent, bool callbackFlag,
            string log4netLoggerName, QUATAVIOApplication application, bool isSAML = false)
        {
            // Writes to log4net inside try and to the database inside finally. This way the
            // database insert is still attempted even if getting the logger or formatting the
            // message throws.
            try
            {
                ILog log = LogManager.GetLogger(log4netLoggerName);

                log.ErrorFormat("AddExceptionLog > URL: [{0}] Message: [{1}] Stack trace: [{2}] UserID: [{3}] UserAgent: [{4}] Callback: [{5}] ",
                    url, message, stackTrace, userID, userAgent, callbackFlag);
            }
            // we log it first (through log4net), then save it to the database (this might fail)
            finally
            {
                // When isSAML is true, the entry goes to log4net only and nothing is written to
                // the database.
                if ( !isSAML )
                {
                    try
                    {
                        RenvivikSqlParameters aParam = GetRenvivikSqlParameters("dbo.spiExceptionLog");
                        // Replaces a null URL, message, user agent or application with "Unknown".
                        // The stack trace uses the default of IToString instead.
                        aParam.AddParamItem("@Url", url.IToString("Unknown"));
                        aParam.AddParamItem("@Message", message.IToString("Unknown"));
                        aParam.AddParamItem("@StackTrace", stackTrace.IToString());
                        aParam.AddParamItem("@UserID", userID);
                        aParam.AddParamItem("@UserAgent", userAgent.IToString("Unknown"));
                        aParam.AddParamItem("@CallbackFlag", callbackFlag);
                        aParam.AddParamItem("@Application", application.IToString("Unknown"));

                        RenvivikSqlServerConnect.ExecuteSql(aParam);
                    }
                    catch
                    {
                        ; //not connected, dont handle the error du to infinite loop 
                    }
                }
            }
        }

        /// <summary>
        /// Adds an audit trail record to the database
        /// </summary>
        /// <param name="url">url of the page creating the exception</param>
        /// <param name="message">error message</param>
        /// <param name="userID">the id of the user running the page</param>
        /// <param name="userAgent"></param>
        /// <param name="callbackFlag"></param>
        /// <param name="log4netLoggerName"></param>
        /// <param name="application"></param>
        public static void AddExceptionLog(string url, string message, int userID, string userAgent, bool callbackFlag,
            string log4netLoggerName, QUATAVIOApplication application)
        {
            try
            {
                ILog log = LogManager.GetLogger(log4netLoggerName);
                
                // Calls made without an exception log a fixed text in place of a stack trace. The
                // same text is stored in the database, so these manual entries can be told apart
                // from real exceptions.
                log.ErrorFormat("AddExceptionLog > URL: [{0}] Message: [{1}] Stack trace: [{2}] UserID: [{3}] UserAgent: [{4}] Callback: [{5}] ",
                    url, message, "Manually thrown message, see message value.", userID, userAgent, callbackFlag);
            }
            // we can't handle database connectivity errors, but we log it first, then save it (this might fail)
            finally
            {
                try
                {
                    RenvivikSqlParameters aParam = GetRenvivikSqlParameters("dbo.spiExceptionLog");
                    aParam.AddParamItem("@Url", url.IToString("Unknown"));
                    aParam.AddParamItem("@Message", message.IToString("Unknown"));
                    aParam.AddParamItem("@StackTrace", "Manually thrown message, see message value.");
                    aParam.AddParamItem("@UserID", userID);
                    aParam.AddParamItem("@UserAgent", userAgent.IToString("Unknown"));
                    aParam.AddParamItem("@CallbackFlag", callbackFlag);
                    aParam.AddParamItem("@Application", application.IToString("Unknown"));

                    RenvivikSqlServerConnect.ExecuteSql(aParam);
                }
                catch
                {
                    ; //not connected, dont handle the error du to infinite loop 
                }
            }
        }

        /// <summary>
        /// Returning the Portal entries for the Portal Exception table only.
        /// </summary>
        /// <param name="url"></param>
        /// <param name="message"></param>
        /// <param name="stackTrace"></param>
        /// <param name="userID"></param>
        /// <param name="userAgent"></param>
        /// <param name="callbackFlag"></param>
        /// <returns></returns>
        public static DataTable GetPortalExceptionLog(string url, string message, string stackTrace, int userID, string userAgent, bool callbackFlag)
        {
            RenvivikSqlParameters aParam = GetRenvivikSqlParameters("dbo.spsExceptionLog");
            aParam.AddParamItem("@Url", url.IToString("Unknown"));
            aParam.AddParamItem("@Message", message.IToString("Unknown"));
            aParam.AddParamItem("@StackTrace", stackTrace.IToString("Unknown"));
            aParam.AddParamItem("@UserID", userID);
            aParam.AddParamItem("@UserAgent", userAgent.IToString("Unknown"));
            aParam.AddParamItem("@CallbackFlag", callbackFlag);
            // The application is always sent as Unknown here, whatever the caller supplies.
            aParam.AddParamItem("@Application", QUATAVIOApplication.Unknown);

            return RenvivikSqlServerConnect.GetSqlDataTable(aParam);
        }

        /// <summary>
        /// Used to set the selected menu item as the current page in the SideMenuConfig key.
        /// Saves having to update the key from the combo-box, prior to any action on change.
        /// </summary>
        /// <param name="aFullKey">Full file path name</param>
        /// <param name="aValue">Menu item label</param>
        public static void SetCurrentPageSideMenuConfig(string aFullKey, string aValue)
        {
            RenvivikSqlParameters aParam = GetRenvivikSqlParameters("dbo.spuConfig");

            // Splits the key on '|' into at most five parts, which become @Key1 to @Key5. Any
            // further '|' characters stay inside the fifth part. For example, "A|B|C" sends
            // @Key1=A, @Key2=B and @Key3=C, and sends no @Key4 or @Key5 parameters at all.
            string[] keys = aFullKey.Split(new[] { '|' }, 5);

            for (int i = 0; i < keys.Length; i++)
            {
                aParam.AddParamItem("@Key" + Convert.ToString(i + 1), keys[i]);
            }

            // The type is always Value and the comment is always the same fixed portal text for
            // side menu entries.
            aParam.AddParamItem("@Type", DatabaseEnums.ConfigDataType.Value);
            aParam.AddParamItem("@Value", aValue);
            aParam.AddParamItem("@QUATAVIOComment", "Portal System config");

            RenvivikSqlServerConnect.ExecuteSql(aParam);
        }

        public static void UpdateConfigKey(string fullKey, string value, DatabaseEnums.ConfigDataType type)
        {
            RenvivikSqlParameters aParam = GetRenvivikSqlParameters("dbo.spuConfig");

            // Splits the key the same way as SetCurrentPageSideMenuConfig, into at most five
            // parts.
            string[] keys = fullKey.Split(new[] { '|' }, 5);

            for (int i = 0; i < keys.Length; i++)
            {
                aParam.AddParamItem("@Key" + Convert.ToString(i + 1), keys[i]);
            }

            aParam.AddParamItem("@Type", type);
            aParam.AddParamItem("@Value", value);

            RenvivikSqlServerConnect.ExecuteSql(aParam);
        }

        public static void UpdateConfigKey(string fullKey, string type, string value, string comment)
        {
            RenvivikSqlParameters aParam = GetRenvivikSqlParameters("dbo.spuConfig");
            aParam.AddParamItem("@FullKey", fullKey);
            aParam.AddParamItem("@Type", type);
            aParam.AddParamItem("@Value", value);
            aParam.AddParamItem("@Comment", comment);

            RenvivikSqlServerConnect.ExecuteSql(aParam);
        }

        /// <summary>
        /// Used to fetch menu config settings
        /// </summary>
        /// <param name="m"></param>
        public static DataSet GetPortalMenu(MenuParamModel m)
        {
            RenvivikSqlParameters aParam;
            DataSet dsMenuConfig = null;

            aParam = GetRenvivikSqlParameters("dbo.spsPortalMenu");
            aParam.AddParamItem("@MenuEditorFlag", m.MenuEditorFlag);
            aParam.AddParamItem("@GetAllPagesFlag", m.GetAllPagesFlag);
           
            // Returns the DataSet from the procedure. The assignment to dsMenuConfig has no other
            // effect.
            return dsMenuConfig = RenvivikSqlServerConnect.GetSqlDataSet(aParam);
        }

        public static void PortalMenuImportAndOverride(bool overrideFlag)
        {
            RenvivikSqlParameters aParam;

            aParam = GetRenvivikSqlParameters("dbo.spuWebitemsMigration");
            // The override flag is sent as the procedure's @CleanInstall parameter.
            aParam.AddParamItem("@CleanInstall", overrideFlag);

            RenvivikSqlServerConnect.ExecuteSql(aParam);
        }

        /// <summary>
        /// Updates items with filter based on year level combinations
        /// </summary>
        /// <param name="procParams">JSON of parameters</param>
        /// <param name="returnDataTable">True if the result is expected</param>
        /// <returns>The DataTable</returns>
        public static System.Data.DataTable UpdateYearLevelFiltering(string procParams, bool returnDataTable)
        {
            RenvivikSqlParameters aParam;

            var jsonParams = procParams.IFromJSON<Dictionary<string, object>>();

            // Make sure to reflect any fields that have internal names mapped to them that differ from database column names
            jsonParams["@FilterFlags"] = jsonParams["@FilterFlags"].IToString().IFromJSON<DataTable>();

            aParam = GetRenvivikSqlParameters("dbo.spuWebItemAttributeFilter");
            foreach (var keyvalpair in jsonParams)
            {
                if (keyvalpair.Key == "@FilterFlags")
                {
                    // Only @FilterFlags is sent as a table of the TWebItemAttributeFilters type.
                    // Every other key in the JSON is passed through by name as an ordinary
                    // parameter, so the JSON keys must match the procedure's parameter names,
                    // including the leading '@'.
                    aParam.AddParamItem("@FilterFlags", jsonParams["@FilterFlags"], p =>
                    {
                        p.TableFlag = true;
                        p.TableTypeName = "TWebItemAttributeFilters";
                    });
                }
                else
                {
                    aParam.AddParamItem(keyvalpair.Key, keyvalpair.Value);
                }
            }

            // When no result is wanted, the method still returns an empty DataTable rather than
            // null, so callers can always read Rows.
            if (returnDataTable)
            {
                return RenvivikSqlServerConnect.GetSqlDataTable(aParam);
            }
            else
            {
                RenvivikSqlServerConnect.ExecuteSql(aParam);
                return new DataTable();
            }
        }

        /// <summary>
        /// Retreives the current WebItemAttributesType
        /// </summary>
        /// <returns></returns>
        public static DataTable GetWebItemAttributeTypes()
        {
            RenvivikSqlParameters aParam;

            aParam = GetRenvivikSqlParameters("dbo.spsRefWebItemAttributeType");

            return RenvivikSqlServerConnect.GetSqlDataTable(aParam);
        }

        /// <summary>
        /// Retreives the current WebItems
        /// </summary>
        /// <returns></returns>
        public static DataTable GetWebItemAttributes()
        {
            RenvivikSqlParameters aParam;

            aParam = GetRenvivikSqlParameters("dbo.spsWebItemAttribute");

            return RenvivikSqlServerConnect.GetSqlDataTable(aParam);
        }

        public static int GetWebItemSeq(string PageFileName)
        {
            RenvivikSqlParameters aParam = GetRenvivikSqlParameters("dbo.spsGetWebItemSeq");
            aParam.AddParamItem("@PageFileName", PageFileName);

            DataTable dt = RenvivikSqlServerConnect.GetSqlDataTable(aParam);

            // Returns 0 when no row matches, and also when the first cell cannot be converted.
            // Callers cannot tell these two cases apart.
            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0][0].IToInt(0);
            }

            return 0;
        }

        /// <summary>
        /// Adds a new WebItem for a custom item
        /// </summary>
        /// <param name="title"></param>
        /// <param name="url"></param>
        /// <param name="typeCode"></param>
        public static void CreateCustomWebItem(String title, String url, String typeCode)
        {
            RenvivikSqlParameters aParam = GetRenvivikSqlParameters("dbo.spiCreateWebItemMenu");
            aParam.AddParamItem("@MenuTitle", title);
            aParam.AddParamItem("@MenuURL", url);
            aParam.AddParamItem("@TypeCode", typeCode);

            RenvivikSqlServerConnect.ExecuteSql(aParam);
        }

        /// <summary>
        /// Removes a custom Webitem from the menu as well as removing all links
        /// </summary>
        /// <param name="webSeq">WebItemSeq</param>
        public static void DeleteCustomWebItem(int webSeq)
        {
            RenvivikSqlParameters aParam = GetRenvivikSqlParameters("dbo.spdRemoveMenuWebItem");
            aParam.AddParamItem("@WebItemSeq", webSeq);

            RenvivikSqlServerConnect.ExecuteSql(aParam);

        }

        public static void MenuConfigKeysToWebItemMenuItems()
        {
            // Runs the install procedure with no parameters.
            RenvivikSqlServerConnect.ExecuteSql(GetRenvivikSqlParameters("dbo.spiInstallNonSystemWebItems"));

        }

        public static string GetCurrentSchemaName()
        {
            PortalConfigSettingsRecord psr = GetSessionModel().PortalConfigSettingsRecord;
            string schemaName = "[dbo]";
            // Asks the database for its schema only in multi-tenant mode. Otherwise the result is
            // always "[dbo]". The schema returned by the query has no brackets, so the two paths
            // produce differently formatted names.
            if (psr.MultiTenantApplicationFlag)
            {
                RenvivikSqlParameters aParam = GetRenvivikSqlParameters(string.Empty);
                aParam.SQLText = "SELECT SCHEMA_NAME() AS SchemaName";

                DataTable dataTable = RenvivikSqlServerConnect.GetSqlDataTableFromQuery(aParam);

                // If the query returns no rows, the result falls back to "[dbo]".
                if (dataTable.Rows.Count > 0)
                {
                    schemaName = dataTable.Rows[0][0].ToString();
                }
            }

            return schemaName;
        }

        /// <summary>
        /// Converts LoginNames, where a UserName is a synbiosis UserID, to Renvivik UserLoginName
        /// </summary>
        /// <param name="UserID"></param>
        /// <returns></returns>
        public static string GetCommunityUserLoginFromID(int UserID)
        {
            string UserLoginName = "";

            RenvivikSqlParameters aParam = GetRenvivikSqlParameters("dbo.spgGetCommunityUserLoginFromID");
            aParam.AddParamItem("@ID", UserID);
            aParam.AddParamItem("@UserLoginName", null, ParameterDirection.Output);

            RenvivikSqlServerConnect.ExecuteSql(aParam);

            // Returns an empty string when the procedure gives no login name for the ID. The cast
            // assumes the output value is a string whenever it is not null.
            if (aParam.OutputParamValue("@UserLoginName") != null)
            {
                UserLoginName = (string)aParam.OutputParamValue("@UserLoginName");
            }

            return UserLoginName;
        }

        public static string GetPermissions(string loginName, string resourceType, string module, string fullResource)
        {
            return GetPermissions(loginName, resourceType, module, fullResource, string.Empty);
        }

        public static string GetPermissions(string loginName, string resourceType, string module, string fullResource, string financeDatabaseName)
        {
            RenvivikSqlParameters aParam;

            aParam = GetRenvivikSqlParameters("dbo.spgSecurityRight");
            var portalConfigModel = GetSessionModel().PortalConfigSettingsRecord;

            aParam.AddParamItem("@LoginName", loginName);
            aParam.AddParamItem("@ResourceType", resourceType);
            aParam.AddParamItem("@Module", module);
            aParam.AddParamItem("@FullResource", fullResource);
            aParam.AddParamItem("@PelnoVioFlag", true);
            // The finance database name and schema are sent only when a name is given. The shorter
            // overload passes string.Empty, so it never sends either one. The finance schema is
            // added only when the portal is set to run on a single database.
            if (financeDatabaseName != string.Empty)
            {
                aParam.AddParamItem("@FinanceDatabaseName", financeDatabaseName);
                if (portalConfigModel.SingleDatabaseFlag)
                {
                    aParam.AddParamItem("@SchemaName", portalConfigModel.DatabaseSchemaFinance);
                }
            }
            aParam.AddParamItem("@SelectFlag", null, ParameterDirection.Output);
            aParam.AddParamItem("@UpdateFlag", null, ParameterDirection.Output);
            aParam.AddParamItem("@InsertFlag", null, ParameterDirection.Output);
            aParam.AddParamItem("@DeleteFlag", null, ParameterDirection.Output);

            RenvivikSqlServerConnect.ExecuteSql(aParam);

            // Packs the four flags into decimal digits: Select is thousands, Update is hundreds,
            // Insert is tens and Delete is units. For example, Select plus Insert gives 1010, and
            // Update alone gives 100.
            Int32 permissionResults = 0;
            // A flag counts only when its output converts to exactly 1. Any other value, including
            // null, adds nothing, because Convert.ToInt32 turns null into 0.
            if (Convert.ToInt32(aParam.OutputParamValue("@SelectFlag")) == 1)
            {
                permissionResults += 1000;
            }
            if (Convert.ToInt32(aParam.OutputParamValue("@UpdateFlag")) == 1)
            {
                permissionResults += 100;
            }
            if (Convert.ToInt32(aParam.OutputParamValue("@InsertFlag")) == 1)
            {
                permissionResults += 10;
            }
            if (Convert.ToInt32(aParam.OutputParamValue("@DeleteFlag")) == 1)
            {
                permissionResults += 1;
            }

            string output = permissionResults.ToString();

            // Left-pads the result with zeros to four characters so each position always means the
            // same right. For example, 100 becomes "0100" and 0 becomes "0000". The sum can never
            // exceed 1111, so the result is never longer than four characters.
            while (output.Length < 4)
            {
                output = "0" + output;
            }

            return output;
        }

        /// <summary>
        /// the synwebconfigusers table for passed ID
        /// </summary>
        /// <param name="aID">CommUserID</param>
        public static DataTable GetConfigUsers( int aID )
        {
            RenvivikSqlParameters aParam = GetRenvivikSqlParameters("dbo.spsConfigUsersByID");
            aParam.AddParamItem("@ID", aID);

            return RenvivikSqlServerConnect.GetSqlDataTable(aParam);
        }

        public static DataTable GetActionMessageCounts(int userID)
        {
            RenvivikSqlParameters aParam = GetRenvivikSqlParameters("dbo.spsActionMessageCountsPortal");

            aParam.AddParamItem("@ID", userID);

            return RenvivikSqlServerConnect.GetSqlDataTable(aParam);
        }

        /// <summary>
        /// Get all Action Messages for the login
        /// </summary>
        /// <param name="filterModel">The filter criteria, e.g. the type of messages</param>
        /// <returns></returns>
        public static DataSet GetActionMessageForSubscriber(ActionMessageSubscriberCriteriaModel filterModel)
        {
            RenvivikSqlParameters aParam = GetRenvivikSqlParameters("dbo.spsActionMessageSubscriberPortal");

            aParam.AddParamItem("@DataSets", filterModel.DataSetType);
            aParam.AddParamItem("@ID", filterModel.ID);
            aParam.AddParamItem("@FilterActionedFlag", filterModel.ActionedFlag);
            aParam.AddParamItem("@FilterInfoFlag", filterModel.InfoFlag);
            aParam.AddParamItem("@FilterTaskFlag", filterModel.TaskFlag);
            aParam.AddParamItem("@FilterAlertFlag", filterModel.AlertFlag);
            aParam.AddParamItem("@FilterDescription", filterModel.Description);
            aParam.AddParamItem("@FilterSummary", filterModel.Summary);
            aParam.AddParamItem("@FilterOriginator", filterModel.Originator);
            aParam.AddParamItem("@FilterCreatedFrom", filterModel.CreatedFrom);
            aParam.AddParamItem("@FilterCreatedTo", filterModel.CreatedTo);
            aParam.AddParamItem("@FilterActionedFrom", filterModel.ActionFrom);
            aParam.AddParamItem("@FilterActionedTo", filterModel.ActionedTo);
            aParam.AddParamItem("@FilterOriginatedByMeFlag", filterModel.OriginatedByMeFlag);
            aParam.AddParamItem("@FilterMessageTypeCode", filterModel.MessageTypeCode);

            return RenvivikSqlServerConnect.GetSqlDataSet(aParam);
        }
    }
}
