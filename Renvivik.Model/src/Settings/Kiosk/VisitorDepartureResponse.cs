/*
 * Departure reply saying whether the visitor must go to reception, with extra instructions.
 */
namespace Renvivik.Model.Settings.Kiosk
{
	public class VisitorDepartureResponse
	{
		public bool redirectToReception { get; set; }
		public string additionalInstructions { get; set; }
	}
}
