namespace Renvivik.Model
{	
    /// <summary>
    /// Class to represent the inputs required for the RALBETO Send interface.
    /// </summary>
    public class SendMessageRequest 
    {

        /// <summary>
        /// Recipient ID
        /// </summary>
        public  int RecipientID { get; set; }

        /// <summary>
        /// Student ID applicable
        /// </summary>
        public int StudentID { get; set; }

        /// <summary>
        /// The phone number to send to.
        /// </summary>
        public string PhoneNumber { get; set; }

        /// <summary>
        /// The UID of the item in the web service to create
        /// </summary>
        public int UID { get; set; }

        /// <summary>
        /// The content of the message. This
        /// should not be an overly long string.
        /// </summary>
        public string MessageContent { get; set; }

        /// <summary>
        /// The NotificationRulesSeq that this send message request relates too
        /// </summary>
        public int NotificationRulesSeq { get; set; }
    }
}
