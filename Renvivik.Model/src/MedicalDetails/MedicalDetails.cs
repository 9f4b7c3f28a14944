/*
 * Holds a person's insurance, ambulance, medicare and healthcare card details in two shapes.
 * MedicalDetails uses camelCase names and nests blood group and insurance fund as
 * id-and-description objects, while MedicalDetailsUnMapped keeps them as plain strings and adds
 * separate description fields for the fund and the disability level.
 */
using System;

namespace Renvivik.Model.MedicalDetails
{
    public class MedicalBloodGroup
    {
        public string id { get; set; }
        public string description { get; set; }
    }
    public class MedicalInsuranceFund
    {
        public string id { get; set; }
        public string description { get; set; }
    }
    public class MedicalDetails
    {
        public string healthRecordId { get; set; }
        public string communityId { get; set; }
        /// <summary>
        /// The three yes/no flags are non-nullable bool, so an unset flag reads false and cannot be
        /// told apart from an explicit no; the expiry dates are nullable and stay null when absent.
        /// </summary>
        public bool privateInsurance { get; set; }
        public string privateInsuranceNumber { get; set; }
        public string privateInsuranceCoverLevel { get; set; }
        public bool privateInsuranceExtraCover { get; set; }
        public DateTime? privateInsuranceExpiry { get; set; }
        public bool ambulanceMember { get; set; }
        public string ambulanceNumber { get; set; }
        public string medicareNumber { get; set; }
        public string medicareLineNumber { get; set; }
        public DateTime? medicareExpiry { get; set; }
        public bool healthcareCard { get; set; }
        public string healthcareCardNumber { get; set; }
        public DateTime? healthcareCardExpiry { get; set; }
        public MedicalBloodGroup medicalBloodGroup { get; set; }
        public MedicalInsuranceFund medicalInsuranceFund { get; set; }
        public string disabilityLevel { get; set; }
    }
    public class MedicalDetailsUnMapped
    {
        public string MedicalDetailsSeq { get; set; }
        public string ID { get; set; }
        public bool PrivateInsuranceFlag { get; set; }
        public string PrivateInsuranceNo { get; set; }
        public string PrivateInsuranceTable { get; set; }
        public bool PrivateInsuranceExtraCoverFlag { get; set; }
        public DateTime? PrivateHealthFundExpiryDate { get; set; }
        public bool AmbulanceFlag { get; set; }
        public string AmbulanceNo { get; set; }
        public string MedicareNo { get; set; }
        /// <summary>
        /// MedicareLineNo is a string here but int? in ImmunisationStatusSyn, so moving a value
        /// between the two needs a parse, and a non-numeric string has no int form to take.
        /// </summary>
        public string MedicareLineNo { get; set; }
        public DateTime? MedicareExpiryDate { get; set; }
        public bool HealthCareCardFlag { get; set; }
        public string HealthCareCardNo { get; set; }
        public DateTime? HealthCareCardExpiryDate { get; set; }
        public string BloodGroup { get; set; }
        public string PrivateInsuranceFund { get; set; }
        public string PrivateInsuranceFundDescription { get; set; }
        public string DisabilityLevel { get; set; }
        public string DisabilityLevelDescription { get; set; }
    }
}
