/*
 * Base for a hot zone on one cell's filter control. A mouse activation, or a direct call to
 * Activate, turns the zone's bounds into a zoom-scaled anchor point and hands it to the subclass
 * through ActivateCore.
 */
using System;
using System.Drawing;
using DevExpress.Office.Layout;
using DevExpress.XtraSpreadsheet.Layout;
using DevExpress.XtraSpreadsheet.Internal;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Mouse;
using DevExpress.XtraSpreadsheet.Utils;

namespace DevExpress.XtraSpreadsheet.Layout {
	public abstract class FilterHotZone : HotZone, IFilterHotZone {
		readonly InnerSpreadsheetControl control;
		readonly CellPosition position;
		protected FilterHotZone(InnerSpreadsheetControl control, CellPosition position) : base(control) {
			this.control = control;
			this.position = position;
		}
		protected InnerSpreadsheetControl Control { get { return control; } }
		public CellPosition Position { get { return position; } }
		public Rectangle BoundsHotZone { 
			get { return Bounds; } 
			set {
				if (BoundsHotZone == value)
					return;
				Bounds = value;
			} 
		}
		public override void Activate(SpreadsheetMouseHandler handler, SpreadsheetHitTestResult result) {
			Activate();
		}
		protected abstract void ActivateCore(Point point);
		/// <summary>
		/// Anchors at the bottom-left corner of Bounds and scales it by the active view's zoom;
		/// e.g. bounds at (10, 20) with height 16 and zoom 1.5 give the point (15, 54).
		/// </summary>
		public void Activate() {
			float zoomFactor = control.ActiveView.ZoomFactor;
			int x = Bounds.X;
			int y = Bounds.Y + Bounds.Height;
			if (zoomFactor != 1.0f) {
				x = (int)Math.Round(x * zoomFactor);
				y = (int)Math.Round(y * zoomFactor);
			}
			Point point = new Point(x, y);
			ActivateCore(point);
		}
		public override void Visit(IHotZoneVisitor visitor) {
			// The cast selects the visitor's IFilterHotZone overload.
			visitor.Visit((IFilterHotZone)this);
		}
	}
}
