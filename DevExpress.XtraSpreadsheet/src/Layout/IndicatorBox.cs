/*
 * Stores an indicator kind together with the rectangle that clips it, both set once by the
 * constructor and returned unchanged by read-only properties.
 */
using System;
using System.Drawing;
namespace DevExpress.XtraSpreadsheet.Layout {
	#region IndicatorBox
	/// <summary>
	/// Immutable holder of an indicator's clip rectangle and kind.
	/// </summary>
	public class IndicatorBox {
		#region Fields
		readonly Rectangle clipBounds;
		readonly IndicatorType type;
		#endregion
		/// <summary>
		/// Rectangle is a struct, so the box keeps its own copy of the bounds.
		/// </summary>
		public IndicatorBox(Rectangle clipBounds, IndicatorType type) {
			this.clipBounds = clipBounds;
			this.type = type;
		}
		#region Properties
		public Rectangle ClipBounds { get { return clipBounds; } }
		public IndicatorType Type { get { return type; } }
		#endregion
	}
	#endregion
}
