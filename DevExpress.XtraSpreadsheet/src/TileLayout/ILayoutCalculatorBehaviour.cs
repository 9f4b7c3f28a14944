/*
 * Three behaviours that decide error text, scale factor, display text indent and unit conversion
 * during layout calculation. The normal behaviour passes every value through unchanged with a
 * scale of 1. The WPF behaviour differs only in turning the icon indent into the normal one. The
 * printing behaviour picks error text from the worksheet's print setup, takes its scale from the
 * print layout and converts layout units to document units.
 */
using DevExpress.XtraSpreadsheet.Layout;
namespace DevExpress.XtraSpreadsheet.TileLayout {
	#region NormalLayoutCalculatorBehaviour
	public class NormalLayoutCalculatorBehaviour : ILayoutCalculatorBehaviour {
		public NormalLayoutCalculatorBehaviour() { }
		public string GetErrorText(string text) {
			return text;
		}
		public float GetScaleFactor() {
			return 1.0f;
		}
		public virtual DisplayTextIndentType PrepareDisplayTextIndent(DisplayTextIndentType result) {
			return result;
		}
		public int ConvertUnit(int layoutUnit) {
			return layoutUnit;
		}
		public float ConvertUnit(float layoutUnit) {
			return layoutUnit;
		}
	}
	#endregion
	#region WPFLayoutCalculatorBehaviour
	public class WPFLayoutCalculatorBehaviour : NormalLayoutCalculatorBehaviour {
		public WPFLayoutCalculatorBehaviour() { }
		/// <summary>
		/// Only Icon is replaced, by Normal, so no icon space is kept; every other indent type
		/// passes through as given.
		/// </summary>
		public override DisplayTextIndentType PrepareDisplayTextIndent(DisplayTextIndentType indentType) {
			if (indentType == DisplayTextIndentType.Icon)
				indentType = DisplayTextIndentType.Normal;
			return indentType;
		}
	}
	#endregion
	#region PrintingLayoutCalculatorBehaviour
	public class PrintingLayoutCalculatorBehaviour : ILayoutCalculatorBehaviour {
		readonly Print.WorksheetLayout layout;
		#region Errors strings
		const string nALiteral = "#N/A";
		const string dashLiteral = "--";
		#endregion
		public PrintingLayoutCalculatorBehaviour(Print.WorksheetLayout layout) {
			this.layout = layout;
		}
		public string GetErrorText(string text) {
			switch (layout.Worksheet.PrintSetup.ErrorsPrintMode) {
				case Model.ModelErrorsPrintMode.Displayed:
				// Displayed, and any mode not listed, keep the original error text.
				default: 
					return text; 
				case Model.ModelErrorsPrintMode.Blank: 
					return string.Empty;
				case Model.ModelErrorsPrintMode.Dash: 
					return dashLiteral;
				case Model.ModelErrorsPrintMode.NA: 
					return nALiteral;
			}
		}
		public float GetScaleFactor() {
			return layout.ScaleFactor;
		}
		public DisplayTextIndentType PrepareDisplayTextIndent(DisplayTextIndentType indentType) {
			return indentType;
		}
		public int ConvertUnit(int layoutUnit) {
			return layout.Worksheet.Workbook.LayoutUnitConverter.LayoutUnitsToDocuments(layoutUnit);
		}
		public float ConvertUnit(float layoutUnit) {
			// Same times-1000 step as above, so three decimal places survive the integer-only
			// converter.
			return layout.Worksheet.Workbook.LayoutUnitConverter.LayoutUnitsToDocuments((int) (layoutUnit * 1000f)) / 1000f;
		}
	}
	#endregion
}
