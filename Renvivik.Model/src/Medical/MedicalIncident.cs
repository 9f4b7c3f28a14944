/*
 * Incident record in camel case that nests lookup objects (incident type, location, scale of
 * injury, referral, action taken, follow-up status) in place of bare codes. Apart from
 * signOutDate, its dates are strings, as are its times and yes/no style fields such as
 * copySentWithStudent, so no parsing or range check happens here.
 */
using Newtonsoft.Json;
using Renvivik.Attributes;
using System;
using System.ComponentModel.DataAnnotations;

namespace Renvivik.Model.Medical
{
    public class MedicalIncident
    {
        public string medicalIncidentid { get; set; }
        public string timeIn { get; set; }
        public string communityId { get; set; }
        public string incidentDate { get; set; }
        /// <summary>
        /// The only date typed as DateTime?; it stays null until a value is assigned.
        /// </summary>
        public DateTime? signOutDate { get; set; }
        public string timeOut { get; set; }
        public string presentation { get; set; }
        public string treatment { get; set; }
        /// <summary>
        /// Nested lookups are reference types and default to null, so reading their id or
        /// description needs a null check first.
        /// </summary>
        public MedicalIncidentType medicalIncidentType { get; set; }  
        public MedicalLocation location { get; set; }
        public string admittedById { get; set; }
        public string admittedBy { get; set; }
        public string treatedBy { get; set; }
        public string injury { get; set; }
        public ScaleOfInjury scaleOfInjury{ get; set; }
        public string howWastheInjurySustained { get; set; }
        public string followUpAction { get; set; }
        public string accidentWitnessedBy { get; set; }
        public Referral referral { get; set; }
        public ActionTaken actionTaken { get; set; }
        public string dateToFollowUp { get; set; }
        public string followUpDetails { get; set; }
        public string followUpById { get; set; }
        public FollowupStatus followUpStatus { get; set; }
        public string expectedEndDate { get; set; }
        public string restrictedEndDate { get; set; }
        public string reviewByStaffId { get; set; }
        /// <summary>
        /// Held as a string, so any counting or date arithmetic must parse it first.
        /// </summary>
        public string restrictedDays { get; set; }
        public string restrictionComment { get; set; }
        public string copySentWithStudent { get; set; }
        public string accidentFormCompleted { get; set; }
        public string accidentFormDetails { get; set; }
    }
}
