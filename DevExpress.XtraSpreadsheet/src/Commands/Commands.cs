/*
 * Defines spreadsheet commands for conditional formatting and cell styles. Each icon-set command
 * supplies only its identity, meaning a command id, caption and description string ids and an
 * image name, plus an IconSetType and an IconsCount. The inherited
 * ApplyIconSetConditionalFormattingCommand does the actual applying. Two removal commands change
 * the model inside a BeginUpdateFromUI/EndUpdateFromUI bracket: one works on the current selection
 * and the other on every rule of the active sheet. A command group gathers the removal items, and
 * FormatCellStyleCommand plugs a style reader and a modifier into a generic selected-cells
 * formatting base.
 */
using System.Data.Common;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
namespace DevExpress.XtraSpreadsheet.Commands {
    using System.Security;
    #region ConditionalFormattinsIconSetSigns3
    /// <summary>
    /// Applies the three-sign icon set by pairing IconSetType.Signs3 with an IconsCount of 3. In
    /// every icon-set command here, the count equals the trailing digit of the IconSetType name.
    /// </summary>
    public class ConditionalFormattingIconSetSigns3Command : ApplyIconSetConditionalFormattingCommand {
        public ConditionalFormattingIconSetSigns3Command(ISpreadsheetControl control) : base(control) { }
        /// <summary>
        /// The Id identifies the command to the command system. The caption and description ids
        /// below follow the pattern MenuCmd_&lt;name&gt; and MenuCmd_&lt;name&gt;Description in the
        /// same localization enum.
        /// </summary>
        public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.ConditionalFormattingIconSetSigns3; } }
        public override Localization.XtraSpreadsheetStringId MenuCaptionStringId { get { return Localization.XtraSpreadsheetStringId.MenuCmd_ConditionalFormattingIconSetSigns3; } }
        public override Localization.XtraSpreadsheetStringId DescriptionStringId { get { return Localization.XtraSpreadsheetStringId.MenuCmd_ConditionalFormattingIconSetSigns3Description; } }
        /// <summary>
        /// The image name is a literal key, and its spelling ("ConditionalFormattins") differs from
        /// the class name. Editing the string changes which image is looked up, so it is kept
        /// exactly as written rather than derived from the class name.
        /// </summary>
        public override string ImageName { get { return "ConditionalFormattinsIconSetSigns3"; } }
        protected override Model.IconSetType IconSetType { get { return Model.IconSetType.Signs3; } }
        protected override int IconsCount { get { return 3; } }
    }
    #endregion
    #region ConditionalFormattinsIconSetRedToBlack
    /// <summary>
    /// Applies the red-to-black set with four icons. The image name and IconSetType carry the
    /// suffix 4, but the class name and command id do not.
    /// </summary>
    public class ConditionalFormattingIconSetRedToBlackCommand : ApplyIconSetConditionalFormattingCommand {
        public ConditionalFormattingIconSetRedToBlackCommand(ISpreadsheetControl control) : base(control) { }
        public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.ConditionalFormattingIconSetRedToBlack; } }
        public override Localization.XtraSpreadsheetStringId MenuCaptionStringId { get { return Localization.XtraSpreadsheetStringId.MenuCmd_ConditionalFormattingIconSetRedToBlack; } }
        public override Localization.XtraSpreadsheetStringId DescriptionStringId { get { return Localization.XtraSpreadsheetStringId.MenuCmd_ConditionalFormattingIconSetRedToBlackDescription; } }
        /// <summary>
        /// The image key ends in "4", matching RedToBlack4 below, so a renamed command must keep
        /// this key unless the image is renamed too.
        /// </summary>
        public override string ImageName { get { return "ConditionalFormattinsIconSetRedToBlack4"; } }
        protected override Model.IconSetType IconSetType { get { return Model.IconSetType.RedToBlack4; } }
        protected override int IconsCount { get { return 4; } }
    }
    #endregion
    #region ConditionalFormattinsIconSetSymbolsCircled 
    /// <summary>
    /// Applies the circled three-symbol set by selecting IconSetType.Symbols3. The uncircled
    /// ConditionalFormattingIconSetSymbols3Command below selects Symbols23 instead. The two classes
    /// differ only in this enum value, their ids and their image names, so each enum value must
    /// stay with its own command for the two menu items to apply different sets.
    /// </summary>
    public class ConditionalFormattingIconSetSymbols3CircledCommand : ApplyIconSetConditionalFormattingCommand {
        public ConditionalFormattingIconSetSymbols3CircledCommand(ISpreadsheetControl control) : base(control) { }
        public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.ConditionalFormattingIconSetSymbols3Circled; } }
        public override Localization.XtraSpreadsheetStringId MenuCaptionStringId { get { return Localization.XtraSpreadsheetStringId.MenuCmd_ConditionalFormattingIconSetSymbols3Circled; } }
        public override Localization.XtraSpreadsheetStringId DescriptionStringId { get { return Localization.XtraSpreadsheetStringId.MenuCmd_ConditionalFormattingIconSetSymbols3CircledDescription; } }
        public override string ImageName { get { return "ConditionalFormattinsIconSetSymbolsCircled3"; } }

        /// <summary>
        /// Symbols3 here, not Symbols23, is the value that distinguishes this circled command from
        /// the next one.
        /// </summary>
        protected override Model.IconSetType IconSetType { get { return Model.IconSetType.Symbols3; } }
        protected override int IconsCount { get { return 3; } }
    }
    #endregion
    #region ConditionalFormattinsIconSetSymbols3
    /// <summary>
    /// Applies the uncircled three-symbol set, which maps to IconSetType.Symbols23. Its count is
    /// still 3, because the trailing digit of "Symbols23" is 3.
    /// </summary>
    public class ConditionalFormattingIconSetSymbols3Command : ApplyIconSetConditionalFormattingCommand {
        public ConditionalFormattingIconSetSymbols3Command(ISpreadsheetControl control) : base(control) { }
        public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.ConditionalFormattingIconSetSymbols3; } }
        public override Localization.XtraSpreadsheetStringId MenuCaptionStringId { get { return Localization.XtraSpreadsheetStringId.MenuCmd_ConditionalFormattingIconSetSymbols3; } }
        public override Localization.XtraSpreadsheetStringId DescriptionStringId { get { return Localization.XtraSpreadsheetStringId.MenuCmd_ConditionalFormattingIconSetSymbols3Description; } }
        public override string ImageName { get { return "ConditionalFormattinsIconSetSymbols3"; } }
        protected override Model.IconSetType IconSetType { get { return Model.IconSetType.Symbols23; } }
        protected override int IconsCount { get { return 3; } }
    }
    #endregion
    #region ConditionalFormattinsIconSetFlags3
    /// <summary>
    /// Applies the three-flag icon set, which pairs Flags3 with a count of 3.
    /// </summary>
    public class ConditionalFormattingIconSetFlags3Command : ApplyIconSetConditionalFormattingCommand {
        public ConditionalFormattingIconSetFlags3Command(ISpreadsheetControl control) : base(control) { }
        public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.ConditionalFormattingIconSetFlags3; } }
        public override Localization.XtraSpreadsheetStringId MenuCaptionStringId { get { return Localization.XtraSpreadsheetStringId.MenuCmd_ConditionalFormattingIconSetFlags3; } }
        public override Localization.XtraSpreadsheetStringId DescriptionStringId { get { return Localization.XtraSpreadsheetStringId.MenuCmd_ConditionalFormattingIconSetFlags3Description; } }
        public override string ImageName { get { return "ConditionalFormattinsIconSetFlags3"; } }
        protected override Model.IconSetType IconSetType { get { return Model.IconSetType.Flags3; } }
        protected override int IconsCount { get { return 3; } }
    }
    #endregion
    #region ConditionalFormattinsIconSetStars3
    /// <summary>
    /// Applies the three-star icon set, which pairs Stars3 with a count of 3.
    /// </summary>
    public class ConditionalFormattingIconSetStars3Command : ApplyIconSetConditionalFormattingCommand {
        public ConditionalFormattingIconSetStars3Command(ISpreadsheetControl control) : base(control) { }
        public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.ConditionalFormattingIconSetStars3; } }
        public override Localization.XtraSpreadsheetStringId MenuCaptionStringId { get { return Localization.XtraSpreadsheetStringId.MenuCmd_ConditionalFormattingIconSetStars3; } }
        public override Localization.XtraSpreadsheetStringId DescriptionStringId { get { return Localization.XtraSpreadsheetStringId.MenuCmd_ConditionalFormattingIconSetStars3Description; } }
        public override string ImageName { get { return "ConditionalFormattinsIconSetStars3"; } }
        protected override Model.IconSetType IconSetType { get { return Model.IconSetType.Stars3; } }
        protected override int IconsCount { get { return 3; } }
    }
    #endregion
    #region ConditionalFormattinsIconSetRatings4
    /// <summary>
    /// Applies the four-level rating set. Its class and id say "Ratings", but the image key and
    /// enum member use the singular "Rating4".
    /// </summary>
    public class ConditionalFormattingIconSetRatings4Command : ApplyIconSetConditionalFormattingCommand {
        public ConditionalFormattingIconSetRatings4Command(ISpreadsheetControl control) : base(control) { }
        public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.ConditionalFormattingIconSetRatings4; } }
        public override Localization.XtraSpreadsheetStringId MenuCaptionStringId { get { return Localization.XtraSpreadsheetStringId.MenuCmd_ConditionalFormattingIconSetRatings4; } }
        public override Localization.XtraSpreadsheetStringId DescriptionStringId { get { return Localization.XtraSpreadsheetStringId.MenuCmd_ConditionalFormattingIconSetRatings4Description; } }
        public override string ImageName { get { return "ConditionalFormattinsIconSetRating4"; } }
        protected override Model.IconSetType IconSetType { get { return Model.IconSetType.Rating4; } }
        protected override int IconsCount { get { return 4; } }
    }
    #endregion
    #region ConditionalFormattinsIconSetRatings5
    /// <summary>
    /// Applies the five-level rating set, which pairs Rating5 with a count of 5. The image key
    /// again uses the singular "Rating".
    /// </summary>
    public class ConditionalFormattingIconSetRatings5Command : ApplyIconSetConditionalFormattingCommand {
        public ConditionalFormattingIconSetRatings5Command(ISpreadsheetControl control) : base(control) { }
        public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.ConditionalFormattingIconSetRatings5; } }
        public override Localization.XtraSpreadsheetStringId MenuCaptionStringId { get { return Localization.XtraSpreadsheetStringId.MenuCmd_ConditionalFormattingIconSetRatings5; } }
        public override Localization.XtraSpreadsheetStringId DescriptionStringId { get { return Localization.XtraSpreadsheetStringId.MenuCmd_ConditionalFormattingIconSetRatings5Description; } }
        public override string ImageName { get { return "ConditionalFormattinsIconSetRating5"; } }
        protected override Model.IconSetType IconSetType { get { return Model.IconSetType.Rating5; } }
        protected override int IconsCount { get { return 5; } }
    }
    #endregion
    #region ConditionalFormattinsIconSetQuarters5
    /// <summary>
    /// Applies the five-quarter icon set, which pairs Quarters5 with a count of 5.
    /// </summary>
    public class ConditionalFormattingIconSetQuarters5Command : ApplyIconSetConditionalFormattingCommand {
        public ConditionalFormattingIconSetQuarters5Command(ISpreadsheetControl control) : base(control) { }
        public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.ConditionalFormattingIconSetQuarters5; } }
        public override Localization.XtraSpreadsheetStringId MenuCaptionStringId { get { return Localization.XtraSpreadsheetStringId.MenuCmd_ConditionalFormattingIconSetQuarters5; } }
        public override Localization.XtraSpreadsheetStringId DescriptionStringId { get { return Localization.XtraSpreadsheetStringId.MenuCmd_ConditionalFormattingIconSetQuarters5Description; } }
        public override string ImageName { get { return "ConditionalFormattinsIconSetQuarters5"; } }
        protected override Model.IconSetType IconSetType { get { return Model.IconSetType.Quarters5; } }
        protected override int IconsCount { get { return 5; } }
    }
    #endregion
    #region ConditionalFormattinsIconSetBoxes5
    /// <summary>
    /// Applies the five-box icon set, which pairs Boxes5 with a count of 5.
    /// </summary>
    public class ConditionalFormattingIconSetBoxes5Command : ApplyIconSetConditionalFormattingCommand {
        public ConditionalFormattingIconSetBoxes5Command(ISpreadsheetControl control) : base(control) { }
        public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.ConditionalFormattingIconSetBoxes5; } }
        public override Localization.XtraSpreadsheetStringId MenuCaptionStringId { get { return Localization.XtraSpreadsheetStringId.MenuCmd_ConditionalFormattingIconSetBoxes5; } }
        public override Localization.XtraSpreadsheetStringId DescriptionStringId { get { return Localization.XtraSpreadsheetStringId.MenuCmd_ConditionalFormattingIconSetBoxes5Description; } }
        public override string ImageName { get { return "ConditionalFormattinsIconSetBoxes5"; } }
        protected override Model.IconSetType IconSetType { get { return Model.IconSetType.Boxes5; } }
        protected override int IconsCount { get { return 5; } }
    }
    #endregion
    #region ConditionalFormattinsRemove
    /// <summary>
    /// Clears conditional formatting for the current selection of the active sheet only. The
    /// FromSheet command below processes every rule on the sheet regardless of selection.
    /// </summary>
    public class ConditionalFormattingRemoveCommand : SpreadsheetMenuItemSimpleCommand {
        public ConditionalFormattingRemoveCommand(ISpreadsheetControl control) : base(control) { }
        public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.ConditionalFormattingRemove; } }
        public override Localization.XtraSpreadsheetStringId MenuCaptionStringId { get { return Localization.XtraSpreadsheetStringId.MenuCmd_ConditionalFormattingRemove; } }
        public override Localization.XtraSpreadsheetStringId DescriptionStringId { get { return Localization.XtraSpreadsheetStringId.MenuCmd_ConditionalFormattingRemoveDescription; } }
        /// <summary>
        /// Wraps the work in BeginUpdateFromUI and EndUpdateFromUI. The finally block runs the end
        /// call even if reading the selection or subtracting throws, so the bracket always stays
        /// balanced.
        /// </summary>
        protected internal override void ExecuteCore() {
            this.DocumentModel.BeginUpdateFromUI();
            try {
                Model.Worksheet sheet = this.DocumentModel.ActiveSheet;
                // AsRange turns the selection into one range object, which is handed to the
                // collection's SubtractCellRange with null as the second argument.
                Model.CellRangeBase selection = sheet.Selection.AsRange();
                sheet.ConditionalFormattings.SubtractCellRange(selection, null);
            }
            finally {
                this.DocumentModel.EndUpdateFromUI();
            }
        }
        /// <summary>
        /// Enables the command only when three things hold: an active sheet exists, the selection
        /// is not a drawing, and no in-place editor is active. The next call also requires that
        /// protection information exists and that formatting cells is not locked.
        /// </summary>
        protected override void UpdateUIStateCore(DevExpress.Utils.Commands.ICommandUIState state) {
            ApplyCommandRestrictionOnEditableControl(state, DocumentCapability.Default, ActiveSheet != null && !ActiveSheet.Selection.IsDrawingSelected && !InnerControl.IsInplaceEditorActive);
            ApplyActiveSheetProtection(state, Protection != null && !Protection.FormatCellsLocked);
            // The command is always visible and never shown as checked.
            state.Visible = true;
            state.Checked = false;
        }
    }
    #endregion
    #region ConditionalFormattingRemoveCommandGroup 
    /// <summary>
    /// The attribute names "ClearRules", while ImageName below returns
    /// "ConditionalFormattingClearRules". Both values are declared on the class.
    /// </summary>
    [DevExpress.XtraSpreadsheet.Internal.SubstituteImageName("ClearRules")]
    public class ConditionalFormattingRemoveCommandGroup : DevExpress.XtraSpreadsheet.Commands.Internal.SpreadsheetCommandGroup {
        /// <summary>
        /// Groups the removal commands under one menu entry. It defines only identity and enabling,
        /// not an ExecuteCore.
        /// </summary>
        public ConditionalFormattingRemoveCommandGroup(ISpreadsheetControl control) : base(control) { } 
        public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.ConditionalFormattingRemoveCommandGroup; } }   
        public override Localization.XtraSpreadsheetStringId MenuCaptionStringId { get { return Localization.XtraSpreadsheetStringId.MenuCmd_ConditionalFormattingRemoveCommandGroup; } }
        public override Localization.XtraSpreadsheetStringId DescriptionStringId { get { return Localization.XtraSpreadsheetStringId.MenuCmd_ConditionalFormattingRemoveCommandGroupDescription; } }
        public override string ImageName { get { return "ConditionalFormattingClearRules"; } }
        /// <summary>
        /// Uses the same enabling rules as the member commands, except that it tests
        /// IsAnyInplaceEditorActive rather than IsInplaceEditorActive. Unlike them, it leaves
        /// Visible and Checked unset.
        /// </summary>
        protected override void UpdateUIStateCore(DevExpress.Utils.Commands.ICommandUIState state) {
            ApplyCommandRestrictionOnEditableControl(state, DocumentCapability.Default, ActiveSheet != null && !ActiveSheet.Selection.IsDrawingSelected && !InnerControl.IsAnyInplaceEditorActive);
            ApplyActiveSheetProtection(state, Protection != null && !Protection.FormatCellsLocked);
        }
    }
    #endregion
    #region ConditionalFormattingRemoveFromSheet
    /// <summary>
    /// Processes every conditional formatting on the active sheet and ignores the selection
    /// entirely.
    /// </summary>
    public class ConditionalFormattingRemoveFromSheetCommand : SpreadsheetMenuItemSimpleCommand {
        public ConditionalFormattingRemoveFromSheetCommand(ISpreadsheetControl control) : base(control) { }
        public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.ConditionalFormattingRemoveFromSheet; } }
        public override Localization.XtraSpreadsheetStringId MenuCaptionStringId { get { return Localization.XtraSpreadsheetStringId.MenuCmd_ConditionalFormattingRemoveFromSheet; } }
        public override Localization.XtraSpreadsheetStringId DescriptionStringId { get { return Localization.XtraSpreadsheetStringId.MenuCmd_ConditionalFormattingRemoveFromSheetDescription; } }
        /// <summary>
        /// Calls InvalidateOrMarkDeleted on each item inside a single update bracket. If one item
        /// throws, the finally still runs EndUpdateFromUI, and items visited earlier stay
        /// processed.
        /// </summary>
        protected internal override void ExecuteCore() {
            this.DocumentModel.BeginUpdateFromUI();
            try {
                Model.Worksheet sheet = this.DocumentModel.ActiveSheet;
                // Iterates the active sheet's whole ConditionalFormattings collection. An empty
                // collection means the loop does nothing, but the begin/end pair still runs.
                foreach (Model.ConditionalFormatting item in sheet.ConditionalFormattings)
                    item.InvalidateOrMarkDeleted();
            }
            finally {
                this.DocumentModel.EndUpdateFromUI();
            }
        }
        /// <summary>
        /// Uses the same enabling rules as the selection-based removal command: an active sheet, no
        /// drawing selected, no in-place editor, and protection data present with cell formatting
        /// unlocked.
        /// </summary>
        protected override void UpdateUIStateCore(DevExpress.Utils.Commands.ICommandUIState state) {
            ApplyCommandRestrictionOnEditableControl(state, DocumentCapability.Default, ActiveSheet != null && !ActiveSheet.Selection.IsDrawingSelected && !InnerControl.IsInplaceEditorActive);
            ApplyActiveSheetProtection(state, Protection != null && !Protection.FormatCellsLocked);
            // The command is always visible and never shown as checked.
            state.Visible = true;
            state.Checked = false;
        }
    }
    #endregion
    #region FormatCellStyle
    /// <summary>
    /// Specializes the generic selected-cells formatting base with CellStyleBase as its value type.
    /// It provides only two things: how to read that value from a cell and which modifier writes
    /// it.
    /// </summary>
    public class FormatCellStyleCommand : SpreadsheetChangeSelectedCellsFormattingCommand<Model.CellStyleBase> {
        public FormatCellStyleCommand(ISpreadsheetControl control) : base(control) { }
        public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.FormatCellStyle; } }
        public override Localization.XtraSpreadsheetStringId MenuCaptionStringId { get { return Localization.XtraSpreadsheetStringId.MenuCmd_FormatCellStyle; } }
        public override Localization.XtraSpreadsheetStringId DescriptionStringId { get { return Localization.XtraSpreadsheetStringId.MenuCmd_FormatCellStyleDescription; } }

        /// <summary>
        /// Returns the cell's Style object itself, so the value compared or shown for the active
        /// cell is that style reference.
        /// </summary>
        protected internal override Model.CellStyleBase GetActiveCellValue(Model.ICell cell) {
            return cell.Style;
        }
        /// <summary>
        /// Creates a fresh FormatCellStyleModifier on each call, so no modifier instance is shared
        /// between calls.
        /// </summary>
        protected override Model.IFormatModifier<Model.CellStyleBase> CreateFormatPropertyModifier() {
            return new Model.FormatCellStyleModifier();
        }
    }
    #endregion
}
