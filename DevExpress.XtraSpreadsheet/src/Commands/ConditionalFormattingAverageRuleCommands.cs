/*
 * Defines the above-average and below-average conditional formatting commands for
 * ApplyConditionalFormattingAverageRuleCommand. The two classes differ only in the values they
 * hand the base class: command id, menu caption and description string ids, image name, three
 * localized dialog texts, and the AboveAverage flag. The dialog texts go through GetLocalized each
 * time the property is read, so they follow the localization in effect at that moment. Adding
 * another average-style variant means supplying the same set of overrides with its own ids and
 * strings.
 */
using DevExpress.XtraSpreadsheet.Internal;
using DevExpress.XtraSpreadsheet.Localization;
namespace DevExpress.XtraSpreadsheet.Commands {
	#region ConditionalFormattingAboveAverageRuleCommand
	[SubstituteImageName("AboveAverage")]
	public class ConditionalFormattingAboveAverageRuleCommand : ApplyConditionalFormattingAverageRuleCommand {
		public ConditionalFormattingAboveAverageRuleCommand(ISpreadsheetControl control) : base(control) { }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.ConditionalFormattingAboveAverageRuleCommand; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_ConditionalFormattingAboveAverageRuleCommand; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_ConditionalFormattingAboveAverageRuleCommandDescription; } }
		/// <summary>
		/// This image name differs from the shorter name given to SubstituteImageName on the class,
		/// so the two must be kept in step separately when renaming images.
		/// </summary>
		public override string ImageName { get { return "ConditionalFormattingAboveAverage"; } }
		/// <summary>
		/// Caption for the rule dialog, looked up anew on every read rather than cached.
		/// </summary>
		protected override string FormText { get { return GetLocalized(XtraSpreadsheetStringId.Caption_ConditionalFormattingAboveAverageRule_FormText); } }
		protected override string LabelHeaderText { get { return GetLocalized(XtraSpreadsheetStringId.Caption_ConditionalFormattingAboveAverageRule_LabelHeaderText); } }
		protected override string LabelWithText { get { return GetLocalized(XtraSpreadsheetStringId.Caption_ConditionalFormattingAboveAverageRule_LabelWithText); } }
		/// <summary>
		/// This flag is the only non-text difference from the below-average command, which returns
		/// false here.
		/// </summary>
		protected override bool AboveAverage { get { return true; } }
	}
	#endregion
	#region ConditionalFormattingBelowAverageRuleCommand
	[SubstituteImageName("BelowAverage")]
	public class ConditionalFormattingBelowAverageRuleCommand : ApplyConditionalFormattingAverageRuleCommand {
		public ConditionalFormattingBelowAverageRuleCommand(ISpreadsheetControl control) : base(control) { }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.ConditionalFormattingBelowAverageRuleCommand; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_ConditionalFormattingBelowAverageRuleCommand; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_ConditionalFormattingBelowAverageRuleCommandDescription; } }
		public override string ImageName { get { return "ConditionalFormattingBelowAverage"; } }
		protected override string FormText { get { return GetLocalized(XtraSpreadsheetStringId.Caption_ConditionalFormattingBelowAverageRule_FormText); } }
		protected override string LabelHeaderText { get { return GetLocalized(XtraSpreadsheetStringId.Caption_ConditionalFormattingBelowAverageRule_LabelHeaderText); } }
		protected override string LabelWithText { get { return GetLocalized(XtraSpreadsheetStringId.Caption_ConditionalFormattingBelowAverageRule_LabelWithText); } }
		/// <summary>
		/// False selects the below-average variant; everything else the base class does is shared
		/// with the above-average command.
		/// </summary>
		protected override bool AboveAverage { get { return false; } }
	}
	#endregion
}
