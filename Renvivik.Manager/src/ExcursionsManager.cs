using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Mail;
using System.Security.Cryptography.X509Certificates;
using Renvivik.Common;
using Renvivik.Database;
using Renvivik.Extensions;
using Renvivik.Model;
using Renvivik.Model.EmailAndCorrespondence;
using Renvivik.Utilities;
using static Renvivik.Common.RenvivikCommon;

namespace Renvivik.Manager
{
    /// <summary>
    /// Result of a notification run; numberOfFailedEmails also counts RALBETO sends and recipients
    /// skipped for a missing address.
    /// </summary>
    public class ExcursionNotificationMessage
    {
        public int numberOfEmailsSent { get; set; }
        public int numberOfFailedEmails { get; set; }
        public string failedMessage { get; set; }
        public string messageStats { get; set; }
        public bool isSendingRALBETO { get; set; }
    }

    public static class ExcursionsManager
    {
        /// <summary>
        /// Module code stamped on every Community Correspondence record created by this class.
        /// </summary>
        const string __ExcursionModuleCode = "EVTEXC";

        /// <summary>
        /// Recipient text stored on the correspondence header when a run targets more than one
        /// recipient.
        /// </summary>
        const string __multipleRecipients = "<Multiple Recipients>";

        public static string CURRENTATTENDEE_STATUS_NOSTATUS = "NOSTATUS";
        
        

        /// <summary>
        /// Empty attendeeType and statusCode are passed through unchanged; ConstitsCSV narrows the
        /// constituent types and NoConsentStatusOnly limits results to attendees without a consent
        /// status.
        /// </summary>
        public static DataTable GetAttendees(int eventsSeq, string attendeeType, string statusCode, string ConstitsCSV = "", bool NoConsentStatusOnly = false)
        {
            return DataAccessManager.GetExcursionAttendees(eventsSeq, attendeeType, statusCode, ConstitsCSV, NoConsentStatusOnly);
        }

        public static DataSet GetAbsences(int eventsSeq, string attendingStatuscode, bool? isAbsenceEventCreatedFlag)
        {
            return DataAccessManager.GetExcursionAbsences(eventsSeq, attendingStatuscode, isAbsenceEventCreatedFlag);
        }

        public static DataTable GetEventApprovalProcessActivity(int eventsSeq)
        {
            return DataAccessManager.GetEventApprovalProcessActivity(eventsSeq);
        }

        public static DataTable GetStaffAndAssistants(int eventsSeq)
        {
            return DataAccessManager.GetExcursionStaffAndAssistants(eventsSeq);
        }

