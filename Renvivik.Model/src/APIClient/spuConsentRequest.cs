/*
 * Has the same consent fields as spiConsentRequest plus an integer ConsentSeq, which reads as 0
 * when not set.
 */
using System;

namespace Renvivik.Model.APIClient
{
    public class spuConsentRequest
    {
        public int ConsentSeq { get; set; }

        public int ID { get; set; }

        public string ConsentCode { get; set; }

        public bool ActiveFlag { get; set; }

        public int ConsentGivenBy { get; set; }

        public DateTime? ConsentGivenDate { get; set; }

        public DateTime? ConsentExpiryDate { get; set; }

        public string ConsentRefusalComment { get; set; }
    }
}
