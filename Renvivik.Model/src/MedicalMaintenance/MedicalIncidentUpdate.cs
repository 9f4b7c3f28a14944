/*
 * Update payload for a medical incident, bound by Json.NET: each detail string has its own JSON
 * key, and most are paired with a separate boolean named with a Provided suffix. The incident type
 * arrives as embedded JSON text; IncidentTypeCode parses it on demand and IncidentTypeProvided
 * reports whether any was sent.
 */
using Newtonsoft.Json;

namespace Renvivik.Model.MedicalMaintenance {
    public class MedicalIncidentUpdate {

        #region Database properties
        [JsonProperty("id")]
        public int IncidentSeq { get; set; }

        [JsonProperty("presentation")]
        public string Diagnosis { get; set; }

        /// <summary>
        /// The Provided booleans carry no JsonProperty attribute, so Json.NET matches them by their
        /// own property names; nothing in this class sets them from the paired values.
        /// </summary>
        public bool presentationProvided { get; set; }

        [JsonProperty("followUpAction")]
        public string FollowupActionDetails { get; set; }

        public bool followUpActionProvided { get; set; }


        [JsonProperty("scaleOfInjuryCode")]
        public string ScaleOfInjuryCode { get; set; }

        public bool lookupMedicalInjuryScaleIdProvided { get; set; }

        [JsonProperty("dateToFollowUp")]
        public string FollowUpDate { get; set; }

        public bool dateToFollowUpProvided { get; set; }

        [JsonProperty("treatedBy")]
        public string TreatedByDetails { get; set; }

        public bool treatedByProvided { get; set; }

        [JsonProperty("injury")]
        public string InjuryDetails { get; set; }

        public bool injuryProvided { get; set; }

        [JsonProperty("actionTakenCode")]
        public string InjuryActionTakenCode { get; set; }

        public bool actionTakenProvided { get; set; }

        [JsonProperty("referralCode")]
        public string InjuryReferrelCode { get; set; }

        public bool referralProvided { get; set; }

        [JsonProperty("howWastheInjurySustained")]
        public string HowInjurySustained { get; set; }

        public bool howWastheInjurySustainedProvided { get; set; }
        [JsonProperty("accidentWitnessedBy")]
        public string InjuryWitnessesDetails { get; set; }

        public bool accidentWitnessedByProvided { get; set; }

        [JsonProperty("followUpDetails")]
        public string FollowUp { get; set; }

        public bool followUpDetailsProvided { get; set; }

        /// <summary>
        /// Holds serialized JSON for an IncidentType object rather than a bare code;
        /// IncidentTypeCode depends on that form.
        /// </summary>
        [JsonProperty("incidentType")]
        public string IncidentType { get; set; }

        /// <summary>
        /// Reparses IncidentType on every read. Null gives null without parsing; otherwise the text
        /// is deserialized and its Code returned, so malformed JSON surfaces as a Json.NET
        /// exception here.
        /// </summary>
        public string IncidentTypeCode {
            get {
                if ( !IncidentTypeProvided )
                    return null;
                return JsonConvert.DeserializeObject<IncidentType>( IncidentType ).Code;
            }
        }

        public bool IncidentTypeProvided {
            get {
                return IncidentType != null;
            }
        }

        #endregion

        #region Constructors
        public MedicalIncidentUpdate() {
        }
        #endregion
    }
}
