/*
 * Holds one citizenship entry with its country code, passport details and status code, and nests
 * its visa subclasses as a sequence of CommunityCitizenshipVisaSubclass. The passport dates are
 * strings here, not DateTime values.
 */
using System.Collections.Generic;
using Renvivik.Attributes;

namespace Renvivik.Model.APIClient
{
    public class CommunityCitizenship
    {
        public string CountryCode { get; set; }
        
        public string PassportNo { get; set; }
        
        public string PassportIssuedDate { get; set; }
        
        public string PassportExpiryDate { get; set; }
        
        public string NameOnPassport { get; set; }
        
        public string StatusCode { get; set; }

        public IEnumerable<CommunityCitizenshipVisaSubclass> CommunityCitizenshipVisaSubclasses { get; set; }      
    }
}
