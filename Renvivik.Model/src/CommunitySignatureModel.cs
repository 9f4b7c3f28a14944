using System;

namespace Renvivik.Model
{
    /// <summary>
    /// Type for the commuity signature requirements
    /// </summary>
    public class CommunitySignatureModel
    {
        /// <summary>
        /// Persons id
        /// </summary>
        public int ID { get; set; }
        /// <summary>
        /// Personal signatures primary key
        /// </summary>
        public int CommunitySignaturesSeq { get; set; }
        /// <summary>
        /// Name of the signature
        /// </summary>
        public string SignatureName { get; set; }
        /// <summary>
        /// Signature html
        /// </summary>
        public string Signature { get; set; }
        /// <summary>
        /// Signature image 1
        /// </summary>
        public byte[] Image1 { get; set; }
        /// <summary>
        /// Signature image 2
        /// </summary>
        public byte[] Image2 { get; set; }
        /// <summary>
        /// Signature image 3
        /// </summary>
        public byte[] Image3 { get; set; }
        /// <summary>
        /// Is signature the default
        /// </summary>
        public bool? DefaultFlag { get; set; }
    }
}
