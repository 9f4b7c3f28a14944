/*
 * Holds the pi constant read by the PI and RADIANS functions.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	#region Pi
	public static class Pi {
		public static double Value = 3.141592653589793;
	}
	#endregion
}
