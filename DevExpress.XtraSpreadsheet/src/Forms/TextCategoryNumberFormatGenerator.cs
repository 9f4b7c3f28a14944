/*
 * Supplies the Text category: a one-entry format list whose format is a single text section, plus
 * a localized caption and a description that is always shown. Like the General generator, it
 * writes nothing to the shared parameters and overrides no index or initialization members.
 */
using System.Collections.Generic;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Model.NumberFormatting;

namespace DevExpress.XtraSpreadsheet.Forms {
	public class TextCategoryNumberFormatGenerator : CategoryNumberFormatGenerator {
		public TextCategoryNumberFormatGenerator(ICategoryNumberFormatGeneratorParameters parameters)
			: base(parameters) {
		}
		public override FormatNumberCategory Category { get { return FormatNumberCategory.Text; } }
		public override string CategoryCaption { get { return XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.MenuCmd_FormatNumberText); } }
		public override string NumberDescription { get { return XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.FormatCellsForm_NumberDescription_Text); } }
		public override bool NumberDescriptionVisible { get { return true; } }
		/// <summary>
		/// A single section that shows the cell content as text.
		/// </summary>
		protected override List<NumberFormat> Calculate() {
			// A new format object is built on each call, unlike General's shared instance; the
			// section's only element shows the cell content, and null is passed for the second
			// argument.
			return new List<NumberFormat>() { new Model.NumberFormat(new TextNumberFormat(
				new List<INumberFormatElement>() { NumberFormatTextContent.Instance }, null)) };
		}
	}
}
