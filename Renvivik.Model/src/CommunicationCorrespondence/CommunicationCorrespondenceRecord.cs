/*
 * Correspondence record model in which only date, type, subject, content and commType have
 * explicit JSON names. The remaining properties serialize under their C# names.
 */
using Newtonsoft.Json;
using Renvivik.Model.Communication;
using System;

namespace Renvivik.Model.CommunicationCorrespondence
{
    public class CommunicationCorrespondenceRecord
    {
        public int CommunityCorrespondenceSeq { get; set; }
        [JsonProperty("date")] public DateTime Date { get; set; }
        [JsonProperty("type")] public string Type { get; set; }
        public int ID { get; set; }
        [JsonProperty("subject")] public string Subject { get; set; }
        [JsonProperty("content")] public string Content { get; set; }
        public string ContentPrev { get; set; }
        public string PhoneNumber { get; set; }
        public string Email { get; set; }
        public bool SentFlag { get; set; }
        public int SenderID { get; set; }
        public string SenderEmail { get; set; }
        public int CreatedByID { get; set; }
        /// <summary>
        /// Date and CreatedDate are separate non-nullable values, so either reads as
        /// DateTime.MinValue when absent.
        /// </summary>
        public DateTime CreatedDate { get; set; }
        public string ClassificationCode { get; set; }
        public string ClassificationDescription { get; set; }
        public bool CommPortalVisibleForCommunications { get; set; }
        /// <summary>
        /// Uses the same CommType type as the attachment classes, imported from the Communication
        /// namespace.
        /// </summary>
        [JsonProperty("commType")] public CommType CommType { get; set; }
    }
}
