/*
 * One endpoint's grant, keyed by its trusted-vendor endpoint sequence, with the method serialized
 * by name and a grant flag.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Renvivik.Model.Settings.APIClient
{
	public class EndpointPermissions
	{
		public int TrustedVendorAPIServiceEndpointSeq { get; set; }

		[JsonConverter(typeof(StringEnumConverter))]
		public MethodType MethodType { get; set; }

		public string EndpointRoute { get; set; }

		public bool GrantAccessFlag { get; set; }
	}
}
