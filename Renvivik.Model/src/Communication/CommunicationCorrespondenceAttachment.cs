/*
 * JSON shapes for correspondence attachments: the base class holds the sequence, type and file
 * name, and the subclass adds the file content.
 */
using Newtonsoft.Json;

namespace Renvivik.Model.Communication
{
    public class CommunicationCorrespondenceAttachment
    {
        [JsonProperty("commAttachmentSeq")] public int CommunicationAttachmentsSeq { get; set; }
        [JsonProperty("commType")] public CommType CommType { get; set; }
        [JsonProperty("fileName")] public string AttachmentFileName { get; set; }
    }

    public class CommunicationCorrespondenceAttachmentFile : CommunicationCorrespondenceAttachment
    {
        /// <summary>
        /// Newtonsoft writes a byte array as a base64 string.
        /// </summary>
        [JsonProperty("attachment")] public byte[] Attachment { get; set; }
    }
}
