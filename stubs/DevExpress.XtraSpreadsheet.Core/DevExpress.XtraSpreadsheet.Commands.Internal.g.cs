// Stand-in for namespace DevExpress.XtraSpreadsheet.Commands.Internal (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.XtraSpreadsheet.Commands.Internal {
	public partial class ApplyFormulaConditionalFormattingCommand<T> : DevExpress.XtraSpreadsheet.Commands.IConditionalFormattingCommand {
		public ApplyFormulaConditionalFormattingCommand() { }
		public ApplyFormulaConditionalFormattingCommand(DevExpress.XtraSpreadsheet.ISpreadsheetControl p0) { }
		public virtual void ApplyChanges(DevExpress.XtraSpreadsheet.Forms.ConditionalFormattingViewModelBase p0) { }
		protected virtual DevExpress.XtraSpreadsheet.Model.FormulaConditionalFormatting CreateConditionalFormatting(DevExpress.XtraSpreadsheet.Forms.ConditionalFormattingHighlightCellsRuleViewModel p0) { return default; }
		protected virtual DevExpress.XtraSpreadsheet.Model.FormulaConditionalFormatting CreateConditionalFormatting(DevExpress.XtraSpreadsheet.Commands.ConditionalFormattingTopBottomRuleViewModel p0) { return default; }
		protected virtual DevExpress.XtraSpreadsheet.Model.FormulaConditionalFormatting CreateConditionalFormatting(DevExpress.XtraSpreadsheet.Forms.ConditionalFormattingAverageRuleViewModel p0) { return default; }
		protected virtual T CreateViewModelCore() { return default; }
		public virtual string GetLocalized(object p0) { return default; }
		protected virtual void ShowForm(DevExpress.XtraSpreadsheet.Forms.ConditionalFormattingHighlightCellsRuleViewModel p0) { }
		protected virtual void ShowForm(DevExpress.XtraSpreadsheet.Commands.ConditionalFormattingTopBottomRuleViewModel p0) { }
		protected virtual void ShowForm(DevExpress.XtraSpreadsheet.Forms.ConditionalFormattingAverageRuleViewModel p0) { }
		public virtual bool Validate(DevExpress.XtraSpreadsheet.Forms.ConditionalFormattingViewModelBase p0) { return default; }
		protected virtual bool ValidateCore(DevExpress.XtraSpreadsheet.Forms.ConditionalFormattingHighlightCellsRuleViewModel p0) { return default; }
		protected virtual bool ValidateCore(DevExpress.XtraSpreadsheet.Commands.ConditionalFormattingTopBottomRuleViewModel p0) { return default; }
		public virtual dynamic ActiveSheet { get; set; }
		public virtual dynamic Control { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DocumentModel DocumentModel { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.IErrorHandler ErrorHandler { get; set; }
		protected virtual string FormText { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Commands.SpreadsheetCommandId Id { get; set; }
		public virtual string ImageName { get; set; }
		protected virtual string LabelHeaderText { get; set; }
		protected virtual string LabelWithText { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get; set; }
	}
	public partial class DefaultValueBasedCommandUIState<T> : DevExpress.Utils.Commands.ICommandUIState {
		public DefaultValueBasedCommandUIState() { }
		public virtual bool Checked { get; set; }
		public virtual dynamic Enabled { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Commands.IMoveChartInfo Value { get; set; }
		public virtual bool Visible { get; set; }
	}
	public partial class ExternalDefinedNameDestination : DevExpress.Office.Destination {
		public ExternalDefinedNameDestination() { }
		public ExternalDefinedNameDestination(DevExpress.XtraSpreadsheet.Internal.SpreadsheetMLBaseImporter p0, DevExpress.XtraSpreadsheet.Model.IModelWorkbook p1) { }
	}
}
