/*
 * Describes what an API client may call: endpoint permissions grouped per service, with the
 * services grouped under the client.
 */
using System.Collections.Generic;

namespace Renvivik.Model.Settings.APIClient
{
	public class ServicePermissions
	{
		public string ServiceName { get; set; }

		public IEnumerable<EndpointPermissions> EndpointsPermissions { get; set; }
	}
	
	public class APIClientPermissions
	{
		public APIClient APIClient { get; set; }

		public IEnumerable<ServicePermissions> ServicesPermissions { get; set; }
	}
}
