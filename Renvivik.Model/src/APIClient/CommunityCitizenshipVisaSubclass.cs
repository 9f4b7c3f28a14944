/*
 * Describes one visa subclass held under a citizenship entry. Its issue, expiry, application and
 * arrival dates are nullable, so an unset date stays null rather than becoming DateTime.MinValue.
 * Its conditions nest one level further down as a sequence of
 * CommunityCitizenshipVisaSubclassCondition items.
 */
using System;
using System.Collections.Generic;
using Renvivik.Attributes;

namespace Renvivik.Model.APIClient
{
    public class CommunityCitizenshipVisaSubclass
    {
        public string VisaSubclassCode { get; set; }

        public string VisaSubclassDescription { get; set; }

        public string VisaNumber { get; set; }

        public DateTime? VisaIssuedDate { get; set; }

        public DateTime? VisaExpiryDate { get; set; }

        public int? SortOrder { get; set; }

        public DateTime? VisaApplicationDate { get; set; }

        public string VisaType { get; set; }

        public DateTime? ArrivalDate { get; set; }

        public bool DocumentSightedFlag { get; set; }

        public bool ActiveFlag { get; set; }

        public IEnumerable<CommunityCitizenshipVisaSubclassCondition> CommunityCitizenshipVisaSubclassConditions { get; set; }
  
    }
}
