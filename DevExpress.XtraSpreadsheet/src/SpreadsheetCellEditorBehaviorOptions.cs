#region Using Directives

using System.ComponentModel;

using System.Runtime.InteropServices;

using DevExpress.Utils.Controls;
using DevExpress.Utils;


#endregion

namespace DevExpress.XtraSpreadsheet {
	[ComVisible(true)]
	public class SpreadsheetCellEditorBehaviorOptions : SpreadsheetNotificationOptions {
		#region Fields

		CellEditorCommitMode commitMode;

		#endregion

		/// <summary>
		/// Gets or sets a mode that specifies when the SpreadsheetControl.CellValueChanged event should be raised after a cell value has been edited via the cell editor and committed.
		/// </summary>
		[
		Description("Gets or sets a mode that specifies when the SpreadsheetControl.CellValueChanged event should be raised after a cell value has been edited via the cell editor and committed."),
		DefaultValue(CellEditorCommitMode.Auto),
		NotifyParentProperty(true)
		]
		public CellEditorCommitMode CommitMode {
			get { return commitMode; }
			set {
				if (CommitMode == value)
					return;
				CellEditorCommitMode oldValue = CommitMode;
				this.commitMode = value;
				OnChanged("CommitMode", oldValue, value);
			}
		}

		/// <summary>
		/// Auto matches the DefaultValue attribute, so after a reset the designer treats CommitMode
		/// as unchanged and does not serialize it.
		/// </summary>
		protected internal override void ResetCore() {
			CommitMode = CellEditorCommitMode.Auto;
		}

		/// <summary>
		/// Sets the field directly, so no change notification is raised.
		/// </summary>
		protected internal void CopyFrom(SpreadsheetCellEditorBehaviorOptions value) {
			commitMode = value.CommitMode;
		}

		/// <summary>
		/// If options is another options type, only the base part is copied.
		/// </summary>
		public override void Assign(BaseOptions options) {
			base.Assign(options);
			SpreadsheetCellEditorBehaviorOptions value = options as SpreadsheetCellEditorBehaviorOptions;
			if (value == null)
				return;
			CommitMode = value.CommitMode;
		}
	}
}
