/*
 * Holds a member's occupation details: code, description, company and attention line, industry and
 * position codes, phones, fax, email, a three-line address with suburb, state, country and post
 * code, and full and comma-joined address strings.
 */
using Renvivik.Attributes;

namespace Renvivik.Model.APIClient
{
    public class OccupInfo
    {
        public string OccupCode { get; set; }

        public string OccupDesc { get; set; }

        public string OccupCompany { get; set; }

        public string OccupIndustryCode { get; set; }

        public string OccupPositionCode { get; set; }

        public string OccupPhone { get; set; }

        public string OccupFax { get; set; }

        public string OccupEmail { get; set; }

        public string OccupAddress1 { get; set; }

        public string OccupAddress2 { get; set; }

        public string OccupAddress3 { get; set; }

        public string OccupSuburb { get; set; }

        public string OccupState { get; set; }

        public string OccupCountryCode { get; set; }

        public string OccupPostCode { get; set; }

        public string OccupMobilePhone { get; set; }

        public string OccupAddressFull { get; set; }

        public string OccupAddressComma { get; set; }

        public string OccupCompanyAttn { get; set; }

        /// <summary>
        /// There are two separate flags: one for including the description in the address and one
        /// for including it in the mail address.
        /// </summary>
        public bool OccupDescIncludeInAddressFlag { get; set; }

        /// <summary>
        /// The DPID, sort plan, PAF, barcode and mobile-actual members in this class are all
        /// declared as bool.
        /// </summary>
        public bool OccupAddressDPID { get; set; }

        public bool OccupAddressSortPlanNumber { get; set; }

        public bool OccupAddressPAFVersion { get; set; }

        public bool OccupAddressDPIDBarcode { get; set; }

        public bool OccupMobilePhoneActual { get; set; }

        public bool OccupDescIncludeInMailAddressFlag { get; set; }

        public string OccupAddressComment { get; set; }
    }
}
