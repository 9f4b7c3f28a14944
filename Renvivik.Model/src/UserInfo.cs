/*
 * Holds basic user details, with Json.NET attributes mapping two properties to set JSON names.
 */
using Newtonsoft.Json;
using Renvivik.Utilities;

namespace Renvivik.Model
{
    public class UserInfo
    {
        /// <summary>
        /// Json.NET reads and writes ID under the JSON name "commnityId", while the name properties
        /// use their own names.
        /// </summary>
        [JsonProperty("commnityId")]
        public int ID { get; set; }
        public string Given1 { get; set; }
        public string Given2 { get; set; }
        public string Surname { get; set; }
        [JsonProperty("email")]
        public string Email { get; set; }
    }
}
