/*
 * Bundles the values sent with one address-validation request.
 */
using System;
using Renvivik.Common;
using Renvivik.Interface;
using Renvivik.Utilities;

namespace Renvivik.Model
{
    public class AddressValidationRequestModel
    {
        public string moniker { get; set; }

        public string address { get; set; }

        public string loginName { get; set; }

        public int communityID { get; set; }

        public int addressID { get; set; }

        public string application { get; set; }

        public string screenName { get; set; }

        public string screenPart { get; set; }

        public string requestTag { get; set; }

        public int contactEnquiryID { get; set; }

        /// <summary>
        /// Leaves every string null and every int 0, unlike the other constructor, whose defaults
        /// turn unsupplied strings into empty strings.
        /// </summary>
        public AddressValidationRequestModel()
        {
        }

        /// <summary>
        /// The optional parameters put i_contactEnquiryID before i_requestTag, so positional
        /// callers must follow that order. For example, new AddressValidationRequestModel("m", "a")
        /// yields loginName "", communityID 0 and requestTag "".
        /// </summary>
        public AddressValidationRequestModel(string i_moniker, string i_address,String i_loginName = "",int i_communityID = 0,int i_addressID = 0,String i_application = "",String i_screenName = "",String i_screenPart = "",int i_contactEnquiryID = 0, String i_requestTag = "")
        {
            moniker = i_moniker;
            address = i_address;
            loginName = i_loginName;
            communityID = i_communityID;
            addressID = i_addressID;
            application = i_application;
            screenName = i_screenName;
            screenPart = i_screenPart;
            requestTag = i_requestTag;
            contactEnquiryID = i_contactEnquiryID;
        }
    }
}
