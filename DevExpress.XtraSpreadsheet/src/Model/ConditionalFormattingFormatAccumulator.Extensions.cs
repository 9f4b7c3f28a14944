/*
 * Finds the value that formula-based conditional formatting rules give one cell. A formula rule
 * that matches the cell's position and value returns true, and when its differential format has
 * the property flagged, that value replaces Value. Color scale, data bar and icon set visits
 * return true and leave Value unchanged. The font-color subclass reads Font.Color only when
 * ApplyFontColor is set.
 */
using DevExpress.XtraSpreadsheet.Model;
using System.Drawing;

namespace DevExpress.XtraSpreadsheet.Model {
	#region DifferentialFormatConditionalFormatVisitor
	public abstract class DifferentialFormatConditionalFormatVisitor<T> : IConditionalFormattingVisitor {
		readonly ICell cell;
		protected DifferentialFormatConditionalFormatVisitor(ICell cell) {
			this.cell = cell;
		}
		public ICell Cell { get { return cell; } }
		public T Value { get; set; }
		/// <summary>
		/// Value is overwritten on every matching visit that carries the property, so across
		/// repeated visits the last match wins. A match without the property still returns true and
		/// keeps the previous Value.
		/// </summary>
		public virtual bool Visit(FormulaConditionalFormatting formatting) {
			if (!formatting.Evaluate(cell.Position, cell.Value))
				return false;
			DifferentialFormat differentialFormat = formatting.DifferentialFormatInfo;
			if (ShouldApplyValue(differentialFormat))
				Value = GetValue(differentialFormat);
			return true;
		}
		protected abstract bool ShouldApplyValue(DifferentialFormat format);
		protected abstract T GetValue(DifferentialFormat format);
		/// <summary>
		/// These three overrides report a match without reading the rule, so they never change
		/// Value.
		/// </summary>
		public virtual bool Visit(ColorScaleConditionalFormatting formatting) {
			return true;
		}
		public virtual bool Visit(DataBarConditionalFormatting formatting) {
			return true;
		}
		public virtual bool Visit(IconSetConditionalFormatting formatting) {
			return true;
		}
	}
	#endregion
	#region FontColorConditionalFormatVisitor
	public class FontColorConditionalFormatVisitor : DifferentialFormatConditionalFormatVisitor<Color> {
		public FontColorConditionalFormatVisitor(ICell cell)
			: base(cell) {
		}
		protected override bool ShouldApplyValue(DifferentialFormat format) {
			return format.FirstFlags.ApplyFontColor;
		}
		protected override Color GetValue(DifferentialFormat format) {
			return format.Font.Color;
		}
	}
	#endregion
}
