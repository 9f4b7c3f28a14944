/*
 * Offers fixed fraction formats. The nine codes from Calculate and the nine captions from
 * FillCaptions run in the same order, so one selected type index picks both the caption shown and
 * the format applied. PostInitialize turns the incoming format into that index.
 */
using System.Collections.Generic;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.Forms {
	public class FractionCategoryNumberFormatGenerator : CategoryNumberFormatGenerator {
		/// <summary>
		/// Stays null until UpdateCaptions runs, so FormatCaptions returns null before then.
		/// </summary>
		List<NumberFormatResult> captions;
		public FractionCategoryNumberFormatGenerator(ICategoryNumberFormatGeneratorParameters parameters) 
			: base(parameters) {
		}
		public override FormatNumberCategory Category { get { return FormatNumberCategory.Fraction; } }
		public override string CategoryCaption { get { return XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.MenuCmd_FormatNumberFraction); } }
		public override int ActiveFormatIndex { get { return Parameters.SelectedTypeIndex; } }
		public override bool TypeControlVisible { get { return true; } }
		public override List<NumberFormatResult> FormatCaptions { get { return captions; } }
		/// <summary>
		/// Builds a fresh list on each call, so repeated calls do not add duplicate captions.
		/// </summary>
		public override void UpdateCaptions() {
			captions = new List<NumberFormatResult>();
			FillCaptions(captions);
		}
		/// <summary>
		/// Order must match Calculate: entry i here describes format i there.
		/// </summary>
		protected virtual void FillCaptions(List<NumberFormatResult> captions) {
			captions.Add(new NumberFormatResult(XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.FormatCellsForm_FractionUpToOneDigit)));
			captions.Add(new NumberFormatResult(XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.FormatCellsForm_FractionUpToTwoDigits)));
			captions.Add(new NumberFormatResult(XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.FormatCellsForm_FractionUpToThreeDigits)));
			captions.Add(new NumberFormatResult(XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.FormatCellsForm_FractionAsHalves)));
			captions.Add(new NumberFormatResult(XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.FormatCellsForm_FractionAsQuarters)));
			captions.Add(new NumberFormatResult(XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.FormatCellsForm_FractionAsEighths)));
			captions.Add(new NumberFormatResult(XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.FormatCellsForm_FractionAsSixteenths)));
			captions.Add(new NumberFormatResult(XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.FormatCellsForm_FractionAsTenths)));
			captions.Add(new NumberFormatResult(XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.FormatCellsForm_FractionAsHundredths)));
		}
		protected override void PostInitialize(NumberFormat format) {
			// Gives -1 when the incoming format is not one of the nine codes, so no type is
			// selected.
			Parameters.SelectedTypeIndex = Formats.IndexOf(format);
		}
		protected override List<NumberFormat> Calculate() {
			// A run of question marks limits the denominator's digits, while a fixed denominator
			// forces it. For example, 1.5 under "# ?/2" shows as 1 1/2, and 0.75 under "# ?/4"
			// shows as 3/4.
			return new List<NumberFormat>(9) {
				DataContext.ParseNumberFormat("# ?/?"),
				DataContext.ParseNumberFormat("# ??/??"),
				DataContext.ParseNumberFormat("# ???/???"),
				DataContext.ParseNumberFormat("# ?/2"),
				DataContext.ParseNumberFormat("# ?/4"),
				DataContext.ParseNumberFormat("# ?/8"),
				DataContext.ParseNumberFormat("# ??/16"),
				DataContext.ParseNumberFormat("# ?/10"),
				DataContext.ParseNumberFormat("# ??/100")
			};
		}
	}
}
