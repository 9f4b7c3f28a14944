/*
 * A named list of number format strings with no added behaviour.
 */
using System.Collections.Generic;
using DevExpress.XtraSpreadsheet.Model.NumberFormatting;

namespace DevExpress.XtraSpreadsheet.Forms {
	public class NumberFormatsList : List<string> {
		public NumberFormatsList() {
		}
	}
}
