/*
 * Maps culture names to number format sets, adding a culture only when its name is in a supplied
 * set.
 */
using DevExpress.Utils;
using System;
using System.Collections.Generic;

namespace DevExpress.XtraSpreadsheet.Forms {
	public partial class NumberFormatByCultureFactory : Dictionary<string, NumberFormatsByCulture> {
		public NumberFormatByCultureFactory() {
			Initialize();
		}

		void AddIfCultureExists(HashSet<string> existingCultures, string cultureName, NumberFormatsByCulture formats) {
			// Dictionary.Add throws on a duplicate key, so each culture name can be added only
			// once.
			if (existingCultures.Contains(cultureName))
				Add(cultureName, formats);
		}
	}
}
