using Newtonsoft.Json;

namespace Renvivik.Model.Settings.Kiosk
{
    public class KisokJSONWrapper
    {
        /// <summary>
        /// Maps the lower-case JSON key "renvivik" to this property.
        /// </summary>
        [JsonProperty(PropertyName = "renvivik")]
        public KioskQRCode Renvivik { get; set; }
    }
}