        /// <summary>
        /// Select recipients with appropriate status on the excursion and send email notifications according to notification type
        /// </summary>
        public static ExcursionNotificationMessage SendNotifications(int eventsSeq, string notificationType, string emailSubject, string notificationText, string ralbetoDomain, bool isRALBETOMode, string emailUserName, string emailPassword)
        {
            // Stays null on the reminder path when no ATTEND status is defined; the IAny check
            // below must then treat null as empty.
            DataTable dtAttendees = null;
            DataTable dtRecepients;
            string paramsIDs = "";
            string classificationCode = "";
            // -1 means no correspondence header exists yet; it is created lazily after the first
            // successful send so a run that fails entirely leaves no header.
            int communityCorrespondenceSeq = -1;

            #region master id

            //We Grab the User ID of the person making the request
            int loggedInUserID = LoginManager.GetUserID();

            //We Use the UserID to Grab the email address of the person making the request.
            string sfrom = CommunityManager.GetUserEmail(loggedInUserID);
            string recipientAddress = string.Empty;

            #endregion

            //Build Attendee Recipient List
            ExcursionNotificationMessage message = new ExcursionNotificationMessage();
            message.numberOfEmailsSent = 0;
            message.numberOfFailedEmails = 0;
            message.failedMessage = string.Empty;
            message.isSendingRALBETO = isRALBETOMode;

            

            // get the code for the communityCorrespondence class
            DataTable corrTypes = DataAccessManager.GetDocumentClassificationCode("ExcursionEmail");
            // If no classification matches "ExcursionEmail", the code stays empty and the
            // correspondence is saved without one.
            if (corrTypes.Rows.Count > 0)
            {
                classificationCode = corrTypes.Rows[0]["Code"].IToString();
            }

            // notificationType is compared case-sensitively; any value other than "consent" or
            // "announcement" is handled as a reminder.
            if (notificationType == "consent")
            {
                // Consent goes only to student types @SC and @SF that do not yet have a consent
                // status.
                dtAttendees = GetAttendees(eventsSeq, "", "", "@SC,@SF", true);

                if (!dtAttendees.IAny())
                {
                    throw new Exception("No consent messages could be sent as there are no current or future student attendees who require notification.");
                }
            }
            else if (notificationType == "announcement")
            {
                // An empty announcement audience is not an error here; it falls through to the "No
                // attendees found" message and is still logged.
                dtAttendees = GetAttendees(eventsSeq, "", "", "", false);
            }
            else
            {
                //reminder
                string attendingStatus = "";

                // The attending status code differs per site, so it is found through its
                // SynergyMeaning rather than hard-coded.
                DataRow[] dra = LookupTableManager.GetLookupCommunityCurrEventStatus().Select("SynergyMeaning = 'ATTEND'");
                if (dra.Length > 0)
                {
                    attendingStatus = dra[0]["Code"].IToString();
                    dtAttendees = GetAttendees(eventsSeq, "", attendingStatus);
                }

                if (!dtAttendees.IAny())
                {
                    throw new Exception("No Reminder messages could be sent as no attendee's with the correct status could be located for this notification.");
                }
            }

            // IDs are collected as CSV for the template call; an empty string skips sending.
            if (dtAttendees.IGotRows())
            {
                //Only get the people who ARE Set to Active. We dont want people who are set to Inactive to recieve emails.
                paramsIDs = dtAttendees.IToCSV("ID");
            }

            /// 
            /// We Dont all have EMAIL Auth Turned on.  It could be off to be using NTLM or Windows Login Flow - Use the users Email without password to send Emails.
            ///            
            if ((isRALBETOMode ? EmailManager.GetRALBETOAuthentication() : EmailManager.GetEmailAuthentication()) == EmailManager.TEmailAuth.None)
            {
                // With authentication off, credentials are blanked so the mail layer does not try
                // to log in with them.
                emailUserName = "";
                emailPassword = "";
            }

            /// Get the Recipients and Message that is stored in Ref File Tables.
            if (paramsIDs != "")
            {
                bool validateRALBETONumberFlag = false;
                bool CustomiseRecipientMessageFlag = false;

                //Get Email Details
                string sender = sfrom;
                // The caller's subject is replaced in RALBETO mode, so every RALBETO run uses this fixed
                // subject.
                emailSubject = isRALBETOMode ? "Excursion Notification" : emailSubject;

                // The final argument is true for email and false for RALBETO; the template returns one
                // row per recipient with the subject and body already merged.
                dtRecepients = QUATAVIOEmailManager.ReturnRecipientDataInEmailTempalte(paramsIDs, notificationText, emailSubject, validateRALBETONumberFlag, CustomiseRecipientMessageFlag, true, ralbetoDomain, !isRALBETOMode);
                if (!dtRecepients.IAny())
                {
                    //Ut oh something really bad has happened, we might need to raise a syn exception.
                    throw new Exception("Failed to send message(s), Template process could not load contacts. (ExcursionManager.ExcursionNotificationMessage)");
                }

                //If we have more than 1 recipient we must send a generic Community Correspondence
                var addressTo = dtRecepients.Rows.Count > 1
                    ? __multipleRecipients
                    : dtRecepients.Rows[0]["AddressTo"].IToString("unknown");

                // Without a sender address nothing is sent, but the run is still logged below.
                if (!String.IsNullOrEmpty(sender))
                {
                    //Valid Senders Exist
                    /// Send our emails.
                    if (dtRecepients.IGotRows())
                    {
                        // The multi-recipient header is shared, yet each row gets its own message,
                        // so every recipient receives a separate send.
                        foreach (DataRow dr in dtRecepients.Rows)
                        {
                            //important to keep reinitialising the email messsage:
                            //otherwise existing emails will be attached to the same email message and sent over again!
                            RenvivikEmailMessage smm = new RenvivikEmailMessage();

                            //We get ourselves a from..
                            //Save the personal email into our list for sending and logging.
                            smm.Sender = new MailAddress(sender, CommunityManager.GetNameInternal(loggedInUserID));

                            //Build our sender email.
                            smm.From = new MailAddress(sfrom);

                            string message1 = dr["emailMessage"].ToString();
                            // The HTML flag is detected from each row's merged body, so recipients
                            // in one run may get different formats.
                            smm.IsBodyHtml = RenvivikHtmlUtils.IIsHtml(message1);



                            // CCMyself copies the sender, and that CC list is what gets stored on
                            // the correspondence header.
                            smm.EmailCopyOptions = RenvivikEmailMessage.CopyOptions.CCMyself;
                            smm.EmailUserName = emailUserName;
                            smm.EmailPassword = emailPassword;
                            smm.RedirectToSentPage = false;

                            smm.Subject = dr["emailSubject"].ToString();
                            smm.Body = dr["emailMessage"].ToString();

                            if (!isRALBETOMode)
                            {
                                // make sure there is actually a valid email address to reply to
                                if (string.IsNullOrEmpty(dr["AddressTo"].ToString()))
                                {
                                    message.numberOfFailedEmails++;
                                    // build message for failed recipients
                                    message.failedMessage += $"<li>Skipped sending to {dr["msgTo"].ToString()}. {"No email address specified for recipient."}</li>";
                                    // A missing address counts as a failure and skips the send; no
                                    // correspondence recipient row is written for it.
                                    continue;
                                }
                                recipientAddress = dr["AddressTo"].ToString();
                            }
                            else
                            {
                                // make sure there is actually a valid mobile phone number to send to
                                recipientAddress = dr["RALBETOTo"].ToString();

                                if (string.IsNullOrEmpty(recipientAddress))
                                {
                                    message.numberOfFailedEmails++;
                                    // build message for failed recipients
                                    message.failedMessage += $"<li>Skipped sending to {dr["msgTo"].ToString()}. {"No mobile number specified for recipient."}</li>";
                                    continue;
                                }
                                recipientAddress = dr["RALBETOTo"].ToString();
                            }

                            // One address per message: the email address or the RALBETO number chosen
                            // above.
                            smm.AddAddresses(recipientAddress);

                            if (EmailManager.SendEmail(smm, true, isRALBETOMode))
                            {
                                // The header is built from the first successful message, so its
                                // subject and content are that recipient's merged text.
                                if (communityCorrespondenceSeq == -1)
                                {
                                    // after sending the first message create a Community Correspondence
                                    CommunityCorrespondenceModel m = new CommunityCorrespondenceModel();
                                    m.Type = CorrespondenceTypes.G.ToString();
                                    m.Module = __ExcursionModuleCode;
                                    m.Subject = smm.Subject;
                                    m.Content = smm.Body;
                                    m.SenderEmail = smm.From.Address;
                                    m.Cc = smm.CC.IToCsv();
                                    m.Bcc = smm.Bcc.IToCsv();
                                    m.ClassificationCode = classificationCode;
                                    m.SenderID = loggedInUserID;
                                    m.Recipients = addressTo;

                                    communityCorrespondenceSeq = QUATAVIOEmailManager.AddCommunityCorrespondence(m);
                                    // Throwing here ends the run after one message has already
                                    // gone out, and the notification log is not written.
                                    if (communityCorrespondenceSeq < 1)
                                    {
                                        throw new Exception("Creating a Community Correspondence recored failed as it didn't return valid sequence number. (ExcursionManager.ExcursionNotificationMessage)");
                                    }
                                }

                                // tie the current recipient to the Community Correspondence record
                                CommunityCorrespondenceRecipientsModel mRec = new CommunityCorrespondenceRecipientsModel();
                                mRec.CommunityCorrespondenceSeq = communityCorrespondenceSeq;
                                mRec.RecipientID = dr["ID"].IToInt();
                                // Only one of phone or email is filled, matching the mode of the
                                // run.
                                mRec.RecipientPhoneNo = isRALBETOMode? smm.To.IToCsv() : string.Empty;
                                mRec.RecipientEmail = !isRALBETOMode ? smm.To.IToCsv() : string.Empty;
                                mRec.Subject = smm.Subject;
                                mRec.Content = smm.Body;
                                mRec.SentFlag = true;

                                QUATAVIOEmailManager.AddCommunityCorrespondenceRecipients(mRec);

                                // Update the total no of emails sent.
                                message.numberOfEmailsSent++;
                            }
                            else
                            {
                                // Update the total no of emails which new style failed
                                message.numberOfFailedEmails++;

                                // there may be individual failures even if the response is false
                                string individualFailures = "";
                                // The failure dictionary can hold per-address detail even when the
                                // send as a whole is reported as failed.
                                if (smm.FailedRecipientsDictionary.IAny())
                                {
                                    individualFailures = " " + string.Join("<br />", smm.FailedRecipientsDictionary.Values);
                                }

                                // build message for failed recipients
                                message.failedMessage += $"<li>Error sending to {smm.To}. {smm.ErrorMessage}{individualFailures}</li>";
                            };
                            // Disposed at the end of every iteration; the continue paths above
                            // skip this call.
                            smm.Dispose();
                        }
                    }
                }
                else
                {
                    message.failedMessage += "No email address specified for logged in user.";
                }
            }
            else
            {
                message.failedMessage += "No attendees found to send this notification. Notification not sent.";
            }

            // messageStats is never set before this, so it begins as an empty string followed by
            // the failure list.
            if (!message.failedMessage.IIsNullOrEmpty(true))
            {
                message.messageStats = $"{message.messageStats}\nMessage:\n{message.failedMessage}";
            }

            // Log this notification activity.
            DataAccessManager.InsertNotificationLog(eventsSeq, notificationText, DateTime.Now,
                notificationType, isRALBETOMode ? (int)NotificationContactOptions.RALBETO : (int)NotificationContactOptions.CurrentLoggedInIndividual, loggedInUserID, message.messageStats,
                message.numberOfEmailsSent, message.numberOfFailedEmails);

            return message;
        }

