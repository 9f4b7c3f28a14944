/*
 * Records one activity by type and status code, with a comment, the optional ID of the person who
 * carried it out, and optional activity and expiry dates.
 */
using System;
using Renvivik.Attributes;

namespace Renvivik.Model.APIClient
{
    public class CommunityInvolvementActivity
    {
        public int ID { get; set; }

        public string StudentSafetyActivityTypeCode { get; set; }

        public string StudentSafetyActivityStatusCode { get; set; }

        public string Comment { get; set; }

        public int? ActivityByID { get; set; }

        public DateTime? ActivityDate { get; set; }

        public DateTime? ExpiryDate { get; set; }

    }
}
