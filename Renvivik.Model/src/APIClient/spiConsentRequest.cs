/*
 * Carries one consent record for an ID: the consent code, an active flag, the ID of the person who
 * gave consent, optional given and expiry dates, and a refusal comment.
 */
using System;

namespace Renvivik.Model.APIClient
{
    public class spiConsentRequest
    {
        public int ID { get; set; }

        public string ConsentCode { get; set; }

        public bool ActiveFlag { get; set; }

        public int ConsentGivenBy { get; set; }

        public DateTime? ConsentGivenDate { get; set; }

        public DateTime? ConsentExpiryDate { get; set; }

        public string ConsentRefusalComment { get; set; }
        
    }
}
