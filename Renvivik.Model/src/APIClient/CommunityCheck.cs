/*
 * Records one check on a community member by type and status code, with active and required flags,
 * an optional date range, an optional verifier ID and an optional verification date.
 */
using System;
using Renvivik.Attributes;

namespace Renvivik.Model.APIClient
{
    public class CommunityCheck
    {
        public string CommunityCheckTypeCode { get; set; }

        public string CommunityCheckStatusCode { get; set; }

        public string Reference { get; set; }

        public bool ActiveFlag { get; set; }

        public bool CheckRequiredFlag { get; set; }

        public DateTime? StartDate { get; set; }

        public DateTime? EndDate { get; set; }

        public int? VerifiedByID { get; set; }

        public DateTime? VerifiedDate { get; set; }

        public string Comment { get; set; }
    }
}
