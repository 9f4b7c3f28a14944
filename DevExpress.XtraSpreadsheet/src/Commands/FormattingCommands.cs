/*
 * Defines spreadsheet commands that put a number format on the selected cells, plus a base for
 * commands that add a conditional formatting over the current selection. Each number-format
 * command supplies one FormatString. GetNewValue returns that string as the value to apply, and
 * the command itself acts as the modifier that writes it to each accessor. UpdateUIState marks the
 * command checked when the active cell's actual format string matches that text. The gallery-based
 * commands also expose a NumberFormat object. The conditional formatting base builds its
 * formatting through a subclass factory and adds it to the active sheet inside one UI update
 * bracket.
 */
#region Using Directives

using System.Windows.Forms;
using DevExpress.Office.Commands;
using DevExpress.Office.Localization;
using DevExpress.Utils.Commands;
using DevExpress.XtraSpreadsheet.Commands;
using DevExpress.XtraSpreadsheet.Commands.Internal;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Mouse;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.Utils.Serializing;
using DevExpress.XtraSpreadsheet.Services.Implementation;


#endregion

namespace DevExpress.XtraSpreadsheet.Commands
{
    #region ChangeSelectedCellsNumberFormatCommand (abstract class)

    /// <summary>
    /// Subclasses only choose the format string; reading the active cell, comparing it and writing
    /// to the cells are all shared here.
    /// </summary>
    public abstract class ChangeSelectedCellsNumberFormatCommand : SpreadsheetChangeSelectedCellsFormattingCommand<string>, Model.IFormatModifier<string>
    {
        protected ChangeSelectedCellsNumberFormatCommand(ISpreadsheetControl control) : base(control)
        {
        }
        /// <summary>
        /// Read on every UI refresh and on every execution, so a computed getter is evaluated each
        /// time and not cached.
        /// </summary>
        protected internal abstract string FormatString { get; }


        protected internal override void UpdateUIState(ICommandUIState state, string activeCellValue)
        {
            // Plain string equality is exact and case-sensitive, so a cell whose format differs
            // only in spelling or escaping is shown unchecked.
            state.Checked = FormatString == activeCellValue;
        }
        protected internal override string GetNewValue(IValueBasedCommandUIState<string> state)
        {
            return FormatString;
        }
        protected internal override string GetActiveCellValue(Model.ICell cell)
        {
            // The direct cast throws InvalidCastException if the cell does not implement
            // IActualFormat.
            return ((IActualFormat)cell).ActualFormatString;
        }
        protected override Model.IFormatModifier<string> CreateFormatPropertyModifier()
        {
            // Returning this makes the explicit Modify below the code that writes the value.
            return this;
        }
        /// <summary>
        /// The accessor must also implement IFormatStringAccessor, or the cast throws; the value
        /// written is whatever GetNewValue produced.
        /// </summary>
        void Model.IFormatModifier<string>.Modify(IFormatBaseBatchUpdateable accessor, string value)
        {
            ((IFormatStringAccessor)accessor).FormatString = value;
        }
    }

    #endregion

    #region FormatNumberGeneralCommand

