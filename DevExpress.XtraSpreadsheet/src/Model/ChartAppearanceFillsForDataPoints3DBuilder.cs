/*
 * Extends the 2D fills builder so that 3D charts get a subtle themed fill, except styles 18, 26
 * and 42, which get an intense one. Line choices are inherited.
 */
#region Using Directives

using DevExpress.Office.Drawing;
#endregion

namespace DevExpress.XtraSpreadsheet.Model {
	#region ChartAppearanceFillsForDataPoints3DBuilder
	public class ChartAppearanceFillsForDataPoints3DBuilder : ChartAppearanceFillsForDataPoints2DBuilder {
		protected internal override StyleMatrixElementType GetThemedFill() {
			if (Style == 18 || Style == 26 || Style == 42)
				return StyleMatrixElementType.Intense;
			return StyleMatrixElementType.Subtle;
		}
	}
	#endregion
}
