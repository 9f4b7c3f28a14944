/*
 * Holds small pieces of dialog state for filtering: a struct pairing a display caption with a
 * field index and a selection flag, and a view model that keeps a required spreadsheet control
 * plus a point. The struct's ToString returns the caption, so list controls show it directly. The
 * view model rejects a null control when it is constructed.
 */
#region Using Directives
using System.Drawing;
using DevExpress.Utils;
#endregion

namespace DevExpress.XtraSpreadsheet.Forms {
	public struct PivotFieldViewInfo {
		#region Fields
		string caption;
		int fieldIndex;
		bool isSelected;
		#endregion
		/// <summary>
		/// Chains to the three-argument constructor, leaving the field unselected.
		/// </summary>
		public PivotFieldViewInfo(string caption, int fieldIndex)
			: this(caption, fieldIndex, false) {
		}
		public PivotFieldViewInfo(string caption, int fieldIndex, bool isSelected) {
			this.caption = caption;
			this.fieldIndex = fieldIndex;
			this.isSelected = isSelected;
		}
		#region Properties
		public string Caption { get { return caption; } }
		public int FieldIndex { get { return fieldIndex; } }
		public bool IsSelected { get { return isSelected; } }
		#endregion
		public override string ToString() {
			return caption;
		}
	}
	public class AutoFilterViewModel : ViewModelBase {
		#region Fields
		readonly ISpreadsheetControl control;
		#endregion
		public AutoFilterViewModel(ISpreadsheetControl control) {
			Guard.ArgumentNotNull(control, "control");
			this.control = control;
		}
		#region Properties
		public ISpreadsheetControl Control { get { return control; } }
		public Point PointActivateFilter { get; set; }
		#endregion
	}
}
