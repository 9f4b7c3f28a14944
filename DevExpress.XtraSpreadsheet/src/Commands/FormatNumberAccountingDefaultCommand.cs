/*
 * Applies an accounting number format for the document culture's currency to the selected cells.
 * The caption and description are built from the currency symbol and culture name rather than from
 * string ids. Each read of FormatString creates a generator with two decimal places and the
 * culture's currency, updates it, and turns its active format into a string for the document's
 * data context.
 */
using System;
using System.Text;
using DevExpress.Utils.Commands;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Forms;
using DevExpress.XtraSpreadsheet.Model.NumberFormatting;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.Commands {
	public class FormatNumberAccountingDefaultCommand : ChangeSelectedCellsNumberFormatCommand {
		public FormatNumberAccountingDefaultCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.FormatNumberAccountingDefault; } }
		public override string MenuCaption { get { return DocumentModel.Culture.NumberFormat.CurrencySymbol + " " + DocumentModel.Culture.DisplayName; } }
		public override string Description {
			get {
				return String.Format(XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.MenuCmd_FormatNumberAccountingDefaultDescription), 
					DocumentModel.Culture.NumberFormat.CurrencySymbol);
			}
		}
		/// <summary>
		/// Both ids are MenuCmd_None because MenuCaption and Description are overridden directly.
		/// </summary>
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_None; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_None; } }
		protected internal override string FormatString { get { return NumberFormat.GetFormatString(DocumentModel.DataContext); } }
		NumberFormat NumberFormat {
			get {
				// A new generator is created on every access; Update must run before ActiveFormat
				// is read.
				AccountingCategoryNumberFormatGenerator generator = new AccountingCategoryNumberFormatGenerator(GeneratorParameters);
				generator.Update();
				return generator.ActiveFormat;
			}
		}
		CategoryNumberFormatGeneratorParameters GeneratorParameters {
			get {
				return new CategoryNumberFormatGeneratorParameters(null, DocumentModel.DataContext) {
				Currency = new NumberFormatCurrencyCulture(DocumentModel.Culture),
				DecimalPlaces = 2 };
			}
		}
		protected override void UpdateUIStateCore(DevExpress.Utils.Commands.ICommandUIState state) {
			base.UpdateUIStateCore(state);
			string cultureName = DocumentModel.Culture.Name;
			// After the base state is set, only visibility changes: the command is hidden for
			// these four culture names.
			if (cultureName == "en-US" || cultureName == "zh-CN" || cultureName == "fr-CH" || cultureName == "en-GB")
				state.Visible = false;
		}
	}
}
