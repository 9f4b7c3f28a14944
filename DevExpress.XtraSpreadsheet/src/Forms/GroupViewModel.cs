/*
 * View models for the group and ungroup outline forms. Each holds the control, the target cell
 * range and a rows-or-columns choice, supplies localized caption and label text, and on
 * ApplyChanges runs the matching outline command on that range. UngroupViewModel reuses the base
 * state and overrides only the texts and the command it runs. Both first look the command up
 * through the control's command factory and create one directly if that lookup yields no command
 * of the expected type.
 */
using DevExpress.XtraSpreadsheet.Commands;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.Utils.Commands;
namespace DevExpress.XtraSpreadsheet.Forms {
	public class GroupViewModel : ViewModelBase {
		ISpreadsheetControl control;
		bool rows;
		CellRange range;
		public GroupViewModel(ISpreadsheetControl control, CellRange range) {
			this.range = range;
			this.control = control;
			// Rows is the default direction; a form switches to columns by setting Rows to false.
			rows = true;
		}
		public bool Rows {
			get { return rows; }
			// No change notification is raised, so a bound view does not see programmatic changes.
			set { rows = value; }
		}
		protected ISpreadsheetControl Control {
			get { return control; }
		}
		protected CellRange Range { get { return range; } }
		public virtual string FormCaption { get { return XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.MenuCmd_GroupFormCaption); } }
		public virtual string LabelText {
			get { return XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.MenuCmd_GroupCommand); }
		}
		public virtual void ApplyChanges() {
			GroupCommand groupCommand = ((ICommandAwareControl<SpreadsheetCommandId>)control).CreateCommand(SpreadsheetCommandId.GroupOutline) as GroupCommand;
			if (groupCommand == null)
				groupCommand = new GroupCommand(control);
			groupCommand.ApplyChanges(rows, range);
		}
	}
	public class UngroupViewModel : GroupViewModel {
		public UngroupViewModel(ISpreadsheetControl control, CellRange range) : base(control, range) { }
		public override string FormCaption { get { return XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.MenuCmd_UngroupFormCaption); } }
		public override string LabelText {
			get { return XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.MenuCmd_UngroupCommand); }
		}
		public override void ApplyChanges() {
			UngroupCommand ungroupCommand = ((ICommandAwareControl<SpreadsheetCommandId>)Control).CreateCommand(SpreadsheetCommandId.UngroupOutline) as UngroupCommand;
			if (ungroupCommand == null)
				ungroupCommand = new UngroupCommand(Control);
			// Uses the protected accessors because the fields are private to the base class.
			ungroupCommand.ApplyChanges(Rows, Range);
		}
	}
}
