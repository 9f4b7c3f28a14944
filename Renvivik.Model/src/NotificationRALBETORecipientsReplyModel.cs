using System;

namespace Renvivik.Model
{
    /// <summary>
    /// Primary model for NotificationRALBETORecipientsReply table
    /// </summary>
    public class NotificationRALBETORecipientsReplyModel
    {
        /// <summary>
        /// Primary key (Generated)
        /// </summary>
        public int NotificationCorrespondenceRecipientsReplySeq { get; set; }
        /// <summary>
        /// Foreign Key (IN) to Notification Correspondence Recipients
        /// </summary>
        public int NotificationCorrespondenceRecipientsSeq { get; set; }
        /// <summary>
        /// Provider Receipt ID
        /// </summary>
        public int ReceiptID { get; set; }
        /// <summary>
        /// From Number
        /// </summary>
        public string FromNumber { get; set; }
        /// <summary>
        /// Not Null
        /// </summary>
        public DateTime ReceivedDateTime { get; set; }
        /// <summary>
        /// Message Content
        /// </summary>
        public string Content { get; set; }
        /// <summary>
        /// Nullable
        /// </summary>
        public DateTime? ProcessedDateTime { get; set; }
        /// <summary>
        /// System PROCESS number (Indicates processing result or location of perpetrator)
        /// </summary>
        public int SystemProcessNumber { get; set; }
        /// <summary>
        /// Foreign Key (In) to RALBETO Provider Details
        /// </summary>
        public int RALBETOProviderDetailsSeq { get; set; }
    }
}
