/*
 * Wraps the data calls for parent-teacher interview sessions, slots and appointments, and builds
 * and emails a user's interview schedule. Several methods pass their arguments straight to
 * SynComPortDataAccessManager, while others reduce the returned table to one value and fall back
 * to a fixed default when no row comes back. EmailPTISchedule reads the cycle code from the cache,
 * loads the signed-in user's schedule, renders it with RenderInterviewSchedule and sends it.
 * Rendering and sending both choose HTML or plain text by parsing the configured email body in
 * TemplateIsHtml.
 */
using System;
using System.Data;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using Renvivik.Database;
using Renvivik.Extensions;
using Renvivik.Model;

namespace Renvivik.CalnoNor.Manager
{
    public static class PTIManager
    {

        /// <summary>
        /// Cache key that EmailPTISchedule reads to find the interview cycle whose schedule it
        /// mails.
        /// </summary>
        public const string CycleCodeCacheKey = "Current_PTI_CycleCode";

        public static DataTable GetPTIInterviewSessionsDataTable(string cycleCode)
        {
            return SynComPortDataAccessManager.GetPTIInterviewSessionsDataTable(cycleCode);
        }

        public static DataTable GetPTIInterviewsDataTable(int ptiSessionSeq, int studentID, int contactID)
        {
            return SynComPortDataAccessManager.GetPTIInterviewsDataTable(ptiSessionSeq, studentID, contactID);
        }

        public static DataTable GetPTICyclesForContactDataTable(int studentID, int fileYear, DateTime startDate)
        {
            return SynComPortDataAccessManager.GetPTICyclesForContactDataTable(studentID, fileYear, startDate);
        }

        public static DataTable GetPTInterviewContactScheduleDataTable(string ptiCycleCode, int studentID, int contactID)
        {
            return SynComPortDataAccessManager.GetPTInterviewContactScheduleDataTable(ptiCycleCode, studentID, contactID);
        }


        /// <summary>
        /// The clash sequence comes back through the out parameter, alongside the returned message
        /// text.
        /// </summary>
        public static string GetPTInterviewClashMessage(int slotSeq, int staffID, int contactID, int id, out int clashSeq)
        {
            return SynComPortDataAccessManager.GetPTInterviewClashMessage(slotSeq, staffID, contactID, id, out clashSeq);
        }

        public static string InsertAppointment(int slotSeq, int staffID, int contactID, int studentID)
        {
            return SynComPortDataAccessManager.InsertAppointment(slotSeq, staffID, contactID, studentID);
        }

        public static void DeleteAppointment(int slotSeq, int staffID)
        {
            SynComPortDataAccessManager.DeleteAppointment(slotSeq, staffID);
        }

        /// <summary>
        /// Returns the configured "another user has altered this time slot" message when the lookup
        /// returns any row, and an empty string when it returns none, so callers can treat an empty
        /// result as no clash.
        /// </summary>
        public static string CheckForSameClashes(int sesSlotSeq, int staffID)
        {
            string dbMessage = string.Empty;

            if (SynComPortDataAccessManager.CheckForSameClashes(sesSlotSeq, staffID).Rows.Count > 0)
            {
                dbMessage = ConfigManager.GetPTIAnotherUserHasAlteredTimeSlotPleaseRefreshMessage();
            }

            return dbMessage;
        }
        /// <summary>
        /// Returns the StaffID of the first matching row, or -1 when the contact has no booking in
        /// that slot.
        /// </summary>
        public static int GetTimeBookedStaffID(int contactID, int slotSeq)
        {
            int returnValue = -1;

            DataTable dt = SynComPortDataAccessManager.GetTimeBookedDataTable(contactID, slotSeq);

            if (dt.Rows.Count > 0)
                returnValue = Convert.ToInt32(dt.Rows[0]["StaffID"]);

            return returnValue;
        }

        /// <summary>
        /// The count is the number of rows the query returns, not a value read from a column.
        /// </summary>
        public static int GetCycCount(int studentID, int fileYear, DateTime startDate)
        {
            return SynComPortDataAccessManager.GetCycCount(studentID, fileYear, startDate).Rows.Count;
        }

        /// <summary>
        /// DateTime.MinValue is returned when the slot is not found, so callers must check for it
        /// before using the time.
        /// </summary>
        public static DateTime GetTimeByPTISeq(int ptiSessionSlotSeq, int ptiSessionSeq)
        {
            DataTable dt = SynComPortDataAccessManager.GetPTInterviewSessionSlotsDataTable(ptiSessionSlotSeq, ptiSessionSeq);
            DateTime returnValue = DateTime.MinValue;
            if (dt.Rows.Count > 0)
            {
                returnValue = Convert.ToDateTime(dt.Rows[0]["TimeStart"]);
            }

            return returnValue;
        }

        /// <summary>
        /// Despite the name, this returns only the ID column of the first matching row, or 0 when
        /// there is none.
        /// </summary>
        public static int GetPTIInterviewStaffSlotDataTable(int ptiSessionSlotSeq, int staffID)
        {
            int returnValue = 0;
            DataTable dt = SynComPortDataAccessManager.GetPTIInterviewStaffSlotDataTable(ptiSessionSlotSeq, staffID);
            if (dt.Rows.Count > 0)
            {
                returnValue = Convert.ToInt32(dt.Rows[0]["ID"]);
            }

            return returnValue;
        }

