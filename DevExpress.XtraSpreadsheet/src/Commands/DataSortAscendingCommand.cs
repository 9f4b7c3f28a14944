/*
 * Ascending sort command that inherits validation, pivot-table handling and sort execution from
 * WorksheetDataSortCommandBase. It supplies only its id, caption, description, the SortAsc image
 * name and a false IsDescending flag.
 */
#region Using Directives

using DevExpress.Utils.Commands;
using DevExpress.XtraSpreadsheet.Commands;
using DevExpress.XtraSpreadsheet.Localization;

#endregion
namespace DevExpress.XtraSpreadsheet.Commands {
	#region DataSortAscendingCommand
	public class DataSortAscendingCommand : WorksheetDataSortCommandBase {
		public DataSortAscendingCommand(ISpreadsheetControl control)
			: base(control) {
		}
		#region Properties
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.DataSortAscending; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_SortAscending; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_SortAscendingDescription; } }
		public override string ImageName { get { return "SortAsc"; } }
		/// <summary>
		/// False makes the base build an ascending sort condition, or an ascending pivot sort when
		/// a pivot table is active.
		/// </summary>
		protected override bool IsDescending { get { return false; } }
		#endregion
	}
	#endregion
}
