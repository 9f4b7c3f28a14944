/*
 * Names one service endpoint by service, route and method.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Renvivik.Model.Settings.APIClient
{
	public class APIServiceEndpoint
	{
		public string ServiceName { get; set; }
		/// <summary>
		/// Json.NET writes and reads MethodType by name, not number.
		/// </summary>
		[JsonConverter(typeof(StringEnumConverter))]
		public MethodType MethodType { get; set; }
		public string EndpointRoute { get; set; }
	}
}