        /// <summary>
        /// Builds the email body as lines: a salutation line, then the configured intro text, then
        /// one line per row's ScheduleLine column.
        /// </summary>
        public static string RenderInterviewSchedule(DataTable dt, bool EmailBodyTemplateIsHtml = false)
        {
             
            
            // HTML mode adds "<br />" after each line, because HTML rendering ignores the line
            // breaks that AppendLine writes.
            EmailBodyTemplateIsHtml = TemplateIsHtml();


            var sb = new StringBuilder();


            // We need to account for the mailing header or lack of one 
            if (GetInterviewsMailingFormat())
                sb.AppendLine(CommunityManager.GetCommunityNameByID(SynComPortSessionManager.Model.CurrentLoggedInUserID, "MailSalutationPrimary"));
            else
                sb.AppendLine(CommunityManager.GetCommunityNameByID(SynComPortSessionManager.Model.CurrentLoggedInUserID, ""));

            if (EmailBodyTemplateIsHtml)
                sb.AppendLine(GetInterviewsEmailBody() + "<br /><br />");
            else
                sb.AppendLine(GetInterviewsEmailBody());


            // Rows are emitted in the order the DataTable already holds them; no sorting happens
            // here.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow dr = dt.Rows[i];

                if (EmailBodyTemplateIsHtml)
                    sb.AppendLine(dr["ScheduleLine"].IToString("") + "<br />");
                else
                    sb.AppendLine(dr["ScheduleLine"].IToString(""));
            }

            return sb.ToString();
        }

        /// <summary>
        /// Throws if the mail server is not configured or if sending fails, so callers must catch
        /// exceptions to report errors to the user.
        /// </summary>
        public static void EmailPTISchedule(string[] emails)
        {
            string errorMessage = string.Empty; 
            if (!EmailManager.IsEmailServerConfigured(out errorMessage))
            {
                
                throw new Exception(errorMessage);
            }

            int studentId = 0;
            int contactId = 0;

            string ptiCycleCode = CacheManager.Get<string>(PTIManager.CycleCodeCacheKey);

            // Only one of the two IDs is set from the logged-in user, and the other stays 0, so
            // the schedule query runs either for a student or for a contact.
            if(CommunityManager.UserIsStudentFlag())
            {
                studentId = LoginManager.GetUserID();
            }
            else
            {
                contactId = LoginManager.GetUserID();
            }
            // Get Schedule 
            string scheduleBody = PTIManager.RenderInterviewSchedule(PTIManager.GetPTInterviewContactScheduleDataTable(ptiCycleCode, studentId, contactId), TemplateIsHtml());
            // One message is built and every address goes into its To list, so all recipients
            // receive a single shared email.
            var message = new RenvivikEmailMessage();

            message.Subject = $"Your parent teacher interview schedule - {ConfigManager.GetSchoolName()}";
            message.Body = scheduleBody;

            string from = ConfigManager.GetOutgoingEmailFromAddress();
            message.From = new System.Net.Mail.MailAddress(from);
            

            // Uses the same TemplateIsHtml check as the rendering step, so the content type
            // matches the "<br />" markup in the body.
            message.IsBodyHtml = TemplateIsHtml();

            foreach(var email in emails)
            {
                message.To.Add(email);
            }

            if (!EmailManager.SendEmail(message))
            {
                throw new Exception("Email(s) could not be sent.");
            }
            
        }

        private static string GetInterviewsEmailBody()
        {
            // Falls back to an empty body when the setting is missing; TemplateIsHtml then treats
            // the template as plain text.
            return ConfigManager.GetConfigValue<string>("PTInterviews|Sessions|Email|Body", "");
        }

        private static bool GetInterviewsMailingFormat()
        {
            // Reads the setting as an int (default "0") and converts it with IToBool;
            // RenderInterviewSchedule uses it to choose the salutation variant.
            return ConfigManager.GetConfigValue<int>("PTInterviews|Sessions|Email|MailingFormat", "0").IToBool();
        }

        /// <summary>
        /// All() is true for a node with no descendants, so an empty document counts as plain text.
        /// </summary>
        private static bool HtmlIsJustText(HtmlAgilityPack.HtmlNode rootNode)
        {
           return rootNode.Descendants().All(n => n.NodeType == HtmlAgilityPack.HtmlNodeType.Text);
        }

        /// <summary>
        /// Parses the configured body with HtmlAgilityPack and treats it as HTML when any node is
        /// not a text node. For example, "Dear parent" gives only a text node and returns false,
        /// "&lt;p&gt;Dear parent&lt;/p&gt;" has an element and returns true, and an empty body
        /// returns false.
        /// </summary>
        public static bool TemplateIsHtml()
        {
            string htmlString = GetInterviewsEmailBody();
            var doc = new HtmlAgilityPack.HtmlDocument();
            doc.LoadHtml(htmlString);
            return !HtmlIsJustText(doc.DocumentNode);
      
        }
    }
}
