/*
 * Describes an excursion event: dates and times, an RSVP cut-off, attire, consent and payment
 * settings, online payment option sequence numbers, and flags for which health and contact details
 * to verify or show. Computed properties turn those raw values into yes/no answers, chiefly
 * whether payment-related elements should be shown.
 */
using System;

namespace Renvivik.Model
{
    public class ExcursionModel
    {
        public int EventsSeq { get; set; }

        public string EventCode { get; set; }

        public string EventDescription { get; set; }

        public DateTime EventDate { get; set; }

        /// <summary>
        /// Gets or sets the event RSVP-Date.
        /// If this is null, there is no restriction on RSVP date
        /// </summary>
        /// <value>
        /// The event RSVP-Date.
        /// </value>
        public DateTime? RSVPDate { get; set; }

        public DateTime FromDate { get; set; }

        public DateTime ToDate { get; set; }

        public DateTime StartTime { get; set; }

        public DateTime EndTime { get; set; }

        public string Attire { get; set; }

        //Changed this to be an int so you can have either mandatory, optional, or none
        public int Consent { get; set; }

        //Changed this to be an int so you can have either mandatory, optional, or none
        public int Payment { get; set; }

        public bool ValidPaymentGatewayFlag { get; set; }

        public int OnlinePaymentOptionLevelOneSeq { get; set; }

        public int OnlinePaymentOptionLevelTwoSeq { get; set; }

        public int OnlinePaymentOptionLevelThreeSeq { get; set; }

        public bool VerifyMedicalConditionsFlag { get; set; }

        public bool VerifyMedicationFlag { get; set; }

        public bool VerifyAllergiesFlag { get; set; }

        public bool VerifyOngoingMedicalConsentsFlag { get; set; }

        public bool VerifyImmunisationsFlag { get; set; }

        public bool VerifyMedicareDetails { get; set; }

        public bool VerifyHealthInsurance { get; set; }

        public bool VerifyEmergencyContactDetails { get; set; }

        public bool VerifyDoctorDetails { get; set; }

        public bool VerifyDentistDetails { get; set; }

        public bool ShowBloodType { get; set; }

        public bool ShowPhysicalRequirements { get; set; }

        public bool VerifyDietaryRequirements { get; set; }

        public bool ConfirmationEmailFlag { get; set; }

        public bool VerifyAbilitiesFlag { get; set; }
        /// <summary>
        /// Exposes ValidPaymentGatewayFlag under another name; both read the same value.
        /// </summary>
        public bool IsValidPaymentProviderForOnlinePayments
        {
            get { return ValidPaymentGatewayFlag; }
        }

        public string Price { get; set; }

        /// <summary>
        /// This is true when OnlinePaymentOptionLevelTwoSeq is above zero, and the level-two flag
        /// below likewise reads the level-three sequence.
        /// </summary>
        public bool OnlinePaymentlevel1ActiveFlag
        {
            get { return OnlinePaymentOptionLevelTwoSeq > 0; }
        }

        public bool OnlinePaymentlevel2ActiveFlag
        {
            get { return OnlinePaymentOptionLevelThreeSeq > 0; }
        }

        /// <summary>
        /// Only the value 1 counts as true; any other Consent value, such as 0 or 2, gives false.
        /// </summary>
        public bool boolConsent
        {
            get { return Consent == 1; }
        }

        /// <summary>
        /// Payment follows the same rule as Consent: only 1 gives true.
        /// </summary>
        public bool boolPayment
        {
            get { return Payment == 1; }
        }

        /// <summary>
        /// Compares the lower-cased Price to "free", so "Free" or "FREE" count as free and any
        /// price amount does not.
        /// </summary>
        public bool IsFreeEvent
        {
            get { return Price.ToLower() == "free"; }
        }
        public bool HaveOnlinePaymentDetails
        {
            get
            { return true; }
        }

        /// <summary>
        /// For example, a Price of "Free" gives false at once. A Price of "25.00" with
        /// OnlinePaymentOptionLevelTwoSeq 3 and ValidPaymentGatewayFlag true gives true, and the
        /// same with the gateway flag false gives false.
        /// </summary>
        public bool ShowPaymentRelatedElements
        {
            get
            {
                return IsFreeEvent ? false : (OnlinePaymentlevel1ActiveFlag || OnlinePaymentlevel2ActiveFlag) && IsValidPaymentProviderForOnlinePayments;
            }
        }

        public bool HasAttributes { get; set; }
    }
}
