/*
 * Holds a person's name and gender details in two layers. _PersonalInfo marks every property to be
 * left out of the written JSON when it is null. PersonalInfo adds previous, maiden and
 * override-surname names plus override flags without that attribute, so those extra properties are
 * written even when null.
 */
using Newtonsoft.Json;

namespace Renvivik.Model.APIClient
{
    public class _PersonalInfo
    {
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Given1 { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Given2 { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Initials { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Suffix { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Surname { get; set; }

        /// <summary>
        /// The internal, external and legal full names are separate strings, and each has a
        /// matching override flag in PersonalInfo.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string NameInternal { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string NameExternal { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string LegalFullName { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string PreferredFormal { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Title { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Preferred { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Gender { get; set; }
    }
    /// <summary>
    /// Inherits every _PersonalInfo property together with its null-ignore setting.
    /// </summary>
    public class PersonalInfo : _PersonalInfo
    {
        public string SurnamePrevious { get; set; }

        public string MaidenName { get; set; }

        public string OverideLegalSurname { get; set; }        

        /// <summary>
        /// NameExternalOverrideFlag is a bool, while the other override flags in this class are
        /// strings.
        /// </summary>
        public string NameInternalOverrideFlag { get; set; }

        public bool NameExternalOverrideFlag { get; set; }

        public string InitialsOverrideFlag { get; set; }

        public string LegalFullNameOverrideFlag { get; set; }
    }
}
