using DevExpress.Office;
using DevExpress.Office.Drawing;
using DevExpress.SyvoRia.Model;
namespace DevExpress.SyvoRia.Forms {
	/// <summary>
	/// Dialog for data bar negative value and axis settings, refreshed through Update.
	/// </summary>
	public interface IConditionalFormattingDataBarForm {
		void Show();
		void Update(ConditionalFormattingDataBarNegativeValueAndAxisViewModel viewModel);
	}
}
