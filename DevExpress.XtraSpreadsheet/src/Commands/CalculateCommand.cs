/*
 * Exposes formula recalculation as spreadsheet control commands: full recalculation, full
 * recalculation with rebuild, workbook and active-sheet recalculation, and switching between
 * automatic and manual calculation mode. Each command hands the real work to the document model,
 * either its calculation chain or its calculation options, from ExecuteCore. The recalculating
 * commands then request a repaint of the owning control, either in NotifyEndCommandExecution or,
 * for automatic mode, through the model's change actions. Whether a command is enabled depends on
 * whether an in-place cell editor is active and, for most commands, on whether the active sheet
 * exists and is editable. The two mode commands also mark which mode is currently in effect.
 */
using DevExpress.Office.History;
using DevExpress.Utils.Commands;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.Commands {
	/// <summary>
	/// Delegates to ForceFullCalculation on the chain. Both string ids are MenuCmd_None, unlike the
	/// Now and Sheet commands, which supply their own captions, descriptions and images.
	/// </summary>
	public class CalculateFullCommand : SpreadsheetMenuItemSimpleCommand {
		public CalculateFullCommand(ISpreadsheetControl control) : base(control) { }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.FormulasCalculateFull; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_None; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_None; } }
		protected internal override void ExecuteCore() {
			DocumentModel.CalculationChain.ForceFullCalculation();
		}
		protected override void NotifyEndCommandExecution(ICommandUIState state) {
			base.NotifyEndCommandExecution(state);
			// The redraw runs after the base notification, so the repaint shows the values
			// produced by ExecuteCore.
			InnerControl.Owner.Redraw();
		}
		protected override void UpdateUIStateCore(ICommandUIState state) {
			// Disabled while an in-place editor is active, when there is no active sheet, or when
			// that sheet is read-only. The null test comes before ReadOnly, so ReadOnly is never
			// read on a null sheet.
			ApplyCommandRestrictionOnEditableControl(state, DocumentCapability.Default, !InnerControl.IsAnyInplaceEditorActive && ActiveSheet != null && !ActiveSheet.ReadOnly);
		}
	}
	/// <summary>
	/// Same shape as CalculateFullCommand, but it calls ForceFullCalculationRebuild instead. The
	/// enable rule and the redraw after execution are identical.
	/// </summary>
	public class CalculateFullRebuildCommand : SpreadsheetMenuItemSimpleCommand {
		public CalculateFullRebuildCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.FormulasCalculateFullRebuild; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_None; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_None; } }
		protected internal override void ExecuteCore() {
			DocumentModel.CalculationChain.ForceFullCalculationRebuild();
		}
		protected override void NotifyEndCommandExecution(ICommandUIState state) {
			base.NotifyEndCommandExecution(state);
			InnerControl.Owner.Redraw();
		}
		protected override void UpdateUIStateCore(ICommandUIState state) {
			ApplyCommandRestrictionOnEditableControl(state, DocumentCapability.Default, !InnerControl.IsAnyInplaceEditorActive && ActiveSheet != null && !ActiveSheet.ReadOnly);
		}
	}
	public class CalculateNowCommand : SpreadsheetMenuItemSimpleCommand {
		public CalculateNowCommand(ISpreadsheetControl control) : base(control) { }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.FormulasCalculateNow; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_CalculateNow; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_CalculateNowDescription; } }
		public override string ImageName { get { return "CalculateNow"; } }
		protected internal override void ExecuteCore() {
			// The flag is read before CalculateWorkbook runs, so the warning decision uses the
			// value the model reported before recalculation, not after it.
			bool hasCircularReferences = DocumentModel.HasCircularReferences;
			DocumentModel.CalculationChain.CalculateWorkbook();
			if (!hasCircularReferences)
				InnerControl.ShowCircularReferencesWarning();
		}
		protected override void NotifyEndCommandExecution(ICommandUIState state) {
			base.NotifyEndCommandExecution(state);
			InnerControl.Owner.Redraw();
		}
		protected override void UpdateUIStateCore(ICommandUIState state) {
			// Reads the sheet through the model's GetActiveSheetCore rather than the ActiveSheet
			// property. An active in-place editor or a read-only sheet disables the command.
			ApplyCommandRestrictionOnEditableControl(state, DocumentCapability.Default, !InnerControl.IsAnyInplaceEditorActive && !DocumentModel.GetActiveSheetCore().ReadOnly);
		}
	}
	public class CalculateSheetCommand : SpreadsheetMenuItemSimpleCommand {
		public CalculateSheetCommand(ISpreadsheetControl control) : base(control) { }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.FormulasCalculateSheet; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_CalculateSheet; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_CalculateSheetDescription; } }
		public override string ImageName { get { return "CalculateSheet"; } }
		protected internal override void ExecuteCore() {
			bool hasCircularReferences = DocumentModel.HasCircularReferences;
			// Only the active sheet is passed to the chain, whereas CalculateNowCommand
			// recalculates the whole workbook.
			DocumentModel.CalculationChain.CalculateWorksheet(ActiveSheet);
			if (!hasCircularReferences)
				InnerControl.ShowCircularReferencesWarning();
		}
		protected override void NotifyEndCommandExecution(ICommandUIState state) {
			base.NotifyEndCommandExecution(state);
			InnerControl.Owner.Redraw();
		}
		protected override void UpdateUIStateCore(ICommandUIState state) {
			ApplyCommandRestrictionOnEditableControl(state, DocumentCapability.Default, !InnerControl.IsAnyInplaceEditorActive && ActiveSheet != null && !ActiveSheet.ReadOnly);
		}
	}
	public class CalculationModeAutomaticCommand : SpreadsheetMenuItemSimpleCommand {
		public CalculationModeAutomaticCommand(ISpreadsheetControl control) : base(control) { }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.FormulasCalculationModeAutomatic; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_CalculationModeAutomatic; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_CalculationModeAutomaticDescription; } }
		protected internal override void ExecuteCore() {
			// The warning flag is captured before the mode change and the recalculation, the same
			// way as in the Now and Sheet commands.
			bool hasCircularReferences = DocumentModel.HasCircularReferences;
			// The mode is set before CalculateWorkbook, so the recalculation runs with automatic
			// mode already in effect.
			DocumentModel.Properties.CalculationOptions.CalculationMode = ModelCalculationMode.Automatic;
			DocumentModel.CalculationChain.CalculateWorkbook();
			// This command has no NotifyEndCommandExecution override, so the repaint is requested
			// here through the model's change actions instead.
			DocumentModel.InnerApplyChanges(DocumentModelChangeActions.Redraw);
			if (!hasCircularReferences)
				InnerControl.ShowCircularReferencesWarning();
		}
		protected override void UpdateUIStateCore(ICommandUIState state) {
			// Only an active in-place editor disables it. Sheet read-only state is not checked,
			// because only a workbook-level option changes.
			ApplyCommandRestrictionOnEditableControl(state, DocumentCapability.Default, !InnerControl.IsAnyInplaceEditorActive);
			// Checked mirrors the current mode, so this command and CalculationModeManualCommand
			// appear as a mutually exclusive pair.
			state.Checked = DocumentModel.Properties.CalculationOptions.CalculationMode == ModelCalculationMode.Automatic;
		}
	}
	public class CalculationModeManualCommand : SpreadsheetMenuItemSimpleCommand {
		public CalculationModeManualCommand(ISpreadsheetControl control) : base(control) { }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.FormulasCalculationModeManual; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_CalculationModeManual; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_CalculationModeManualDescription; } }
		protected internal override void ExecuteCore() {
			// Only the option changes here. No recalculation and no redraw are triggered, so the
			// values already in cells stay as they are.
			DocumentModel.Properties.CalculationOptions.CalculationMode = ModelCalculationMode.Manual;
		}
		protected override void UpdateUIStateCore(ICommandUIState state) {
			ApplyCommandRestrictionOnEditableControl(state, DocumentCapability.Default, !InnerControl.IsAnyInplaceEditorActive);
			// Checked is true exactly when the stored mode is Manual, which is the opposite case
			// to the automatic command's check.
			state.Checked = DocumentModel.Properties.CalculationOptions.CalculationMode == ModelCalculationMode.Manual;
		}
	}
}
