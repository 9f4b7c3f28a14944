/*
 * Records, by index into the sheet's ConditionalFormattings list, one icon set formatting and one
 * data bar formatting, plus whether cell values are shown. A negative index means none, and the
 * matching Get method then returns null.
 */
using DevExpress.XtraSpreadsheet.Layout;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.TileLayout {
	#region TilePaintedConditionalFormattingsInfo
	public class TilePaintedConditionalFormattingsInfo {
		#region Fields
		bool showValues;
		int iconSetIndex = -1;
		int dataBarIndex = -1;
		#endregion
		public TilePaintedConditionalFormattingsInfo(int iconSetIndex, int dataBarIndex, bool showValues) {
			this.iconSetIndex = iconSetIndex;
			this.dataBarIndex = dataBarIndex;
			this.showValues = showValues;
		}
		public bool ShowValues { get { return showValues; } }
		public bool HasIconSet { get { return iconSetIndex >= 0; } }
		public bool HasDataBar { get { return dataBarIndex >= 0; } }
		#region Utility
		/// <summary>
		/// Icon space is reserved only when an icon set exists and the values are shown as well.
		/// </summary>
		public bool HasIconSetIndent {
			get {
				return HasIconSet && ShowValues;
			}
		}
		public IconSetConditionalFormatting GetIconSet(Worksheet sheet) {
			return GetCFCore(sheet, iconSetIndex) as IconSetConditionalFormatting;
		}
		public DataBarConditionalFormatting GetDataBar(Worksheet sheet) {
			return GetCFCore(sheet, dataBarIndex) as DataBarConditionalFormatting;
		}
		ConditionalFormatting GetCFCore(Worksheet sheet, int index) {
			if (index < 0)
				return null;
			return sheet.ConditionalFormattings[index];
		}
		#endregion
		#region Private internal
		/// <summary>
		/// Both setters overwrite showValues, so whichever runs last decides it.
		/// </summary>
		internal void SetIconSetCF(int index, bool showValue) {
			iconSetIndex = index;
			showValues = showValue;
		}
		internal void SetDataBarCF(int index, bool showValue) {
			dataBarIndex = index;
			showValues = showValue;
		}
		#endregion
	}
	#endregion
}