        /// <summary>
        /// Get a list of EventGroups that the attendee belongs to
        /// </summary>
        /// <returns>Datatable</returns>
        /// 
        public static DataTable GetAttendeeEventGroups(int eventsSeq, int attendeeID)
        {
            return DataAccessManager.GetAttendeeEventGroups(eventsSeq, attendeeID);
        }

        /// <summary>
        /// Get a list of Event Abilities for the attendee
        /// </summary>
        /// <returns>Datatable</returns>
        public static DataTable GetAttendeeEventAbilities(int attendeeID)
        {
            // A null event sequence returns abilities that are not tied to one event.
            return GetAttendeeEventAbilities(attendeeID, null);
        }

        /// <summary>
        /// Get a list of Event Abilities for the attendee
        /// </summary>
        /// <param name="eventsSeq">EventsSeq is optional</param>
        /// <returns>Datatable</returns>
        public static DataTable GetAttendeeEventAbilities(int attendeeID, int? eventsSeq)
        {
            return DataAccessManager.GetAttendeeEventAbilities(attendeeID, eventsSeq);
        }

        public static DataTable GetAttendeeEventImmunisations(int attendeeID, int eventsSeq)
        {
            return DataAccessManager.GetAttendeeEventImmunisations(attendeeID, eventsSeq);
        }

