// Stand-in for namespace DevExpress.SyvoRia.Commands.Internal (DevExpress library code that was not shipped and can't be had).
// Only the types and members 007 calls, as plain declarations with trivial bodies; grown from 007's call sites.
namespace DevExpress.SyvoRia.Commands.Internal {
	public partial class ApplyFormulaConditionalFormattingCommand<T> : DevExpress.SyvoRia.Commands.IConditionalFormattingCommand {
		public ApplyFormulaConditionalFormattingCommand() { }
		public ApplyFormulaConditionalFormattingCommand(DevExpress.SyvoRia.ISpreadsheetControl p0) { }
		public virtual void ApplyChanges(DevExpress.SyvoRia.Forms.ConditionalFormattingViewModelBase p0) { }
		protected virtual DevExpress.SyvoRia.Model.FormulaConditionalFormatting CreateConditionalFormatting(DevExpress.SyvoRia.Forms.ConditionalFormattingHighlightCellsRuleViewModel p0) { return default; }
		protected virtual DevExpress.SyvoRia.Model.FormulaConditionalFormatting CreateConditionalFormatting(DevExpress.SyvoRia.Commands.ConditionalFormattingTopBottomRuleViewModel p0) { return default; }
		protected virtual DevExpress.SyvoRia.Model.FormulaConditionalFormatting CreateConditionalFormatting(DevExpress.SyvoRia.Forms.ConditionalFormattingAverageRuleViewModel p0) { return default; }
		protected virtual T CreateViewModelCore() { return default; }
		public virtual string GetLocalized(object p0) { return default; }
		protected virtual void ShowForm(DevExpress.SyvoRia.Forms.ConditionalFormattingHighlightCellsRuleViewModel p0) { }
		protected virtual void ShowForm(DevExpress.SyvoRia.Commands.ConditionalFormattingTopBottomRuleViewModel p0) { }
		protected virtual void ShowForm(DevExpress.SyvoRia.Forms.ConditionalFormattingAverageRuleViewModel p0) { }
		public virtual bool Validate(DevExpress.SyvoRia.Forms.ConditionalFormattingViewModelBase p0) { return default; }
		protected virtual bool ValidateCore(DevExpress.SyvoRia.Forms.ConditionalFormattingHighlightCellsRuleViewModel p0) { return default; }
		protected virtual bool ValidateCore(DevExpress.SyvoRia.Commands.ConditionalFormattingTopBottomRuleViewModel p0) { return default; }
		public virtual dynamic ActiveSheet { get; set; }
		public virtual dynamic Control { get; set; }
		public virtual DevExpress.SyvoRia.Localization.SyvoRiaStringId DescriptionStringId { get; set; }
		public virtual DevExpress.SyvoRia.Model.DocumentModel DocumentModel { get; set; }
		public virtual DevExpress.SyvoRia.Model.IErrorHandler ErrorHandler { get; set; }
		protected virtual string FormText { get; set; }
		public virtual DevExpress.SyvoRia.Commands.SpreadsheetCommandId Id { get; set; }
		public virtual string ImageName { get; set; }
		protected virtual string LabelHeaderText { get; set; }
		protected virtual string LabelWithText { get; set; }
		public virtual DevExpress.SyvoRia.Localization.SyvoRiaStringId MenuCaptionStringId { get; set; }
	}
	public partial class DefaultValueBasedCommandUIState<T> : DevExpress.Utils.Commands.ICommandUIState {
		public DefaultValueBasedCommandUIState() { }
		public virtual bool Checked { get; set; }
		public virtual dynamic Enabled { get; set; }
		public virtual DevExpress.SyvoRia.Commands.IMoveChartInfo Value { get; set; }
		public virtual bool Visible { get; set; }
	}
	public partial class ExternalDefinedNameDestination : DevExpress.Office.Destination {
		public ExternalDefinedNameDestination() { }
		public ExternalDefinedNameDestination(DevExpress.SyvoRia.Internal.SpreadsheetMLBaseImporter p0, DevExpress.SyvoRia.Model.IModelWorkbook p1) { }
	}
}
