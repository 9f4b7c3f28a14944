/*
 * Resolves color cache indexes to RGB colors through the document's palette and theme colors. It
 * also produces the default background, default foreground and automatic font colors from the
 * fixed indexes named by its constants.
 */
using DevExpress.Office.Model;
using System.Drawing;
namespace DevExpress.XtraSpreadsheet.Model {
	public static class DisplayColorBuilder {
		const int BackgroundColorIndex = 65;
		const int ForegroundColorIndex = 64;
		const int AutomaticColorIndex = 32767;
		public static Color CalculateColor(DocumentModel documentModel, int colorIndex, Color defaultColor) {
			// Index 0, an empty entry and an automatic entry all fall back to defaultColor.
			if(colorIndex != 0) {
				ColorModelInfo colorInfo = documentModel.Cache.ColorModelInfoCache[colorIndex];
				if(!colorInfo.IsEmpty && !colorInfo.Auto)
					return colorInfo.ToRgb(documentModel.StyleSheet.Palette, documentModel.OfficeTheme.Colors);
			}
			return defaultColor;
		}
		public static bool TryCalculateColor(DocumentModel documentModel, int colorIndex, out Color color) {
			// Follows the same rules as CalculateColor, but reports failure by returning false
			// with Color.Empty.
			if(colorIndex != 0) {
				ColorModelInfo colorInfo = documentModel.Cache.ColorModelInfoCache[colorIndex];
				if(!colorInfo.IsEmpty && !colorInfo.Auto) {
					color = colorInfo.ToRgb(documentModel.StyleSheet.Palette, documentModel.OfficeTheme.Colors);
					return true;
				}
			}
			color = System.Drawing.Color.Empty;
			return false;
		}
		public static Color CalculateDefaultBackgroundColor(DocumentModel documentModel) {
			ColorModelInfo colorInfo = ColorModelInfo.Create(BackgroundColorIndex);
			// The entry is added to the color cache before it is converted, and the returned index
			// is not used.
			documentModel.Cache.ColorModelInfoCache.AddItem(colorInfo);
			return colorInfo.ToRgb(documentModel.StyleSheet.Palette, documentModel.OfficeTheme.Colors);
		}
		public static Color CalculateDefaultForegroundColor(DocumentModel documentModel) {
			ColorModelInfo colorInfo = ColorModelInfo.Create(ForegroundColorIndex);
			documentModel.Cache.ColorModelInfoCache.AddItem(colorInfo);
			return colorInfo.ToRgb(documentModel.StyleSheet.Palette, documentModel.OfficeTheme.Colors);
		}
		public static Color CalculateFontAutomaticColorIndex(DocumentModel documentModel) {
			ColorModelInfo colorInfo = ColorModelInfo.Create(AutomaticColorIndex);
			documentModel.Cache.ColorModelInfoCache.AddItem(colorInfo);
			return colorInfo.ToRgb(documentModel.StyleSheet.Palette, documentModel.OfficeTheme.Colors);
		}
	}
}
