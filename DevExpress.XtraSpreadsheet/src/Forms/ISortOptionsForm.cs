/*
 * Declares a form that is shown and refreshed from pivot table sort options.
 */
namespace DevExpress.XtraSpreadsheet.Forms {
	public interface ISortOptionsForm {
		void Show();
		void Update(PivotTableMoreSortOptionsViewModel viewModel);
	}
}
