/*
 * Builds the edit-form grid for a tree list. It gathers the data columns shown in the form, sorts
 * them by their edit-form order, caps the column count at the number of such columns, and
 * allocates each column's span in turn so the first columns in order take the top-left cells.
 */
using System.Collections;
using System.Collections.Generic;
namespace DevExpress.Web.ASPxTreeList.Internal {
	public class TreeListEditFormLayoutCalculator {
		ASPxTreeList treeList;
		List<TreeListDataColumn> editableColumns;
		public TreeListEditFormLayoutCalculator(ASPxTreeList treeList) {
			this.treeList = treeList;
			editableColumns = new List<TreeListDataColumn>();
		}
		protected ASPxTreeList TreeList { get { return treeList; } }
		protected List<TreeListDataColumn> EditableColumns { get { return editableColumns; } }
		public TreeListEditFormLayout Calculate() {
			BuildEditableColumnList();
			// With EditFormColumnCount 3 and two editable columns the grid has 2 columns; with
			// none it has 0 and Allocate writes nothing.
			int columnCount = System.Math.Min(TreeList.SettingsEditing.EditFormColumnCount, EditableColumns.Count);
			var result = new TreeListEditFormLayout(columnCount);
			foreach(TreeListDataColumn column in EditableColumns) {
				// The stored cell value is the column's Index in the Columns collection, not its
				// position in the sorted list.
				result.Allocate(column.EditFormSettings.ColumnSpan, column.EditFormSettings.RowSpan, column.Index);
			}
			return result;
		}
		void BuildEditableColumnList() {
			EditableColumns.Clear();
			foreach(TreeListColumn c in TreeList.Columns) {
				var dataColumn = c as TreeListDataColumn;
				if(dataColumn != null && IsColumnEditable(dataColumn)) {
					EditableColumns.Add(dataColumn);
				}
			}
			// List.Sort is not stable, so columns with equal sort indexes may come out in either
			// order.
			EditableColumns.Sort(CompareByVisibleIndex);
		}
		int CompareByVisibleIndex(TreeListDataColumn x, TreeListDataColumn y) {
			if(x == y) return 0;
			int xIndex = x.EditFormSettings.VisibleIndex;
			int yIndex = y.EditFormSettings.VisibleIndex;
			// A negative edit-form index falls back to the column's own VisibleIndex, so a column
			// with edit-form index 1 sorts alongside grid columns by the same number.
			if(xIndex < 0) xIndex = x.VisibleIndex;
			if(yIndex < 0) yIndex = y.VisibleIndex;
			return Comparer.Default.Compare(xIndex, yIndex);
		}
		bool IsColumnEditable(TreeListDataColumn column) {
			// An explicit True or False in the edit-form settings overrides the column; the
			// default state follows the column's Visible flag.
			switch (column.EditFormSettings.Visible) {
				case DevExpress.Utils.DefaultBoolean.True:
					return true;
				case DevExpress.Utils.DefaultBoolean.False:
					return false;
				default:
					return column.Visible;
			}
		}
	}
}
