/*
 * Holds consent records in two shapes: Consent, with camelCase names and a nested ConsentType
 * carrying id, code and description, and ConsentUnMapped, a flat PascalCase form that keeps the
 * type code and description in separate fields of its own. The classes carry data only and share
 * no state.
 */
using System;

namespace Renvivik.Model.Consent
{
    public class ConsentType
    {
        public string id { get; set; }
        public string code { get; set; }
        public string description { get; set; }
    }
    public class Consent
    {
        public string consentId { get; set; }
        public string communityId { get; set; }
        public ConsentType consentType { get; set; }
        public string consentGivenBy { get; set; }
        /// <summary>
        /// Boolean is the same type as bool, so consentGiven reads false when unset and is never
        /// null, while the two dates are nullable and stay null when absent.
        /// </summary>
        public Boolean consentGiven { get; set; }
        public string comment { get; set; }
        public DateTime? consentGivenDate { get; set; }
        public DateTime? consentExpiryDate { get; set; }
        public string displayName { get; set; }
        public string displayNameList { get; set; }
        public string recordType { get; set; }
    }
    public class ConsentUnMapped
    {
        public string ConsentSeq { get; set; }
        public string ID { get; set; }
        public string ConsentCode { get; set; }
        public string ConsentTypeDescription { get; set; }
        public string ConsentGivenBy { get; set; }
        public bool ActiveFlag { get; set; }
        public string ConsentRefusalComment { get; set; }
        public DateTime? ConsentGivenDate { get; set; }
        public DateTime? ConsentExpiryDate { get; set; }
        public string DisplayName { get; set; }
        public string DisplayNameList { get; set; }
    }
}
