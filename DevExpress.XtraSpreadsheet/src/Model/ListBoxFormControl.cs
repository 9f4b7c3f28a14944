/*
 * Presents form control properties as a list box, passing the list source, cell link, shading
 * flag, selection mode and selected items through to FormControlProperties.
 */
using System.Collections.Generic;
namespace DevExpress.XtraSpreadsheet.Model {
	public class ListBoxFormControl : FormControlBase {
		public ListBoxFormControl(InternalSheetBase sheet, FormControlProperties properties) : base(sheet, properties) { }
		public ListBoxFormControl(DrawingObject drawingObject, InternalSheetBase sheet, FormControlProperties properties)
			: base(drawingObject, sheet, properties) {
		}
		#region FromControlType
		public override FormControlType FormControlType { get { return FormControlType.ListBox; } }
		#endregion
		#region InputRange
		/// <summary>
		/// A changed source range is recorded in history and resizes the selected items to its row
		/// count, or to zero when SelectionType is None.
		/// </summary>
		public ParsedExpression InputRange { get { return Properties.ListItemsSourceRangeFormula; } set { Properties.ListItemsSourceRangeFormula = value; } }
		#endregion
		#region CellLink
		public ParsedExpression CellLink { get { return Properties.LinkedFormula; } set { Properties.LinkedFormula = value; } }
		#endregion
		#region Use3DShading
		public bool Use3DShading { get { return !Properties.NoThreeD2; } set { Properties.NoThreeD2 = !value; } }
		#endregion
		#region SelectionType
		/// <summary>
		/// Changing the mode does not resize the selected items at once; the new mode takes effect
		/// at the next source change or row removal.
		/// </summary>
		public SelectionType SelectionType { get { return Properties.SelectionType; } set { Properties.SelectionType = value; } }
		#endregion
		#region SelectedItem
		public int SelectedItem {
			get { return Properties.Selection; }
			set { Properties.Selection = value; }
		}
		#endregion
		public List<int> SelectedItems { get { return Properties.SelectedItems; } }
	}
}
