/*
 * Presents the shared form control properties as a group box, exposing only the text lock and 3D
 * shading beyond the base settings.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	public class GroupBoxFormControl : FormControlBase {
		public GroupBoxFormControl(InternalSheetBase sheet, FormControlProperties properties) : base(sheet, properties) { }
		public GroupBoxFormControl(DrawingObject drawingObject, InternalSheetBase sheet, FormControlProperties properties)
			: base(drawingObject, sheet, properties) {
		}
		#region FromControlType
		public override FormControlType FormControlType { get { return FormControlType.GroupBox; } }
		#endregion
		#region LockText
		/// <summary>
		/// LockText is a single bit in the packed flags and is off for new properties.
		/// </summary>
		public bool LockText { get { return Properties.LockText; } set { Properties.LockText = value; } }
		#endregion
		#region Use3DShading
		/// <summary>
		/// Stored inverted in NoThreeD.
		/// </summary>
		public bool Use3DShading { get { return !Properties.NoThreeD; } set { Properties.NoThreeD = !value; } }
		#endregion
	}
}
