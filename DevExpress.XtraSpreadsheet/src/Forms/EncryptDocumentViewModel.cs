/*
 * Backs a document encryption password dialog. It holds the typed password and raises change
 * notifications for it. ApplyChanges applies the password to the control's document model through
 * SetEncryptionPasswordCommand.
 */
namespace DevExpress.XtraSpreadsheet.Forms {
	using DevExpress.XtraSpreadsheet.Model;
	using DevExpress.XtraSpreadsheet.Commands;
	using DevExpress.Utils;
	#region EncryptDocumentViewModel
	public class EncryptDocumentViewModel : ViewModelBase {
		#region Fields
		readonly ISpreadsheetControl control;
		readonly DocumentModel documentModel;
		string password = string.Empty;
		#endregion
		public EncryptDocumentViewModel(ISpreadsheetControl control) {
			Guard.ArgumentNotNull(control, "control");
			this.control = control;
			// The model is read once here, and ApplyChanges and PasswordWasNotChanged both use
			// this stored reference.
			this.documentModel = control.InnerControl.DocumentModel;
		}
		#region Properties
		public ISpreadsheetControl Control { get { return control; } }
		public string Password {
			get { return password; }
			set {
				// Setting an equal value returns early, so no change notification is raised.
				if (Password == value)
					return;
				password = value;
				OnPropertyChanged("Password");
			}
		}
		#endregion
		public void ApplyChanges() {
			SetEncryptionPasswordCommand command = new SetEncryptionPasswordCommand(documentModel, Password);
			command.Execute();
		}
		public bool PasswordWasNotChanged() {
			// Example: an empty typed password matches a document whose stored encryption password
			// is also empty.
			return documentModel.Properties.Encryption.Password == Password;
		}
	}
	#endregion
}
