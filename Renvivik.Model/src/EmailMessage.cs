/*
 * Extends MailMessage with a recipients DataTable, the name of its email column, an error message
 * and a dictionary of failed recipients, for code that sends the message and reports on it.
 */
using System.Collections.Generic;
using System.Data;
using System.Net.Mail;

namespace Renvivik.Model
{
    public class EmailMessage : MailMessage
    {
        private DataTable m_RecipientsDataTable;
        private string m_RecipientEmailColumnName;
        private string m_ErrorMessage;
        private Dictionary<string, string> m_FailedRecipientsDictionary;

        public EmailMessage()
        {
            this.m_FailedRecipientsDictionary = new Dictionary<string, string>();
        }

        public System.Data.DataTable RecipientsDataTable
        {
            get { return m_RecipientsDataTable; }
            set { m_RecipientsDataTable = value; }
        }

        public string RecipientEmailColumnName
        {
            get { return m_RecipientEmailColumnName; }
            set { m_RecipientEmailColumnName = value; }
        }


        public string ErrorMessage
        {
            get { return m_ErrorMessage; }
            set { m_ErrorMessage = value; }
        }

        /// <summary>
        /// This property is read-only and its dictionary is created in the constructor, so it is
        /// never null and callers fill that same instance instead of replacing it.
        /// </summary>
        public Dictionary<string, string> FailedRecipientsDictionary
        {
            get { return m_FailedRecipientsDictionary; }
        }
    }
}
