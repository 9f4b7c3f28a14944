/*
 * Flat incident record in Pascal case holding identity, audit stamps, timing, injury detail codes
 * and follow-up data. Every member is a plain auto-property, so no field is checked against or
 * derived from another.
 */
using Renvivik.Attributes;
using System;
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;

namespace Renvivik.Model.Medical
{
    public class Incident
    {
        public string IncidentSeq { get; set; }
        public string ID { get; set; }
        /// <summary>
        /// Non-nullable, so an unset value reads as DateTime.MinValue rather than null;
        /// IncidentDate behaves the same way.
        /// </summary>
        public DateTime ModifiedDate { get; set; }
        public string ModifiedBy { get; set; }
        public DateTime IncidentDate { get; set; }
        public string IncidentType { get; set; }
        public string Diagnosis { get; set; }
        public string Despatch { get; set; }
        public string Comment { get; set; }
        /// <summary>
        /// Nothing here ties this flag to FollowUp or FollowUpDate; each one is set separately.
        /// </summary>
        public bool FollowUpFlag { get; set; }
        public string FollowUp { get; set; }
        public DateTime? FollowUpDate { get; set; }
        /// <summary>
        /// Times are free strings, so this class enforces no format and no TimeIn-before-TimeOut
        /// order.
        /// </summary>
        public string TimeIn { get; set; }
        public string TimeOut { get; set; }
        public string TreatedByDetails { get; set; }
        public string InjuryDetails { get; set; }
        public string ScaleOfInjuryCode { get; set; }
        public string Howinjurysustained { get; set; }
        public string InjuryActionTakenCode { get; set; }
        public string InjuryMedicationSubscribedDetails { get; set; }
        public string InjuryFollowUpDetails { get; set; }
        public string InjuryReferrelCode { get; set; }
        public string InjuryWitnessesDetails { get; set; }
        public string FollowupActionDetails { get; set; }

        public string InjuryMedicationSubscribedDescription { get; set; }

        public string VenueCode { get; set; }

    }
}
