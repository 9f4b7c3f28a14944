/*
 * Supplies the General category for the format dialog: a one-entry format list, a localized
 * caption, and a description that is always shown. It writes nothing to the shared parameters and
 * overrides no index or initialization members, so those follow CategoryNumberFormatGenerator.
 */
using System.Collections.Generic;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.Forms {
	public class GeneralCategoryNumberFormatGenerator : CategoryNumberFormatGenerator {
		public GeneralCategoryNumberFormatGenerator(ICategoryNumberFormatGeneratorParameters parameters) 
			: base(parameters) {
		}
		public override FormatNumberCategory Category { get { return FormatNumberCategory.General; } }
		public override string CategoryCaption { get { return XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.MenuCmd_FormatNumberGeneral); } }
		public override string NumberDescription { get { return XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.FormatCellsForm_NumberDescription_General); } }
		public override bool NumberDescriptionVisible { get { return true; } }
		/// <summary>
		/// The only choice is the generic format, so there are no options to set.
		/// </summary>
		protected override List<NumberFormat> Calculate() {
			// The list holds exactly one entry, the shared NumberFormat.Generic instance, so 0 is
			// its only valid index.
			return new List<NumberFormat>() { DevExpress.XtraSpreadsheet.Model.NumberFormat.Generic };
		}
	}
}
