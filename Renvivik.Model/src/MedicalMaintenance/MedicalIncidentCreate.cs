/*
 * Plain data carrier for creating a medical incident, mapped to JSON by Json.NET attributes, where
 * some JSON keys differ from the property names.
 */
using Newtonsoft.Json;
using System;
using System.ComponentModel.DataAnnotations;

namespace Renvivik.Model.MedicalMaintenance {
    public class MedicalIncidentCreate {

        #region Database properties



        /// <summary>
        /// Json.NET binds the JSON key communityId to this ID property; likewise
        /// lookupMedicalLocationId fills VenueCode below.
        /// </summary>
        [JsonProperty( "communityId" ) ] 
        public int ID { get; set; }

        [JsonProperty( "incidentDate" ) ]
        public DateTime IncidentDate { get; set; }

        [JsonProperty( "timeIn" ) ]
        public string TimeIn { get; set; }

        [JsonProperty( "lookupMedicalLocationId" ) ]
        public string VenueCode { get; set; }

        [JsonProperty( "incidentType" ) ]
        public string IncidentType { get; set; }

        #endregion
    }
}
