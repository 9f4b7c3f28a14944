/*
 * Builds a single percentage format whose decimal count comes from the parameters. PreInitialize
 * reads the decimal count from the current format's first inner format. Calculate then rebuilds
 * the format from that count, so changing DecimalPlaces and recalculating gives the new code.
 */
using System.Collections.Generic;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Model.NumberFormatting;

namespace DevExpress.XtraSpreadsheet.Forms {
	public class PercentageCategoryNumberFormatGenerator : CategoryNumberFormatGenerator {
		public PercentageCategoryNumberFormatGenerator(ICategoryNumberFormatGeneratorParameters parameters) : base(parameters) {
		}
		public override FormatNumberCategory Category { get { return FormatNumberCategory.Percentage; } }
		public override string CategoryCaption { get { return XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.MenuCmd_FormatNumberPercentage); } }
		public override string CategoryDescription { get { return XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.FormatCellsForm_CategoryDescription_Percentage); } }
		public override bool DecimalControlVisible { get { return true; } }
		protected override void PreInitialize(NumberFormat format) {
			base.PreInitialize(format);
			Initialize(format.InnerFormat[0] as NumericNumberFormatSimple);
		}
		protected virtual void Initialize(NumericNumberFormatSimple simple) {
			Parameters.DecimalPlaces = simple.DecimalCount;
		}
		protected override List<NumberFormat> Calculate() {
			// With DecimalPlaces 2, the elements are 0 . 0 0 %, giving 0.00% with the separator at
			// index 1. With 0 or less, they are just 0 %, and the separator index stays -1.
			int decimalPlaces = Parameters.DecimalPlaces;
			int decimalSeparatorIndex = -1;
			List<INumberFormatElement> elements = new List<INumberFormatElement>();
			elements.Add(NumberFormatDigitZero.Instance);
			if (decimalPlaces > 0) {
				// Records the separator's position before adding it, so the index points at the
				// separator element.
				decimalSeparatorIndex = elements.Count;
				elements.Add(NumberFormatDecimalSeparator.Instance);
				for (int i = 0; i < decimalPlaces; i++)
					elements.Add(NumberFormatDigitZero.Instance);
			}
			elements.Add(NumberFormatPercent.Instance);
			return new List<NumberFormat>() {new Model.NumberFormat(new NumericNumberFormatSimple(elements, null, 1, 1, 
				decimalPlaces, 0, decimalSeparatorIndex, false, false))};
		}
	}
}
