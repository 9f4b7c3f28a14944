#region Using Directives

using DevExpress.Utils.Commands;
using DevExpress.SyvoRia.Commands;
using DevExpress.SyvoRia.Localization;

#endregion
namespace DevExpress.SyvoRia.Commands {
	#region DataSortAscendingCommand
	/// <summary>
	/// IsDescending false drives both the worksheet sort condition and the pivot sort commands
	/// built by the base classes.
	/// </summary>
	public class DataSortAscendingCommand : WorksheetDataSortCommandBase {
		public DataSortAscendingCommand(ISpreadsheetControl control)
			: base(control) {
		}
		#region Properties
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.DataSortAscending; } }
		public override SyvoRiaStringId MenuCaptionStringId { get { return SyvoRiaStringId.MenuCmd_SortAscending; } }
		public override SyvoRiaStringId DescriptionStringId { get { return SyvoRiaStringId.MenuCmd_SortAscendingDescription; } }
		public override string ImageName { get { return "SortAsc"; } }
		protected override bool IsDescending { get { return false; } }
		#endregion
	}
	#endregion
}
