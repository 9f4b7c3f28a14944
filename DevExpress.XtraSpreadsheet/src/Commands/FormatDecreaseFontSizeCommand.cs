/*
 * Steps the font size of the selected cells down to the previous predefined size.
 * GetValueBaseState turns off the value-based state once the size is at or below
 * MinDecreaseFontSize. GetNewValue then turns the current size into the smaller one.
 */
using System;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.Office.Localization;
using DevExpress.Utils.Commands;
namespace DevExpress.XtraSpreadsheet.Commands {
	#region FormatDecreaseFontSizeCommand
	public class FormatDecreaseFontSizeCommand : FormatFontSizeCommandBase {
		public FormatDecreaseFontSizeCommand(ISpreadsheetControl control) : base(control) {
		}
		#region SpreadsheetCommand members
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.FormatDecreaseFontSize; } }
		public override OfficeStringId OfficeMenuCaptionStringId { get { return OfficeStringId.MenuCmd_FormatDecreaseFontSize; } }
		public override OfficeStringId OfficeDescriptionStringId { get { return OfficeStringId.MenuCmd_FormatDecreaseFontSizeDescription; } }
		protected override bool UseOfficeTextsAndImage { get { return true; } }
		public override string ImageName { get { return "FontSizeDecrease"; } }
		protected override IValueBasedCommandUIState<double> GetValueBaseState(ICommandUIState state) {
			IValueBasedCommandUIState<double> result = state as IValueBasedCommandUIState<double>;
			// Returns null when the state carries no double value or when the current size is
			// already at or below MinDecreaseFontSize.
			if (result == null || result.Value <= MinDecreaseFontSize)
				return null;
			return result;
		}
		#endregion
		protected internal override double GetNewValue(IValueBasedCommandUIState<double> state) {
			// A size above MaxIncreaseFontSize is clamped to that maximum instead of being stepped
			// down from where it is.
			if (state.Value > MaxIncreaseFontSize)
				return MaxIncreaseFontSize;
			// The size is rounded to an integer before the predefined-size lookup, so 10.6 is
			// looked up as 11.
			return InnerControl.PredefinedFontSizeCollection.CalculatePreviousFontSize((int)Math.Round(state.Value));
		}
	}
	#endregion
}
