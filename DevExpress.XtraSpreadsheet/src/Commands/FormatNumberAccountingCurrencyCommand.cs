/*
 * Applies a currency number format to the selected cells, built from the document's culture with
 * two decimal places. GeneratorParameters supplies the culture-based currency and the decimal
 * count. NumberFormat feeds these parameters to a currency-category generator and returns its
 * active format. FormatString renders that format to text using the document's DataContext.
 * Nothing is cached: each read of FormatString builds new parameters and a new generator.
 */
using DevExpress.XtraSpreadsheet.Forms;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.Commands {
	#region FormatNumberAccountingCurrencyCommand
	public class FormatNumberAccountingCurrencyCommand : ChangeSelectedCellsNumberFormatGalleryCommand {
		public FormatNumberAccountingCurrencyCommand(ISpreadsheetControl control)
			: base(control) {
		}
		#region Properties		
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.FormatNumberAccountingCurrency; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_FormatNumberAccountingCurrency; } }
		protected internal override NumberFormat NumberFormat {
			get {
				// ActiveFormat is read only after Update has run on the fresh parameters.
				CurrencyCategoryNumberFormatGenerator generator = new CurrencyCategoryNumberFormatGenerator(GeneratorParameters);
				generator.Update();
				return generator.ActiveFormat; 
			}
		}
		protected internal override string FormatString { get { return NumberFormat.GetFormatString(Control.InnerControl.DocumentModel.DataContext); } }
		public override string ImageName { get { return "FormatNumberCurrency"; } }
		CategoryNumberFormatGeneratorParameters GeneratorParameters {
			get {
				// The first constructor argument is null. Only the document DataContext, a
				// currency derived from DocumentModel.Culture and two decimal places are set, so
				// the currency follows the document's culture rather than a fixed symbol.
				CategoryNumberFormatGeneratorParameters parameters = new CategoryNumberFormatGeneratorParameters(null, DocumentModel.DataContext);
				parameters.Currency = new NumberFormatCurrencyCulture(DocumentModel.Culture);
				parameters.DecimalPlaces = 2;
				return parameters; 
			}
		}
		#endregion
	}
	#endregion
}
