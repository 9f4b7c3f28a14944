/*
 * Defines the create-community response, which pairs a row number with a CreateCommunityModel of
 * new IDs. ChangeEnityModel and ValidationDetails carry an error message and per-field reasons.
 */
using Newtonsoft.Json;
using Renvivik.Extensions;
using System.Collections.Generic;

namespace Renvivik.Model.APIClient
{
    public class CreateCommunityRespModel : ResponseModel<CreateCommunityModel>
    {
        public int RowNum { get; set; }

        public CreateCommunityModel Result { get; set; }
    }

    public class CreateCommunityModel
    {
        public int CommunityID { get; set; }

        /// <summary>
        /// Newtonsoft leaves SpouseID out of the written JSON when it is null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int? SpouseID { get; set; }

    }
    public class ChangeEnityModel
    {
        string fError = null;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Error
        {
            get
            {
                return fError;
            }
            set
            {
                // When IIsNullOrEmpty(true) returns true for the incoming value, the error is
                // stored as null. Combined with the null-ignore setting, this leaves the Error key
                // out of the output.
                fError = value.IIsNullOrEmpty(true) ? null : value;
            }
        }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<ValidationDetails> ValidationDetails { get; set; }
    }
    public class ValidationDetails
    {
        public string FieldName { get; set; }
        public string Reason { get; set; }
    }
}
