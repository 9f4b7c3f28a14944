/*
 * Presents the shared form control properties as an option button with a linked cell, text lock,
 * shading, first-button flag and a two-state checked value.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	public class OptionButtonFormControl : FormControlBase {
		public OptionButtonFormControl(InternalSheetBase sheet, FormControlProperties properties) : base(sheet, properties) { }
		public OptionButtonFormControl(DrawingObject drawingObject, InternalSheetBase sheet, FormControlProperties properties)
			: base(drawingObject, sheet, properties) {
		}
		#region FromControlType
		public override FormControlType FormControlType { get { return FormControlType.OptionButton; } }
		#endregion
		#region CellLink
		/// <summary>
		/// Formula changes go through history; an equal formula is skipped.
		/// </summary>
		public ParsedExpression CellLink { get { return Properties.LinkedFormula; } set { Properties.LinkedFormula = value; } }
		#endregion
		#region LockText
		public bool LockText { get { return Properties.LockText; } set { Properties.LockText = value; } }
		#endregion
		#region Use3DShading
		/// <summary>
		/// Inverted onto NoThreeD, which starts cleared, so new buttons report true.
		/// </summary>
		public bool Use3DShading { get { return !Properties.NoThreeD; } set { Properties.NoThreeD = !value; } }
		#endregion
		#region FirstButton
		/// <summary>
		/// FirstButton is one bit of the packed flags and starts off.
		/// </summary>
		public bool FirstButton { get { return Properties.FirstButton; } set { Properties.FirstButton = value; } }
		#endregion
		#region Checked
		/// <summary>
		/// MixedSelection is ignored for option buttons, and the previous state is kept.
		/// </summary>
		public CheckedState Checked { get { return Properties.Checked; } set {
				if (value == CheckedState.MixedSelection)
					return;
				// No history item is recorded for this write.
				Properties.Checked = value;
			}
		}
		#endregion
	}
}
