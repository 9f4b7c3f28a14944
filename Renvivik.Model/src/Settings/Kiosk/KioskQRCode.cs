/*
 * JSON payload for a kiosk QR code: client ID, shared secret, enrolling identifier and timestamp.
 */
using Newtonsoft.Json;
using System;

namespace Renvivik.Model.Settings.Kiosk
{
	public class KioskQRCode
	{
		[JsonProperty(PropertyName = "clientID")]
		public string ClientID { get; set; }

		/// <summary>
		/// SharedSecret travels under the JSON name "secret", so renaming the property keeps the
		/// wire format.
		/// </summary>
		[JsonProperty(PropertyName = "secret")]
		public string SharedSecret { get; set; }

		[JsonProperty(PropertyName = "enrolledByIdentifier")]
		public string EnrolledByIdentifier { get; set; }

		[JsonProperty(PropertyName = "timeStamp")]
		public DateTime TimeStamp { get; set; }
	}
}
