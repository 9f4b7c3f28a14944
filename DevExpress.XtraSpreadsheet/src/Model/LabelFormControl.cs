/*
 * Presents the shared form control properties as a label, whose only control-specific setting is
 * the text lock.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	public class LabelFormControl : FormControlBase {
		public LabelFormControl(InternalSheetBase sheet, FormControlProperties properties) : base(sheet, properties) { }
		public LabelFormControl(DrawingObject drawingObject, InternalSheetBase sheet, FormControlProperties properties)
			: base(drawingObject, sheet, properties) {
		}
		#region FromControlType
		public override FormControlType FormControlType { get { return FormControlType.Label; } }
		#endregion
		#region LockText
		/// <summary>
		/// Backed by one bit of the packed flag word, which starts cleared.
		/// </summary>
		public bool LockText { get { return Properties.LockText; } set { Properties.LockText = value; } }
		#endregion
	}
}