    public class FormatNumberGeneralCommand : ChangeSelectedCellsNumberFormatCommand
    {
        public FormatNumberGeneralCommand(ISpreadsheetControl control) : base(control)
        {
        }
        public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.FormatNumberGeneral; } }
        public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_FormatNumberGeneral; } }
        public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_FormatNumberGeneralDescription; } }
        /// <summary>
        /// Resolved through the document's DataContext on each read, so the text compared in
        /// UpdateUIState is whatever NumberFormat.Generic yields for that context.
        /// </summary>
        protected internal override string FormatString { get { return NumberFormat.Generic.GetFormatString(Control.InnerControl.DocumentModel.DataContext); } }
        public override string ImageName { get { return "FormatNumberGeneral"; } }
    }

    #endregion

    #region FormatNumberLongDateCommand

    public class FormatNumberLongDateCommand : ChangeSelectedCellsNumberFormatGalleryCommand
    {
        public FormatNumberLongDateCommand(ISpreadsheetControl control) : base(control)
        {
        }
        public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.FormatNumberLongDate; } }
        public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_FormatNumberLongDate; } }
        /// <summary>
        /// CreateNumberFormat is called on each read of this property, so every access may produce
        /// a new object.
        /// </summary>
        protected internal override NumberFormat NumberFormat { get { return CreateNumberFormat(); } }
        /// <summary>
        /// A fixed literal is used here, unlike the cache-backed commands, so the checked state
        /// depends on the cell holding exactly this text.
        /// </summary>
        protected internal override string FormatString { get { return @"[$-F800]dddd\,\ mmmm\ dd\,\ yyyy"; } }
        public override string ImageName { get { return "FormatNumberLongDate"; } }
    }

    #endregion

    #region FormatNumberPercentageCommand

    public class FormatNumberPercentageCommand : ChangeSelectedCellsNumberFormatGalleryCommand
    {
        public FormatNumberPercentageCommand(ISpreadsheetControl control) : base(control)
        {
        }
        public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.FormatNumberPercentage; } }
        public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_FormatNumberPercentage; } }
        /// <summary>
        /// FormatString below is derived from this cache entry, so the applied text and the checked
        /// test always follow the same NumberFormat.
        /// </summary>
        protected internal override NumberFormat NumberFormat { get { return InnerControl.DocumentModel.Cache.NumberFormatCache[10]; } }
        protected internal override string FormatString { get { return NumberFormat.GetFormatString(Control.InnerControl.DocumentModel.DataContext); } }
        public override string ImageName { get { return "FormatNumberPercent"; } }
    }

    #endregion

    #region FormatNumberPercentCommand

    /// <summary>
    /// Applies a percent-style format through the plain base rather than the gallery base, and
    /// shares its image name with FormatNumberPercentageCommand.
    /// </summary>
    public class FormatNumberPercentCommand : ChangeSelectedCellsNumberFormatCommand
    {
        public FormatNumberPercentCommand(ISpreadsheetControl control) : base(control)
        {
        }
        public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.FormatNumberPercent; } }
        public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_FormatNumberPercent; } }
        public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_FormatNumberPercentDescription; } }
        public override string ImageName { get { return "FormatNumberPercent"; } }
        /// <summary>
        /// Reads cache entry 9, while FormatNumberPercentageCommand reads entry 10, so the two
        /// commands can apply different text.
        /// </summary>
        protected internal override string FormatString { get { return InnerControl.DocumentModel.Cache.NumberFormatCache[9].GetFormatString(Control.InnerControl.DocumentModel.DataContext); } }
    }

    #endregion

    #region FormatNumberScientificCommand

    public class FormatNumberScientificCommand : ChangeSelectedCellsNumberFormatGalleryCommand
    {
        public FormatNumberScientificCommand(ISpreadsheetControl control) : base(control)
        {
        }
        public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.FormatNumberScientific; } }
        public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_FormatNumberScientific; } }
        /// <summary>
        /// Same pattern as the other cache-backed gallery commands: FormatString is the entry's
        /// text in the current DataContext.
        /// </summary>
        protected internal override NumberFormat NumberFormat { get { return InnerControl.DocumentModel.Cache.NumberFormatCache[11]; } }
        protected internal override string FormatString { get { return NumberFormat.GetFormatString(Control.InnerControl.DocumentModel.DataContext); } }
        public override string ImageName { get { return "FormatNumberScientific"; } }
    }

    #endregion

    #region FormatNumberShortDateCommand

    public class FormatNumberShortDateCommand : ChangeSelectedCellsNumberFormatGalleryCommand
    {
        public FormatNumberShortDateCommand(ISpreadsheetControl control) : base(control)
        {
        }
        public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.FormatNumberShortDate; } }
        public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_FormatNumberShortDate; } }
        /// <summary>
        /// The index picks a shared cache entry; changing it changes both the applied format and
        /// which cells show this command as checked.
        /// </summary>
        protected internal override NumberFormat NumberFormat { get { return InnerControl.DocumentModel.Cache.NumberFormatCache[14]; } }
        protected internal override string FormatString { get { return NumberFormat.GetFormatString(Control.InnerControl.DocumentModel.DataContext); } }
        public override string ImageName { get { return "FormatNumberShortDate"; } }
    }

    #endregion

    #region FormatNumberTextCommand

    public class FormatNumberTextCommand : ChangeSelectedCellsNumberFormatGalleryCommand
    {
        public FormatNumberTextCommand(ISpreadsheetControl control) : base(control)
        {
        }
        public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.FormatNumberText; } }
        public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_FormatNumberText; } }
        /// <summary>
        /// Only the cache index distinguishes this command from its cache-backed siblings.
        /// </summary>
        protected internal override NumberFormat NumberFormat { get { return InnerControl.DocumentModel.Cache.NumberFormatCache[49]; } }
        protected internal override string FormatString { get { return NumberFormat.GetFormatString(Control.InnerControl.DocumentModel.DataContext); } }
        public override string ImageName { get { return "FormatNumberText"; } }
    }

    #endregion

    #region FormatNumberTimeCommand

    public class FormatNumberTimeCommand : ChangeSelectedCellsNumberFormatGalleryCommand
    {
        public FormatNumberTimeCommand(ISpreadsheetControl control) : base(control)
        {
        }
        public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.FormatNumberTime; } }
        public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_FormatNumberTime; } }
        /// <summary>
        /// Like FormatNumberLongDateCommand, this builds its NumberFormat with CreateNumberFormat
        /// and pairs it with a literal format string.
        /// </summary>
        protected internal override NumberFormat NumberFormat { get { return CreateNumberFormat(); } }
        protected internal override string FormatString { get { return @"[$-F400]h:mm:ss\ AM/PM"; } }
        public override string ImageName { get { return "FormatNumberTime"; } }
    }

    #endregion

    #region ApplyConditionalFormattingCommand (abstract class)

    /// <summary>
    /// Subclasses decide which conditional formatting to build; this base handles the update
    /// bracket, adding the formatting and enabling the command.
    /// </summary>
    public abstract class ApplyConditionalFormattingCommand : SpreadsheetMenuItemSimpleCommand
    {
        protected ApplyConditionalFormattingCommand(ISpreadsheetControl control) : base(control)
        {
        }
        protected internal override void ExecuteCore()
        {
            // Begin and End bracket the whole change so the document sees creating and adding the
            // formatting as one UI-driven update.
            DocumentModel.BeginUpdateFromUI();
            try
            {
                Worksheet sheet = DocumentModel.ActiveSheet;
                // The whole selection is passed as a single range, so the new formatting covers
                // every selected cell.
                CellRangeBase range = sheet.Selection.AsRange();
                Model.ConditionalFormatting formatting = CreateConditionalFormatting(sheet, range);
                // The formatting is added to the sheet's collection while the update is still
                // open.
                sheet.ConditionalFormattings.AddWithPrioritiesCorrection(formatting);
            }
            finally
            {
                // In finally, so the update is closed even if the factory or the add throws.
                DocumentModel.EndUpdateFromUI();
            }
        }
        protected override void UpdateUIStateCore(ICommandUIState state)
        {
            // The && chain stops at a null ActiveSheet before Selection is read; the command is
            // enabled only with a non-drawing selection and no active in-place editor.
            ApplyCommandRestrictionOnEditableControl(state, DocumentCapability.Default, ActiveSheet != null && !ActiveSheet.Selection.IsDrawingSelected && !InnerControl.IsAnyInplaceEditorActive);
            // The (object) cast makes the null test a reference comparison that ignores any
            // overloaded == on Protection. The flag passed is true only when protection exists and
            // format cells are not locked.
            ApplyActiveSheetProtection(state, (object)Protection != null && !Protection.FormatCellsLocked);
            state.Visible = true;
            // Adding a formatting is an action, not a toggle, so it is never shown checked.
            state.Checked = false;
        }
        /// <summary>
        /// Called between BeginUpdateFromUI and EndUpdateFromUI with the active sheet and its
        /// selection range.
        /// </summary>
        protected abstract Model.ConditionalFormatting CreateConditionalFormatting(Worksheet sheet, CellRangeBase range);
    }
    #endregion
}
