/*
 * Holds one email template as properties: name, subject, body, sender, owner and classification,
 * plus PrivateFlag.
 */
using System;
using Renvivik.Interface;


namespace Renvivik.Model
{
    /// <summary>
    /// Type containing email template data
    /// </summary>
    public class EmailTemplateModel
    {
        /// <summary>
        /// CommunicationTemplatesSeq is a private field behind a plain get and set, so it acts like
        /// an auto-property and starts at 0.
        /// </summary>
        private int _CommunicationTemplatesSeq;

        public int CommunicationTemplatesSeq
        {
            get { return _CommunicationTemplatesSeq; }
            set { _CommunicationTemplatesSeq = value; }
        }
        public string Name { get; set; }
        public string Description { get; set; }
        public string MessageType { get; set; }
        public string MessageSubject { get; set; }
        public string MessageBody { get; set; }
        public string SenderEmail { get; set; }
        public string ProgramName { get; set; }
        public bool PrivateFlag { get; set; }
        public string DocumentClassification { get; set; }
        public string Owner { get; set; }
    }
}