        public static DataTable GetAttendeeEventMedicalCondition(int attendeeID)
        {
            return DataAccessManager.GetAttendeeEventMedicalCondition(attendeeID);
        }

        public static DataTable GetNotificationLog(string notificationType, int eventsSeq)
        {
            return DataAccessManager.GetNotificationLog(notificationType, eventsSeq);
        }

        /// <summary>
        /// Get Event Master Consent
        /// </summary>
        /// <returns></returns>
        public static DataTable GetEventConsent(int eventsSeq, bool overallFlag = true)
        {
            return DataAccessManager.GetEventConsent(eventsSeq, overallFlag);
        }

        /// <summary>
        /// Store an Event Consent
        /// </summary>
        public static void InsertEventConsent(EventConsentModel m)
        {
            DataAccessManager.InsertEventConsent(m);
        }

        /// <summary>
        /// Update an Event Consent
        /// </summary>
        public static void UpdateEventConsent(EventConsentModel m)
        {
            DataAccessManager.UpdateEventConsent(m);
        }

        /// <summary>
        /// Get Consent Description
        /// </summary>
        public static DataTable GetConsentDescription(bool showOverallConsentFlag)
        {
            return DataAccessManager.GetConsentDescription(showOverallConsentFlag);
        }

        /// <summary>
        /// API CALL to update when attendee agrees and confirms details are passed in as per EventConfirmationModel
        /// </summary>
        public static bool UpdateEventConfirmationFlag(EventConfirmationModel e)
        {
            return DataAccessManager.UpdateEventConfirmationFlag(e);
        }

