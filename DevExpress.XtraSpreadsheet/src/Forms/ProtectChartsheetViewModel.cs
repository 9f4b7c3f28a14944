/*
 * Edits the two lock flags for the active chartsheet. When the base class applies changes, it
 * copies them into that sheet's ChartsheetProtectionOptions before the sheet is protected. Both
 * flags start as true, so a freshly opened dialog locks objects and content unless the user clears
 * them.
 */
namespace DevExpress.XtraSpreadsheet.Forms {
    using DevExpress.XtraSpreadsheet.Model;
    public class ProtectChartsheetViewModel : ProtectSheetViewModelBase {
        bool objectsLocked;
        bool contentLocked;
        public ProtectChartsheetViewModel(ISpreadsheetControl control): base(control) {
            ObjectsLocked = true;
            ContentLocked = true;
        }
        public bool ObjectsLocked {
            get { return objectsLocked; }
            set {
                if (ObjectsLocked == value)
                    return;
                objectsLocked = value;
                OnPropertyChanged("ObjectsLocked");
            }
        }
        public bool ContentLocked {
            get { return contentLocked; }
            set {
                if (ContentLocked == value)
                    return;
                contentLocked = value;
                OnPropertyChanged("ContentLocked");
            }
        }
        /// <summary>
        /// The cast only succeeds when the sheet captured by the base class is a chartsheet;
        /// otherwise ApplyPermissions throws InvalidCastException.
        /// </summary>
        ChartsheetProtectionOptions Protection {
            get { return (ChartsheetProtectionOptions)base.Protection; }
        }
        protected override void ApplyPermissions() {
            ChartsheetProtectionOptions options = this.Protection;
            options.ObjectsLocked = ObjectsLocked;
            options.ContentLocked = ContentLocked;
        }
    }
}
