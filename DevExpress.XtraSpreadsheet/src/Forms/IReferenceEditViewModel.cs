/*
 * Base view model that exposes a spreadsheet control and raises change notifications.
 */
using System.ComponentModel;
namespace DevExpress.XtraSpreadsheet.Forms {
	#region IReferenceEditViewModel
	public interface IReferenceEditViewModel : INotifyPropertyChanged {
		ISpreadsheetControl Control { get; }
	}
	#endregion
}
