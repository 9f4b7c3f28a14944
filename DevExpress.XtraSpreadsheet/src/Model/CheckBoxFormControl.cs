/*
 * Presents the shared form control properties as a check box with a linked cell, text lock,
 * shading and checked state, all stored in the properties object.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	public class CheckBoxFormControl : FormControlBase {
		public CheckBoxFormControl(InternalSheetBase sheet, FormControlProperties properties) : base(sheet, properties) { }
		public CheckBoxFormControl(DrawingObject drawingObject, InternalSheetBase sheet, FormControlProperties properties)
			: base(drawingObject, sheet, properties) {
		}
		#region FromControlType
		public override FormControlType FormControlType { get { return FormControlType.CheckBox; } }
		#endregion
		#region CellLink
		/// <summary>
		/// Setting an equal formula does nothing; a real change goes through history, and the base
		/// class adjusts it when rows or columns shift.
		/// </summary>
		public ParsedExpression CellLink { get { return Properties.LinkedFormula; } set { Properties.LinkedFormula = value; } }
		#endregion
		#region LockText
		public bool LockText { get { return Properties.LockText; } set { Properties.LockText = value; } }
		#endregion
		#region Use3DShading
		/// <summary>
		/// Stored inverted, so true here means NoThreeD is cleared.
		/// </summary>
		public bool Use3DShading { get { return !Properties.NoThreeD; } set { Properties.NoThreeD = !value; } }
		#endregion
		#region Checked
		/// <summary>
		/// Unlike CellLink, Checked is written without a history item.
		/// </summary>
		public CheckedState Checked { get { return Properties.Checked; } set { Properties.Checked = value; } }
		#endregion
	}
}
