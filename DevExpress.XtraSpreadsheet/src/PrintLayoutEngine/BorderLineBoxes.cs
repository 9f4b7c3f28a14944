/*
 * Exposes a list of BorderLineBox items through IBorderLineBoxes, and GetBox is plain indexed
 * access.
 */
#region using
using System.Collections.Generic;
#endregion using
namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
	public class BorderLineBoxes : List<BorderLineBox>, IBorderLineBoxes {
		public BorderLineBoxes() {
		}
		public BorderLineBox GetBox(int boxIndex) {
			return this[boxIndex];
		}
	}
}
