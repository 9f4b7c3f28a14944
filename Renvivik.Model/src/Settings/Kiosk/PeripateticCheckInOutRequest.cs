/*
 * Arrival time, departure time and reason sent for a peripatetic check-in or check-out; the times
 * are UTC strings.
 */
namespace Renvivik.Model.Settings.Kiosk
{
	public class PeripateticCheckInOutRequest
	{
		public string arrivalTimeUTC { get; set; }
		public string departureTimeUTC { get; set; }
		public string reasonIdentifier { get; set; }
		public string reasonFreeText { get; set; }
	}
}
