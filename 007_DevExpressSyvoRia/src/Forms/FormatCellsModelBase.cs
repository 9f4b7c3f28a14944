#region Using
using System;
using System.Collections.Generic;
using System.Drawing;
using DevExpress.Office.Model;
using DevExpress.SyvoRia.Localization;
using DevExpress.SyvoRia.Model;
using DevExpress.SyvoRia.Commands;
using DevExpress.Export.Xl;
#endregion
namespace DevExpress.SyvoRia.Forms {
	#region FormatCellsModelBase
	/// <summary>
	/// Abstract base for the format-cells dialog model. Every choice list is built once, in the
	/// constructor, and the getters return those same instances.
	/// </summary>
	public abstract class FormatCellsModelBase : FormControllerParameters {
		readonly List<string> fontNames;
		readonly List<double> fontSizes;
		readonly List<string> fontStyles;
		readonly Dictionary<XlUnderlineType, string> underlineTable;
		readonly Dictionary<XlPatternType, string> patternTypeTable;
		protected FormatCellsModelBase(ISpreadsheetControl control)
			: base(control) {
			this.fontNames = PopulateFontNames();
			this.fontSizes = PopulateFontSizes();
			this.fontStyles = PopulateFontStyles();
			// This virtual call runs from the base constructor, so an override executes before the
			// derived constructor body and can rely only on field initializers and base state.
			this.underlineTable = PopulateUnderlineTable();
			this.patternTypeTable = PopulatePatternTypeTable();
		}
		public List<string> FontNames { get { return fontNames; } }
		public List<double> FontSizes { get { return fontSizes; } }
		public List<string> FontStyles { get { return fontStyles;} }
		public Dictionary<XlUnderlineType, string> UnderlineTable { get { return underlineTable;} }
		public Dictionary<XlPatternType, string> PatternTypeToLocalizedStringTable { get { return patternTypeTable;} }
		public abstract IMergedFormat Format { get; }
		/// <summary>
		/// Copies the control's predefined sizes into a new list, in collection order.
		/// </summary>
		List<double> PopulateFontSizes() {
			List<double> result = new List<double>();
			PredefinedFontSizeCollection predefinedSizeCollection = Control.InnerControl.PredefinedFontSizeCollection;
			for (int i = 0; i < predefinedSizeCollection.Count; i++)
				result.Add(predefinedSizeCollection[i]);
			return result;
		}
		/// <summary>
		/// Lists only families that have a Regular face and a non-empty name, in the order
		/// FontFamily.Families yields them.
		/// </summary>
		List<string> PopulateFontNames() {
			List<string> result = new List<string>();
			foreach (FontFamily family in FontFamily.Families) {
				if (family.IsStyleAvailable(FontStyle.Regular) && !String.IsNullOrEmpty(family.Name))
					result.Add(family.Name);
			}
			return result;
		}
		/// <summary>
		/// The captions come from the localizer, so the text follows the UI culture. The order is
		/// fixed: Regular, Italic, Bold, Bold Italic.
		/// </summary>
		List<string> PopulateFontStyles() {
			List<string> fontStyles = new List<string>();
			fontStyles.Add(SyvoRiaLocalizer.GetString(SyvoRiaStringId.FontStyle_Regular));
			fontStyles.Add(SyvoRiaLocalizer.GetString(SyvoRiaStringId.FontStyle_Italic));
			fontStyles.Add(SyvoRiaLocalizer.GetString(SyvoRiaStringId.FontStyle_Bold));
			fontStyles.Add(SyvoRiaLocalizer.GetString(SyvoRiaStringId.FontStyle_BoldItalic));
			return fontStyles;
		}
		/// <summary>
		/// Offers only None, Single and Double. A derived model can override this to offer other
		/// kinds.
		/// </summary>
		protected virtual Dictionary<XlUnderlineType, string> PopulateUnderlineTable() {
			Dictionary<XlUnderlineType, string> underlineTable = new Dictionary<XlUnderlineType, string>();
			underlineTable.Add(XlUnderlineType.None, SyvoRiaLocalizer.GetString(SyvoRiaStringId.FormatCellsForm_UnderlineCaption_None));
			underlineTable.Add(XlUnderlineType.Single, SyvoRiaLocalizer.GetString(SyvoRiaStringId.FormatCellsForm_UnderlineCaption_Single));
			underlineTable.Add(XlUnderlineType.Double, SyvoRiaLocalizer.GetString(SyvoRiaStringId.FormatCellsForm_UnderlineCaption_Double));
			return underlineTable;
		}
		/// <summary>
		/// Dictionary.Add throws on a duplicate key, so each pattern type may appear only once.
		/// Each maps to its localized caption.
		/// </summary>
		Dictionary<XlPatternType, string> PopulatePatternTypeTable() {
			Dictionary<XlPatternType, string> result = new Dictionary<XlPatternType, string>();
			result.Add(XlPatternType.Solid, SyvoRiaLocalizer.GetString(SyvoRiaStringId.Caption_PatternType_Solid));
			result.Add(XlPatternType.DarkHorizontal, SyvoRiaLocalizer.GetString(SyvoRiaStringId.Caption_PatternType_HorizontalStripe));
			result.Add(XlPatternType.LightHorizontal, SyvoRiaLocalizer.GetString(SyvoRiaStringId.Caption_PatternType_ThinHorizontalStripe));
			result.Add(XlPatternType.DarkGray, SyvoRiaLocalizer.GetString(SyvoRiaStringId.Caption_PatternType_75Gray));
			result.Add(XlPatternType.DarkVertical, SyvoRiaLocalizer.GetString(SyvoRiaStringId.Caption_PatternType_VerticalStripe));
			result.Add(XlPatternType.LightVertical, SyvoRiaLocalizer.GetString(SyvoRiaStringId.Caption_PatternType_ThinVerticalStripe));
			result.Add(XlPatternType.MediumGray, SyvoRiaLocalizer.GetString(SyvoRiaStringId.Caption_PatternType_50Gray));
			result.Add(XlPatternType.DarkDown, SyvoRiaLocalizer.GetString(SyvoRiaStringId.Caption_PatternType_ReverseDiagonalStripe));
			result.Add(XlPatternType.LightDown, SyvoRiaLocalizer.GetString(SyvoRiaStringId.Caption_PatternType_ThinReserseDiagonalStripe));
			result.Add(XlPatternType.LightGray, SyvoRiaLocalizer.GetString(SyvoRiaStringId.Caption_PatternType_25Gray));
			result.Add(XlPatternType.DarkUp, SyvoRiaLocalizer.GetString(SyvoRiaStringId.Caption_PatternType_DiagonalStripe));
			result.Add(XlPatternType.LightUp, SyvoRiaLocalizer.GetString(SyvoRiaStringId.Caption_PatternType_ThinDiagonalStripe));
			result.Add(XlPatternType.Gray125, SyvoRiaLocalizer.GetString(SyvoRiaStringId.Caption_PatternType_12Gray));
			result.Add(XlPatternType.DarkGrid, SyvoRiaLocalizer.GetString(SyvoRiaStringId.Caption_PatternType_DiagonalCrosshatch));
			result.Add(XlPatternType.LightGrid, SyvoRiaLocalizer.GetString(SyvoRiaStringId.Caption_PatternType_ThinHorizontalCrosshatch));
			result.Add(XlPatternType.Gray0625, SyvoRiaLocalizer.GetString(SyvoRiaStringId.Caption_PatternType_6Gray));
			result.Add(XlPatternType.DarkTrellis, SyvoRiaLocalizer.GetString(SyvoRiaStringId.Caption_PatternType_ThickDiagonalCrosshatch));
			result.Add(XlPatternType.LightTrellis, SyvoRiaLocalizer.GetString(SyvoRiaStringId.Caption_PatternType_ThinDiagonalCrosshatch));
			return result;
		}
	}
	#endregion
}
