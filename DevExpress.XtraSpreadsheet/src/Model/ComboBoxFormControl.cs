/*
 * Presents form control properties as a drop-down control; its properties read and write the
 * shared FormControlProperties, where changes to the list source and cell link are recorded in
 * history.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	public class ComboBoxFormControl : FormControlBase {
		public ComboBoxFormControl(InternalSheetBase sheet, FormControlProperties properties) : base(sheet, properties) { }
		public ComboBoxFormControl(DrawingObject drawingObject, InternalSheetBase sheet, FormControlProperties properties)
			: base(drawingObject, sheet, properties) {
		}
		#region FromControlType
		public override FormControlType FormControlType { get { return FormControlType.ComboBox; } }
		#endregion
		#region InputRange
		/// <summary>
		/// Assigning a different range records an undoable history item and recounts the source
		/// rows for the selected items; assigning an equal expression does nothing.
		/// </summary>
		public ParsedExpression InputRange { get { return Properties.ListItemsSourceRangeFormula; } set { Properties.ListItemsSourceRangeFormula = value; } }
		#endregion
		#region CellLink
		public ParsedExpression CellLink { get { return Properties.LinkedFormula; } set { Properties.LinkedFormula = value; } }
		#endregion
		#region DropDownStyle
		public DropStyle DropDownStyle { get { return Properties.DropStyle; } set { Properties.DropStyle = value; } }
		#endregion
		#region DropDownLines
		public int DropDownLines { get { return Properties.DropLines; } set { Properties.DropLines = value; } }
		#endregion
		#region Use3DShading
		/// <summary>
		/// Inverted flag: true here clears NoThreeD2, so a new properties object, whose bit starts
		/// clear, reads as shaded.
		/// </summary>
		public bool Use3DShading { get { return !Properties.NoThreeD2; } set { Properties.NoThreeD2 = !value; } }
		#endregion
		#region SelectedItem
		public int SelectedItem {
			get { return Properties.Selection;}
			set { Properties.Selection = value; }
		}
		#endregion
	}
}
