/*
 * Validates arguments for a custom in-place cell editor and throws ArgumentException with a
 * localized message at the first failed check. The range must belong to the owning worksheet, a
 * combo box needs text or range data, and the visible-data-only flag is allowed only for a combo
 * box fed from a range.
 */
using System;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.Utils;
using DevExpress.Spreadsheet;
using Range = DevExpress.Spreadsheet.Range;

namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	#region CustomCellInplaceEditorArgumentsChecker
	static class CustomCellInplaceEditorArgumentsChecker {
		/// <summary>
		/// Runs the checks in a fixed order, so a range from another sheet is reported before any
		/// problem with the value.
		/// </summary>
		internal static void CheckAllArguments(NativeWorksheet owner, Range range, CustomCellInplaceEditorType editorType, ValueObject value, bool useOnlyVisibleDataRange) {
			CheckRange(owner, range);
			CheckComboBoxValue(editorType, value);
			CheckUseOnlyVisibleDataRangeProperty(editorType, value, useOnlyVisibleDataRange);
		}
		internal static void CheckRange(NativeWorksheet owner, Range range) {
			Guard.ArgumentNotNull(range, "range");
			if (!object.ReferenceEquals(range.Worksheet, owner))
				throw new ArgumentException(XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.Msg_ErrorUseRangeFromAnotherWorksheet));
		}
		internal static void CheckComboBoxValue(CustomCellInplaceEditorType editorType, ValueObject value) {
			// For a combo box, a value that is empty or is neither text nor a range fails. Other
			// editor types skip this check entirely.
			if (editorType == CustomCellInplaceEditorType.ComboBox && (value.IsEmpty || (!value.IsText && !value.IsRange)))
				throw new ArgumentException(XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.Msg_ErrorInplaceComboBoxMustBeUseRangeOrTextData));
		}
		internal static void CheckUseOnlyVisibleDataRangeProperty(CustomCellInplaceEditorType editorType, ValueObject value, bool useOnlyVisibleDataRange) {
			if (useOnlyVisibleDataRange && (editorType != CustomCellInplaceEditorType.ComboBox || !value.IsRange))
				throw new ArgumentException(XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.Msg_ErrorUseOnlyVisibleDataRangePropertyIncorrectUsing));
		}
	}
	#endregion
}
