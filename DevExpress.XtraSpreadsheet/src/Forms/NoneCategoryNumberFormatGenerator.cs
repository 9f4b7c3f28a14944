/*
 * Stands for the case where no category applies: it has an empty caption, no active format and a
 * null format list.
 */
using System.Collections.Generic;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.Forms {
	public class NoneCategoryNumberFormatGenerator : CategoryNumberFormatGenerator {
		public NoneCategoryNumberFormatGenerator(ICategoryNumberFormatGeneratorParameters parameters)
			: base(parameters) {
		}
		public override FormatNumberCategory Category { get { return FormatNumberCategory.None; } }
		public override string CategoryCaption { get { return string.Empty; } }
		public override NumberFormat ActiveFormat { get { return null; } }
		protected override List<NumberFormat> Calculate() {
			return null;
		}
	}
}
