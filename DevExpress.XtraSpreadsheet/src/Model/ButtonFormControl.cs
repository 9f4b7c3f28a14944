/*
 * Presents the shared form control properties as a button, exposing only the text lock beyond the
 * base settings.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	public class ButtonFormControl : FormControlBase {
		public ButtonFormControl(InternalSheetBase sheet, FormControlProperties properties) : base(sheet, properties) { }
		public ButtonFormControl(DrawingObject drawingObject, InternalSheetBase sheet, FormControlProperties properties)
			: base(drawingObject, sheet, properties) {
		}
		#region FromControlType
		public override FormControlType FormControlType { get { return FormControlType.Button; } }
		#endregion
		#region LockText
		/// <summary>
		/// LockText is one bit of the packed flag word and starts off for new properties.
		/// </summary>
		public bool LockText { get { return Properties.LockText; } set { Properties.LockText = value; } }
		#endregion
	}
}
