/*
 * A kiosk reply pairing an HTTP status code with a message.
 */
using System.Net;

namespace Renvivik.Model.Settings.Kiosk
{
	public class KioskReponseMessage
	{
		public HttpStatusCode status { get; set; }
		public string message { get; set; }
	}
}
