/*
 * Carries personal and occupation email addresses and mobile numbers, with a bool silent flag for
 * each mobile number, unlike the string silent flags in Contacts.
 */
using Renvivik.Attributes;

namespace Renvivik.Model.APIClient
{
    public class spuCommunityContact
    {

        public string Email { get; set; }
        
        public string OccupEmail { get; set; }

        public bool SilentMobilePhoneFlag { get; set; }
        
        public string MobilePhoneActual { get; set; }
        
        public string OccupMobilePhoneActual { get; set; }
        
        public bool SilentOccupMobilePhoneFlag { get; set; }
        
    }
}
