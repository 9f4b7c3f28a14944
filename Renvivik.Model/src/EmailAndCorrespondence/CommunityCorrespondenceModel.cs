/*
 * Two correspondence shapes: an outgoing message with sender, classification and addressee lists,
 * and a per-recipient row tied to a correspondence sequence with its own content and sent flag.
 */
using System;

namespace Renvivik.Model.EmailAndCorrespondence
{
    public class CommunityCorrespondenceModel
    {
        public string Type { get; set; }
        public string Module { get; set; }
        public string Subject { get; set; }
        public string Content { get; set; }
        public int SenderID { get; set; }
        public string SenderEmail { get; set; }
        public string Cc { get; set; }
        public string Bcc { get; set; }
        /// <summary>
        /// Recipients, Cc and Bcc are single strings, and their list format is left to whatever
        /// code fills them.
        /// </summary>
        public string Recipients { get; set; }
        public string ClassificationCode { get; set; }
    }

    public class CommunityCorrespondenceRecipientsModel
    {
        public int CommunityCorrespondenceSeq {get;set;}
        public int RecipientID { get; set; }
        public string RecipientPhoneNo { get; set; }
        public string RecipientEmail { get; set; }
        public string Subject { get; set; }
        public string Content { get; set; }
        public bool SentFlag { get; set; }
    }
}
