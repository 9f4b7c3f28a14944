/*
 * Adds a new conditional formatting rule to the active sheet by way of a form. Executing the
 * command opens the form with a view model whose range is the current selection. Validate picks a
 * validator that matches the options chosen in the view model. ApplyChanges builds the rule,
 * attaches the chosen format for rules not based on all cell values, and adds the rule to the
 * sheet inside a UI update batch. UpdateUIStateCore enables the command only when the sheet state,
 * the editor state and protection allow formatting.
 */
using DevExpress.Utils.Commands;
using DevExpress.XtraSpreadsheet.Forms;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.Commands {
	public class NewConditionalFormattingRuleCommand : SpreadsheetMenuItemSimpleCommand {
		public NewConditionalFormattingRuleCommand(ISpreadsheetControl control)
			: base(control) {
		}
		#region Properties
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.NewConditionalFormattingRule; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_NewConditionalFormattingRule; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_NewConditionalFormattingRuleDescription; } }
		public override string ImageName { get { return "NewConditionalFormattingRule"; } }
		#endregion
		protected internal override void ExecuteCore() {
			if (InnerControl.AllowShowingForms)
				Control.ShowNewEditConditionalFormattingRuleForm(CreateViewModel());
		}
		protected internal virtual NewConditionalFormattingRuleViewModel CreateViewModel() {
			NewConditionalFormattingRuleViewModel result = new NewConditionalFormattingRuleViewModel(Control);
			// The rule's target range is taken from the selection at the moment the form opens.
			result.Range = ActiveSheet.Selection.AsRange();
			return result;
		}
		protected internal virtual bool Validate(ConditionalFormattingRuleViewModelBase viewModel) {
			ConditionalFormattingRuleValidatorBase validator;
			// The "format all cells based on their values" option selects the value-scale
			// validators; any other option goes to the differential-format-based ones.
			if (viewModel.FormatAllCellsBasedTheirValuesActive)
				validator = GetRuleValidator(viewModel);
			else
				validator = GetDFBasedRuleValidator(viewModel);
			// An option with no matching validator is treated as valid.
			if (validator == null)
				return true;
			return validator.Validate();
		}
		protected ConditionalFormattingRuleValidatorBase GetRuleValidator(ConditionalFormattingRuleViewModelBase viewModel) {
			// Any value type not listed returns null, which Validate accepts.
			switch (viewModel.FormatCellsBasedOnValuesType) {
				case ConditionalFormattingCellsBasedOnValuesType.ColorScale2:
					return new ConditionalFormatting2ColorScaleRuleValidator(viewModel, ActiveSheet, ErrorHandler);
				case ConditionalFormattingCellsBasedOnValuesType.ColorScale3:
					return new ConditionalFormatting3ColorScaleRuleValidator(viewModel, ActiveSheet, ErrorHandler);
				case ConditionalFormattingCellsBasedOnValuesType.DataBar:
					return new ConditionalFormattingDataBarRuleValidator(viewModel, ActiveSheet, ErrorHandler);
				case ConditionalFormattingCellsBasedOnValuesType.IconSets:
					return new ConditionalFormattingIconSetRuleValidator(viewModel, ActiveSheet, ErrorHandler);
				default:
					return null;
			}
		}
		protected ConditionalFormattingDFBasedRuleValidatorBase GetDFBasedRuleValidator(ConditionalFormattingRuleViewModelBase viewModel) {
			// Under the "cells that contain" option only CellValue and SpecificText have
			// validators; other types fall through to the final null.
			if (viewModel.FormatOnlyCellsThatContainActive) {
				if (viewModel.FormatCellsThatContainType == ConditionalFormattingCellsThatContainsType.CellValue)
					return new ConditionalFormattingCellValueRuleValidator(viewModel, ActiveSheet, ErrorHandler);
				if (viewModel.FormatCellsThatContainType == ConditionalFormattingCellsThatContainsType.SpecificText)
					return new ConditionalFormattingSpecificTextRuleValidator(viewModel, ActiveSheet, ErrorHandler);
			}
			else {
				// Rank is checked before formula, so if both flags were set, the rank validator
				// would be used.
				if (viewModel.FormatOnlyTopOrBottomRankedValuesActive)
					return new ConditionalFormattingRankRuleValidator(viewModel, ActiveSheet, ErrorHandler);
				if (viewModel.UseFormulaToDetermineWhichCellsToFormatActive)
					return new ConditionalFormattingFormulaRuleValidator(viewModel, ActiveSheet, ErrorHandler);
			}
			return null;
		}
		protected internal virtual void ApplyChanges(ConditionalFormattingRuleViewModelBase viewModel) {
			// The try/finally keeps BeginUpdateFromUI and EndUpdateFromUI paired even when the
			// creator returns null and the method returns early, or when a step throws.
			DocumentModel.BeginUpdateFromUI();
			try {
				ConditionalFormattingRuleCreator creator = new ConditionalFormattingRuleCreator(viewModel, ActiveSheet);
				ConditionalFormatting conditionalFormatting = creator.Create();
				if (conditionalFormatting == null)
					return;
				// Rules based on all cell values skip this step, so the view model's Format is
				// applied only to the other rule kinds.
				if (!viewModel.FormatAllCellsBasedTheirValuesActive)
					ApplyFormat(conditionalFormatting, viewModel.Format);
				ActiveSheet.ConditionalFormattings.AddWithPrioritiesCorrection(conditionalFormatting);
			}
			finally {
				DocumentModel.EndUpdateFromUI();
			}
		}
		protected void ApplyFormat(ConditionalFormatting conditionalFormatting, MergedDifferentialFormat mergedFormat) {
			// A null or default format leaves DifferentialFormatIndex unchanged, so no format
			// entry is created in the document.
			if (mergedFormat != null && !mergedFormat.IsDefault)
				conditionalFormatting.DifferentialFormatIndex = DifferentialFormatBuilder.CreateFormat(DocumentModel, mergedFormat);
		}
		protected override void UpdateUIStateCore(ICommandUIState state) {
			// Enabled only when there is an active sheet, no drawing object is selected and no
			// in-place cell editor is open.
			ApplyCommandRestrictionOnEditableControl(state, DocumentCapability.Default, ActiveSheet != null && !ActiveSheet.Selection.IsDrawingSelected && !InnerControl.IsInplaceEditorActive);
			// With no protection this passes true; on a protected sheet the command stays
			// available only if formatting cells is not locked.
			ApplyActiveSheetProtection(state, Protection != null && !Protection.FormatCellsLocked);
			// The command is always visible and never shown as checked.
			state.Visible = true;
			state.Checked = false;
		}
	}
}
