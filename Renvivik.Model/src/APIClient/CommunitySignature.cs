/*
 * Holds a named signature string, a default flag and three image byte arrays, each of which stays
 * null until assigned.
 */
using Renvivik.Attributes;

namespace Renvivik.Model.APIClient
{
    public class CommunitySignature
    {
        public int ID { get; set; }

        public string SignatureName { get; set; }

        public string Signature { get; set; }

        public bool DefaultFlag { get; set; }

        public byte[] Image1 { get; set; }

        public byte[] Image2 { get; set; }

        public byte[] Image3 { get; set; }

    }
}
