using System.Collections.Generic;
using DevExpress.Utils.Commands;
using DevExpress.SyvoRia.Commands;
using DevExpress.SyvoRia.Localization;
using DevExpress.SyvoRia.Model;

namespace DevExpress.SyvoRia.Commands {
	#region MoveToPreviousSheetCommand
	public class MoveToPreviousSheetCommand : ChangeActiveSheetCommandBase {
		public MoveToPreviousSheetCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.MoveToPreviousSheet; } }
		public override SyvoRiaStringId MenuCaptionStringId { get { return SyvoRiaStringId.MenuCmd_None; } }
		public override SyvoRiaStringId DescriptionStringId { get { return SyvoRiaStringId.MenuCmd_MoveToPreviousSheetDescription; } }
		/// <summary>
		/// Returns the sheet just before the current one, for example index 2 gives sheets[1]. At
		/// index 0 or below there is no previous sheet, so it returns null.
		/// </summary>
		protected internal override InternalSheetBase GetActualSheet(List<InternalSheetBase> sheets, int currentIndex) {
			if (currentIndex <= 0)
				return null;
			return sheets[currentIndex - 1];
		}
	}
	#endregion
}