        /// <summary>
        /// Delete an Event Consent
        /// </summary>
        public static void DeleteEventConsent(int eventConsentSeq)
        {
            DataAccessManager.DeleteEventConsent(eventConsentSeq);
        }

        /// <summary>
        /// get all required resources for this event sequence
        /// </summary>
        /// <param name="EventsSeq"></param>
        /// <returns></returns>
        public static DataTable GetRequiredResources(int EventsSeq)
        {
            return DataAccessManager.GetRequiredResources(EventsSeq);
        }

        /// <summary>
        /// reset user status and remove attendence in case of risk assesment adverse response on a medical condition
        /// </summary>
        /// <param name="procParms"></param>
        public static void UpdateUpdateOfDetails(ExcursionModel procParms)
        {
            DataAccessManager.UpdateUpdateOfDetails(procParms);
        }

        /// <summary>
        /// Get details required for resetting user status
        /// </summary>
        /// <param name="eventsSeq"></param>
        public static DataTable SelectUpdateOfDetails(int eventsSeq)
        {
            return DataAccessManager.SelectUpdateOfDetails(eventsSeq);
        }

        /// <summary>
        /// update user required flags for transportation and stay equipment
        /// </summary>
        /// <param name="gridName"></param>
        /// <param name="eventSeq"></param>
        public static void UpdateUpdateOfDetailsSpecialFlags(string gridName, int eventSeq, string requiredFlag)
        {
            DataAccessManager.UpdateUpdateOfDetailsSpecialFlags(gridName, eventSeq, requiredFlag);
        }

        /// <summary>
        /// remove user required flags for transportation and stay equipment
        /// </summary>
        /// <param name="gridName"></param>
        /// <param name="eventSeq"></param>
        public static void DeleteUpdateOfDetailsSpecialFlags(string gridName, int eventSeq)
        {
            DataAccessManager.DeleteUpdateOfDetailsSpecialFlags(gridName, eventSeq);
        }


        /// <summary>
        /// Copy Excursion 
        /// </summary>
        public static int CopyExcursion(ExcursionCopyModel copyExcursion)
        {
            return DataAccessManager.CopyExcursion(copyExcursion);
        }
    }
}
