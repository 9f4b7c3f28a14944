/*
 * Holds the password typed into a password prompt and builds the shortened, quoted document name
 * that the prompt shows.
 */
namespace DevExpress.XtraSpreadsheet.Forms {
    using DevExpress.XtraSpreadsheet.Localization;

    public class PasswordRequestViewModel : ViewModelBase {
        string fileName;
        string password = string.Empty;

        public PasswordRequestViewModel(string fileName) {
            this.fileName = fileName;
        }

        public string Password {
            get { return password; }
            set {
                if(Password == value)
                    return;
                password = value;
                OnPropertyChanged("Password");
            }
        }

        public string GetFileName() {
            if(string.IsNullOrEmpty(fileName))
                return XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.DefaultDocumentName);
            string s = fileName;
            // A name longer than 30 characters keeps its first 27 characters and gains "...". For
            // example, a 40-character name becomes 30 characters plus the quotes.
            if(s.Length > 30)
                s = s.Substring(0, 27) + "...";
            return "\'" + s + "\'";
        }
    }
}
