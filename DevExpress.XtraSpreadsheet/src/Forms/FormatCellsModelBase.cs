/*
 * Collects the choices a format-cells form model offers: installed font names, the control's
 * predefined font sizes, localized font style names, and localized captions for underline types
 * and fill pattern types. All five collections are built once in the constructor and kept in
 * readonly fields. Every getter therefore hands back the same instance, and a caller that edits
 * one changes what later readers see. Subclasses supply the format being edited through the
 * abstract Format property, and may replace the underline captions by overriding
 * PopulateUnderlineTable.
 */
#region Using
using System;
using System.Collections.Generic;
using System.Drawing;
using DevExpress.Office.Model;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Commands;
using DevExpress.Export.Xl;
#endregion
namespace DevExpress.XtraSpreadsheet.Forms {
	#region FormatCellsModelBase
	public abstract class FormatCellsModelBase : FormControllerParameters {
		readonly List<string> fontNames;
		readonly List<double> fontSizes;
		readonly List<string> fontStyles;
		readonly Dictionary<XlUnderlineType, string> underlineTable;
		readonly Dictionary<XlPatternType, string> patternTypeTable;
		/// <summary>
		/// The populate calls run inside the base constructor. An override of
		/// PopulateUnderlineTable therefore executes before the derived constructor body and must
		/// not rely on state that body sets.
		/// </summary>
		protected FormatCellsModelBase(ISpreadsheetControl control)
			: base(control) {
			this.fontNames = PopulateFontNames();
			this.fontSizes = PopulateFontSizes();
			this.fontStyles = PopulateFontStyles();
			this.underlineTable = PopulateUnderlineTable();
			this.patternTypeTable = PopulatePatternTypeTable();
		}
		public List<string> FontNames { get { return fontNames; } }
		public List<double> FontSizes { get { return fontSizes; } }
		public List<string> FontStyles { get { return fontStyles;} }
		public Dictionary<XlUnderlineType, string> UnderlineTable { get { return underlineTable;} }
		/// <summary>
		/// Only the patterns added in PopulatePatternTypeTable have captions, so indexing with any
		/// other XlPatternType value throws KeyNotFoundException.
		/// </summary>
		public Dictionary<XlPatternType, string> PatternTypeToLocalizedStringTable { get { return patternTypeTable;} }
		public abstract IMergedFormat Format { get; }
		List<double> PopulateFontSizes() {
			List<double> result = new List<double>();
			// Each size is copied into a new list, so the model keeps the sizes present at
			// construction rather than sharing the control's collection.
			PredefinedFontSizeCollection predefinedSizeCollection = Control.InnerControl.PredefinedFontSizeCollection;
			for (int i = 0; i < predefinedSizeCollection.Count; i++)
				result.Add(predefinedSizeCollection[i]);
			return result;
		}
		List<string> PopulateFontNames() {
			List<string> result = new List<string>();
			foreach (FontFamily family in FontFamily.Families) {
				// Families lacking a regular style or having no name are skipped; the remaining
				// names keep the order in which FontFamily.Families returns them.
				if (family.IsStyleAvailable(FontStyle.Regular) && !String.IsNullOrEmpty(family.Name))
					result.Add(family.Name);
			}
			return result;
		}
		List<string> PopulateFontStyles() {
			List<string> fontStyles = new List<string>();
			// The order is fixed: Regular, Italic, Bold and BoldItalic sit at indices 0 to 3, so
			// any code that maps a list position back to a style depends on it.
			fontStyles.Add(XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.FontStyle_Regular));
			fontStyles.Add(XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.FontStyle_Italic));
			fontStyles.Add(XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.FontStyle_Bold));
			fontStyles.Add(XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.FontStyle_BoldItalic));
			return fontStyles;
		}
		/// <summary>
		/// Virtual so a subclass can offer a different set of underline captions; the base set
		/// covers None, Single and Double. Dictionary.Add throws if an override adds the same key
		/// twice.
		/// </summary>
		protected virtual Dictionary<XlUnderlineType, string> PopulateUnderlineTable() {
			Dictionary<XlUnderlineType, string> underlineTable = new Dictionary<XlUnderlineType, string>();
			underlineTable.Add(XlUnderlineType.None, XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.FormatCellsForm_UnderlineCaption_None));
			underlineTable.Add(XlUnderlineType.Single, XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.FormatCellsForm_UnderlineCaption_Single));
			underlineTable.Add(XlUnderlineType.Double, XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.FormatCellsForm_UnderlineCaption_Double));
			return underlineTable;
		}
		Dictionary<XlPatternType, string> PopulatePatternTypeTable() {
			// Eighteen patterns each get one localized caption; because Add is used, a repeated
			// key would throw ArgumentException while the model is being constructed.
			Dictionary<XlPatternType, string> result = new Dictionary<XlPatternType, string>();
			result.Add(XlPatternType.Solid, XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.Caption_PatternType_Solid));
			result.Add(XlPatternType.DarkHorizontal, XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.Caption_PatternType_HorizontalStripe));
			result.Add(XlPatternType.LightHorizontal, XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.Caption_PatternType_ThinHorizontalStripe));
			result.Add(XlPatternType.DarkGray, XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.Caption_PatternType_75Gray));
			result.Add(XlPatternType.DarkVertical, XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.Caption_PatternType_VerticalStripe));
			result.Add(XlPatternType.LightVertical, XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.Caption_PatternType_ThinVerticalStripe));
			result.Add(XlPatternType.MediumGray, XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.Caption_PatternType_50Gray));
			result.Add(XlPatternType.DarkDown, XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.Caption_PatternType_ReverseDiagonalStripe));
			result.Add(XlPatternType.LightDown, XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.Caption_PatternType_ThinReserseDiagonalStripe));
			result.Add(XlPatternType.LightGray, XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.Caption_PatternType_25Gray));
			result.Add(XlPatternType.DarkUp, XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.Caption_PatternType_DiagonalStripe));
			result.Add(XlPatternType.LightUp, XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.Caption_PatternType_ThinDiagonalStripe));
			result.Add(XlPatternType.Gray125, XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.Caption_PatternType_12Gray));
			result.Add(XlPatternType.DarkGrid, XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.Caption_PatternType_DiagonalCrosshatch));
			result.Add(XlPatternType.LightGrid, XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.Caption_PatternType_ThinHorizontalCrosshatch));
			result.Add(XlPatternType.Gray0625, XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.Caption_PatternType_6Gray));
			result.Add(XlPatternType.DarkTrellis, XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.Caption_PatternType_ThickDiagonalCrosshatch));
			result.Add(XlPatternType.LightTrellis, XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.Caption_PatternType_ThinDiagonalCrosshatch));
			return result;
		}
	}
	#endregion
}
