/*
 * Backs the free-form custom category, whose list of formats is supplied from outside through the
 * parameters rather than built here. The constructor seeds the editable code text and the selected
 * index from the incoming format. ActiveFormat then picks between the selected list entry and the
 * parsed text.
 */
using System.Collections.Generic;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.Forms {
	public class CustomCategoryNumberFormatGenerator : CategoryNumberFormatGenerator {
		public CustomCategoryNumberFormatGenerator(ICategoryNumberFormatGeneratorParameters parameters)
			: base(parameters) {
			NumberFormat numberFormat = parameters.NumberFormat;
			if (numberFormat == null) {
				Parameters.CustomFormatCode = string.Empty;
				Parameters.SelectedCustomIndex = -1;
			}
			else {
				Parameters.CustomFormatCode = numberFormat.GetFormatStringLocal(DataContext);
				// IndexOf gives -1 when the format is not in the list, which, like a null list,
				// makes ActiveFormat fall back to the typed code.
				Parameters.SelectedCustomIndex = parameters.CustomFormats != null ? parameters.CustomFormats.IndexOf(numberFormat) : -1;
			}
		}
		public override FormatNumberCategory Category { get { return FormatNumberCategory.Custom; } }
		public override string CategoryCaption { get { return XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.Caption_FormatNumberCustom); } }
		public override NumberFormat ActiveFormat {
			get {
				// With no selection, the format comes from parsing the current CustomFormatCode
				// text with local settings, so edits to the code text take effect without a list
				// entry.
				if (ActiveFormatIndex < 0) {
					return DataContext.ParseNumberFormatLocal(Parameters.CustomFormatCode);
				}
				return Formats[ActiveFormatIndex];
			}
		}
		public override int ActiveFormatIndex { get { return Parameters.SelectedCustomIndex; } }
		public override string CategoryDescription { get { return XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.FormatCellsForm_CategoryDescription_Custom); } }
		public override bool CustomControlVisible { get { return true; } }
		public override List<NumberFormatResult> FormatCaptions { get { return Parameters.CustomCaptions; } }
		/// <summary>
		/// Returns the parameter list as is, without copying it.
		/// </summary>
		protected override List<NumberFormat> Calculate() {
			return Parameters.CustomFormats;
		}
	}
}
