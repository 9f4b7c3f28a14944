/*
 * A list of BorderLineBoxCollection items exposed through IBorders with plain indexed lookup.
 */
using System.Collections.Generic;
namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
	public class Borders : List<BorderLineBoxCollection>, IBorders {
		public Borders() {
		}
		public BorderLineBoxCollection GetByIndex(int index) {
			return this[index];
		}
	}
}
