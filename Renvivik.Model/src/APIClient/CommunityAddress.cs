/*
 * Holds one community member's address record as two parallel sets of fields: a Home-prefixed set
 * of address lines, suburb, state, post code and country code, and an unprefixed set with the same
 * parts. Each set has its own DPID, barcode, sort plan number, PAF version and validation
 * sequence. Phone, fax and flag fields sit alongside both sets.
 */
using Renvivik.Attributes;

namespace Renvivik.Model.APIClient
{
    public class CommunityAddress
    {
        /// <summary>
        /// The value-type members here default to 0 or false, so an unset AddressID reads as 0
        /// rather than as missing.
        /// </summary>
        public int AddressID { get; set; }
        
        public string HomeAddress1 { get; set; }
        
        public string HomeAddress2 { get; set; }

        public string HomeAddress3 { get; set; }
        
        public string HomeSuburb { get; set; }

        
        public string HomeState { get; set; }

        public string HomePostCode { get; set; }
        
        public string HomeCountryCode { get; set; }

        
        public string Address1 { get; set; }
        
        public string Address2 { get; set; }
        
        public string Address3 { get; set; }
        
        public string Suburb { get; set; }
        
        public string State { get; set; }

        public string PostCode { get; set; }
        
        public string CountryCode { get; set; }

        public string PhoneActual { get; set; }
        
        public string PhoneAlt { get; set; }
        
        public bool SilentPhoneFlag { get; set; }

        public bool ValidAddressFlag { get; set; }
        
        public bool HomeAddressSameFlag { get; set; }

        public string Fax { get; set; }
        
        public string HomeAddressDPID { get; set; }
        
        public string HomeAddressDPIDBarcode { get; set; }
        
        public string HomeAddressSortPlanNumber { get; set; }
        
        public string HomeAddressPAFVersion { get; set; }
        
        public string AddressDPID { get; set; }
        
        public string AddressDPIDBarcode { get; set; }
        
        public string AddressSortPlanNumber { get; set; }
        
        public string AddressPAFVersion { get; set; }
        
        /// <summary>
        /// Latitude and longitude are kept as strings, so this class enforces no numeric range on
        /// them.
        /// </summary>
        public string HomeAddressLatitude { get; set; }
        
        public string HomeAddressLongitude { get; set; }

        public bool ExternalValidationFlag { get; set; }

        public int HomeAddressValidationSeq { get; set; }

        public int AddressValidationSeq { get; set; }
    }
}
