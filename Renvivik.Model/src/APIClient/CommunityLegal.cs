/*
 * Holds separation and court order details for a community member, along with photo-use and
 * privacy-policy flags. The court order date is nullable, while the bool flags default to false.
 */
using System;
using Renvivik.Attributes;

namespace Renvivik.Model.APIClient
{
    public class CommunityLegal
    {
        public int ID { get; set; }

        public bool ParentsSeparatedFlag { get; set; }

        public string ParentsSeparatedReason { get; set; }

        public string CourtOrderType { get; set; }

        public DateTime? CourtOrderDate { get; set; }

        public string CourtOrderDetails { get; set; }

        public bool PhotoWebFlag { get; set; }

        public bool PhotoPromFlag { get; set; }

        public bool PhotoPublicationFlag { get; set; }

        public bool PrivacyPolicyAgreedFlag { get; set; }
    }
}
