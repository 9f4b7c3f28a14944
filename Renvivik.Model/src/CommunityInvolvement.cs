/*
 * Holds one community involvement entry, whose start and expiry dates are nullable.
 */
using System;

namespace Renvivik.Model
{
    public class CommunityInvolvement
    {
        public string StudentSafetyInteractionTypeCode { get; set; }

        public string Campus { get; set; }

        public DateTime? StartDate { get; set; }

        public DateTime? ExpiryDate { get; set; }

        public string Description { get; set; }
    }
}
