/*
 * Holds one permission row for the protection dialog: a display caption and whether the action is
 * allowed. Each property raises a change notification only when its value actually differs.
 */
namespace DevExpress.XtraSpreadsheet.Forms {
    public class ProtectedSheetPermission : ViewModelBase {
        string name;
        bool isAllowed;
        /// <summary>
        /// Assigns through the setters, so a non-null name or a true flag raises a change
        /// notification during construction.
        /// </summary>
        public ProtectedSheetPermission(string name, bool isAllowed) {
            Name = name;
            IsAllowed = isAllowed;
        }
        public string Name {
            get { return name; }
            set {
                if (Name == value)
                    return;
                name = value;
                OnPropertyChanged("Name");
            }
        }
        public bool IsAllowed {
            get { return isAllowed; }
            set {
                if (IsAllowed == value)
                    return;
                isAllowed = value;
                OnPropertyChanged("IsAllowed");
            }
        }
    }
}
