using System;
using System.Collections.Generic;

namespace Renvivik.Model
{
    /// <summary>
    /// Class to represent the result of a call to the RALBETO Check Replies
    /// interface. 
    /// </summary>
    public class CheckRepliesResult
    {
        /// <summary>
        /// Number returned, these are deemed to be removed from the RALBETO Service
        /// </summary>
        public int Returned { get; set; }

        /// <summary>
        /// Number remaining, these are still in the RALBETO Service
        /// </summary>
        public int Remaining { get; set; }

        /// <summary>
        /// The list of replies returned from Check Replies request.
        /// </summary>
        public List<Reply> Replies { get; set; }

        /// <summary>
        /// User name at the RALBETO provider
        /// </summary>
        public string RALBETOProviderUserName { get; set; } = "";

        /// <summary>
        /// Constructor
        /// </summary>
        public CheckRepliesResult()
        {
            // Replies starts as an empty list, never null, so callers can iterate or add without a
            // null check.
            Replies = new List<Reply>();
        }
    }

    /// <summary>
    /// Class to represent the reply details
    /// </summary>
    public class Reply
    {
        /// <summary>
        ///  Receipt ID.  This is assigned by the RALBETO Services.
        /// </summary>
        public int ReceiptID { get; set; }

        /// <summary>
        ///  UID
        /// </summary>
        public int UID { get; set; }

        /// <summary>
        /// Phone Number that the RALBETO came from
        /// </summary>
        public string FromNumber { get; set; }

        /// <summary>
        /// The date & time received at the RALBETO providers.
        /// </summary>
        public DateTime ReceivedDateTime { get; set; }

        /// <summary>
        /// Message Contents
        /// </summary>
        public string MessageContent { get; set; }


        /// <summary>
        /// Links the reply back to the recipient record the original message went to.
        /// </summary>
        public NotificationCorrespondenceRecipients Source { get; set; }

        public Reply()
        {
            // Source is created empty so its fields can be filled without a null check; an
            // unmatched reply keeps zero keys.
            Source = new NotificationCorrespondenceRecipients();
        }
    }


    /// <summary>
    /// Recipient record for a notification, keyed by its generated sequence and tied to an absence
    /// event.
    /// </summary>
    public class NotificationCorrespondenceRecipients
    {
        /// <summary>
        /// Primary key (Generated)
        /// </summary>
        public int NotificationCorrespondenceRecipientsSeq { get; set; }

        /// <summary>
        /// Foreign Key (IN) to Absences events
        /// </summary>
        public int AbsenceEventsSeq { get; set; }

        /// <summary>
        /// Student common ID
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// The phone number to send this record to.
        /// </summary>
        public string PhoneNumber { get; set; }

        /// <summary>
		/// Where to send the notification to as a parent - Internal version 
		/// </summary>
		public string RecipientNameInternal { get; set; }

        /// <summary>
        /// The student ID
        /// </summary>
        public int StudentID { get; set; }

        /// <summary>
		/// Where to send the notification to as a student - Internal version 
		/// </summary>
		public string StudentNameInternal { get; set; }



    }

}
