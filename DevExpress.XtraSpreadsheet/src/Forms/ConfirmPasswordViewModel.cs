/*
 * Holds the confirmation password, notifying listeners only when the entered text actually
 * changes.
 */
namespace DevExpress.XtraSpreadsheet.Forms {
	public class ConfirmPasswordViewModel : ViewModelBase {
		string password = string.Empty;
		public ConfirmPasswordViewModel() { }
		public string Password {
			get { return password; }
			set {
				if (Password == value)
					return;
				password = value;
				OnPropertyChanged("Password");
			}
		}
	}
}
