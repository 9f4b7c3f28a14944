/*
 * A kiosk reason with a code and description; InOut derives its direction from AvailableInOut.
 */
namespace Renvivik.Model.Settings.Kiosk
{
	public class KioskReason
	{
		public string Code { get; set; }

		public string Description { get; set; }
		
		public string AvailableInOut { get; set; }
		/// <summary>
		/// Only the exact text "OUT" yields CheckOut; "out", null or anything else yields CheckIn.
		/// </summary>
		public InOut InOut { get => AvailableInOut == "OUT" ? InOut.CheckOut : InOut.CheckIn; }
	}
}
