/*
 * Declares a form that is shown and refreshed from a data bar negative-value-and-axis view model.
 */
using DevExpress.Office;
using DevExpress.Office.Drawing;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.Forms {
	public interface IConditionalFormattingDataBarForm {
		void Show();
		void Update(ConditionalFormattingDataBarNegativeValueAndAxisViewModel viewModel);
	}
}
