/*
 * Chooses the line styling for numbered chart appearance styles, overriding what the markers
 * builder returns. Styles 9–16 and 33–40 get a subtle themed line, and GetLineColorInfo gives each
 * of them a specific color. Every other style gets no themed line and a default-constructed color
 * info.
 */
#region Using Directives

using System.Collections.Generic;
using DevExpress.Office.Drawing;
using DevExpress.Office.Model;

#endregion

namespace DevExpress.XtraSpreadsheet.Model {
	#region ChartAppearanceFillsForDataPoints2DBuilder

	public class ChartAppearanceFillsForDataPoints2DBuilder : ChartAppearanceMarkersForDataPointsBuilder {
		#region Fields

		#region static shadeColorInfoTable

		/// <summary>
		/// Built once when the type initializes. Keys 1–6 map to Accent1–Accent6, each with the
		/// same -0.5 argument. These keys match the styles 35–40 that look the table up.
		/// </summary>
		static Dictionary<int, ChartAppearanceColorInfo> shadeColorInfoTable = GetShadeColorInfoTable();

		static Dictionary<int, ChartAppearanceColorInfo> GetShadeColorInfoTable() {
			Dictionary<int, ChartAppearanceColorInfo> result = new Dictionary<int, ChartAppearanceColorInfo>();
			result.Add(1, ChartAppearanceColorInfo.Create(SchemeColorValues.Accent1, -(float)0.5f));
			result.Add(2, ChartAppearanceColorInfo.Create(SchemeColorValues.Accent2, -(float)0.5f));
			result.Add(3, ChartAppearanceColorInfo.Create(SchemeColorValues.Accent3, -(float)0.5f));
			result.Add(4, ChartAppearanceColorInfo.Create(SchemeColorValues.Accent4, -(float)0.5f));
			result.Add(5, ChartAppearanceColorInfo.Create(SchemeColorValues.Accent5, -(float)0.5f));
			result.Add(6, ChartAppearanceColorInfo.Create(SchemeColorValues.Accent6, -(float)0.5f));
			return result;
		}
		#endregion
		#endregion

		/// <summary>
		/// These two style bands are the same ones for which GetLineColorInfo returns a specific
		/// color.
		/// </summary>
		protected internal override StyleMatrixElementType GetThemedLine() {
			if ((Style > 8 && Style < 17) || (Style > 32 && Style < 41))
				return StyleMatrixElementType.Subtle;
			return StyleMatrixElementType.None;
		}
		/// <summary>
		/// Style 33 and style 34 each get a fixed color. For styles 35–40 the table key is Style -
		/// 34. For example, style 37 gives key 3, which is Accent3. The keys cover exactly 1–6, so
		/// the lookup cannot miss within this range.
		/// </summary>
		protected internal override ChartAppearanceColorInfo GetLineColorInfo() {
			if (Style > 8 && Style < 17)
				return ChartAppearanceColorInfo.Create(SchemeColorValues.Light1);
			if (Style == 33)
				return ChartAppearanceColorInfo.Create(SchemeColorValues.Dark1, -(float)0.5f);
			if (Style == 34)
				return ChartAppearanceColorInfo.Create(3);
			if (Style > 34 && Style < 41)
				return shadeColorInfoTable[Style - 34];
			return new ChartAppearanceColorInfo();
		}
	}
	#endregion
}
