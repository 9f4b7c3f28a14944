/*
 * Defines dialog state for renaming a chart title or an axis title. An abstract base holds the
 * edited text and an optional command, and three subclasses differ only in the localized label
 * they show. The form edits Title, which raises a change notification only when the text actually
 * differs, then calls ApplyChanges, which forwards Title to the command if one was assigned.
 */
#region Using Directives
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Commands.Internal;
#endregion

namespace DevExpress.XtraSpreadsheet.Forms {
	public abstract class ChangeChartItemTitleViewModel : ViewModelBase {
		#region Fields
		string title;
		#endregion
		public abstract string LabelText { get; }
		#region Properties
		public string Title { 
			get { return title; } 
			set { 
				if (Title == value)
					return;
				title = value;
				OnPropertyChanged("Title");
			}
		}
		internal ChartChangeItemTitleContextMenuItemCommandBase Command { get; set; }
		#endregion
		/// <summary>
		/// Does nothing when Command was never set, so the command must be assigned before applying
		/// for the title to change.
		/// </summary>
		public void ApplyChanges() {
			if(Command != null)
				Command.ChangeItemTitle(Title);
		}
	}
	public class ChangeChartTitleViewModel : ChangeChartItemTitleViewModel {
		#region Properties
		public override string LabelText { 
			get { return XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.Caption_ChangeChartTitleFormLabel); } 
		}
		#endregion
	}
	public class ChangeChartHorizontalAxisTitleViewModel : ChangeChartItemTitleViewModel {
		#region Properties
		public override string LabelText {
			get { return XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.Caption_ChangeChartHorizontalAxisTitleFormLabel); }
		}
		#endregion
	}
	public class ChangeChartVerticalAxisTitleViewModel : ChangeChartItemTitleViewModel {
		#region Properties
		public override string LabelText {
			get { return XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.Caption_ChangeChartVerticalAxisTitleFormLabel); }
		}
		#endregion
	}
}
