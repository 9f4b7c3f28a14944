/*
 * Many reference kiosk roles sharing a single set of reasons.
 */
using System.Collections.Generic;

namespace Renvivik.Model.Settings.Kiosk
{
	public class RoleMeaningsWithReasons
	{
		public  IEnumerable<RefKioskRole> RefKioskRoles { get; set; }
		public Reasons Reasons { get; set; }
	}
}
