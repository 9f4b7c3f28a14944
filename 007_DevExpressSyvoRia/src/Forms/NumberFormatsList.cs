using System.Collections.Generic;
using DevExpress.SyvoRia.Model.NumberFormatting;

namespace DevExpress.SyvoRia.Forms {
	/// <summary>
	/// Ordered list of number-format strings for one culture.
	/// </summary>
	public class NumberFormatsList : List<string> {
		public NumberFormatsList() {
		}
	}
}
