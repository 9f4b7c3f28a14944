/*
 * absCommunityCommunication defines the fields that both communication records share: the code, a
 * bulk-added flag, a comment and the notification details. CommunityCommunication extends it with
 * a joint ID, a mail name, a sent date and a response.
 */
using System;
using Renvivik.Attributes;


namespace Renvivik.Model.APIClient
{
    public abstract class absCommunityCommunication
    {
        public string CommunicationCode { get; set; }
       
        public bool CommunicationBulkAddedFlag { get; set; }
        
        public string CommunicationComment { get; set; }
        
        public string NotifyMethod { get; set; }
        
        public string NotifyEmail { get; set; }

        public DateTime? NotifyDate { get; set; }

        public int NotifySystemProcessNumber { get; set; }
    }

    public class CommunityCommunication : absCommunityCommunication
    {
        public int IDJoint { get; set; }
        
        public string CommunicationMailName { get; set; }

        /// <summary>
        /// This date is not nullable, so an unset sent date reads as DateTime.MinValue.
        /// </summary>
        public DateTime CommunicationSentDate { get; set; }
        
        public string CommunicationResponse { get; set; }  
    }
}
