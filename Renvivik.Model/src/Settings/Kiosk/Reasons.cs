/*
 * Groups check-in and check-out kiosk reasons as two separate sequences.
 */
using System.Collections.Generic;

namespace Renvivik.Model.Settings.Kiosk
{
	public class Reasons
	{
		public IEnumerable<KioskReason> CheckInReasons { get; set; }
		public IEnumerable<KioskReason> CheckOutReasons { get; set; }
	}
}
