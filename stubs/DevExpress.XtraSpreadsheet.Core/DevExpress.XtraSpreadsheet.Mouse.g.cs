// Stand-in for namespace DevExpress.XtraSpreadsheet.Mouse (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.XtraSpreadsheet.Mouse {
	public partial class SpreadsheetMouseHandler {
		public SpreadsheetMouseHandler() { }
		public SpreadsheetMouseHandler(DevExpress.XtraSpreadsheet.ISpreadsheetControl p0) { }
		protected internal virtual DevExpress.XtraSpreadsheet.Commands.MouseHandlerState CreateDefaultState() { return default; }
		public virtual dynamic Control { get; set; }
	}
	public partial class SpreadsheetMouseHandlerState {
		public SpreadsheetMouseHandlerState() { }
		public SpreadsheetMouseHandlerState(DevExpress.XtraSpreadsheet.Mouse.SpreadsheetMouseHandler p0) { }
		public virtual DevExpress.XtraSpreadsheet.ISpreadsheetControl Control { get; set; }
		public virtual void OnMouseDown(System.Windows.Forms.MouseEventArgs p0) { }
		public virtual void OnMouseMove(System.Windows.Forms.MouseEventArgs p0) { }
		protected virtual void OnMouseMoveCore(System.Windows.Forms.MouseEventArgs p0, System.Drawing.Point p1, DevExpress.XtraSpreadsheet.Layout.SpreadsheetHitTestResult p2) { }
		public virtual void OnMouseUp(System.Windows.Forms.MouseEventArgs p0) { }
		public virtual void SetMouseCursor(object p0) { }
		public virtual void SetMouseCursor(DevExpress.XtraSpreadsheet.Layout.SpreadsheetCursor p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.DocumentModel DocumentModel { get; set; }
		public virtual dynamic MouseHandler { get; set; }
		public virtual dynamic SpreadsheetCursors { get; set; }
		public virtual bool StopClickTimerOnStart { get; set; }
	}
}
