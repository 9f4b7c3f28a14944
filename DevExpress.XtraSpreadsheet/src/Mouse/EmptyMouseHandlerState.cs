/*
 * Mouse state that ignores movement, stops the click timer when it starts, and returns to the
 * default state on the first button release.
 */
using System.Windows.Forms;
namespace DevExpress.XtraSpreadsheet.Mouse {
	public class EmptyMouseHandlerState : SpreadsheetMouseHandlerState {
		public EmptyMouseHandlerState(SpreadsheetMouseHandler mouseHandler)
			: base(mouseHandler) {
		}
		public override bool StopClickTimerOnStart { get { return true; } }
		public override void OnMouseUp(MouseEventArgs e) {
			MouseHandler.SwitchToDefaultState();
		}
		public override void OnMouseMove(MouseEventArgs e) {
		}
	}
}
