/*
 * Shared base for the sheet-protection dialogs. It captures the active sheet and its protection
 * options when created and lets subclasses copy their choices into those options. It then protects
 * the sheet with the entered password inside one batched update.
 */
namespace DevExpress.XtraSpreadsheet.Forms {
    using DevExpress.Utils;
    using DevExpress.XtraSpreadsheet.Model;
    public abstract class ProtectSheetViewModelBase : ViewModelBase {
        readonly ISpreadsheetControl control;
        readonly DocumentModel documentModel;
        readonly SheetProtectionOptionsBase protection;
        readonly InternalSheetBase sheet;
        string password = string.Empty;
        /// <summary>
        /// The sheet is fixed here, so a later change of the active sheet does not retarget the
        /// dialog.
        /// </summary>
        protected ProtectSheetViewModelBase(ISpreadsheetControl control) {
            this.control = control;
            Guard.ArgumentNotNull(control, "control");
            this.documentModel = control.InnerControl.DocumentModel;
            this.sheet = documentModel.GetActiveSheetCore();
            this.protection = this.sheet.Properties.Protection;
        }
        public string Password {
            get { return password; }
            set {
                if (Password == value)
                    return;
                password = value;
                OnPropertyChanged("Password");
            }
        }
        public ISpreadsheetControl Control {
            get { return control; }
        }
        DocumentModel DocumentModel {
            get { return documentModel; }
        }
        protected SheetProtectionOptionsBase Protection {
            get { return protection; }
        }
        InternalSheetBase Sheet {
            get { return sheet; }
        }
        /// <summary>
        /// Options are written before Protect so the sheet is protected with the new settings. The
        /// nested finally blocks close both update scopes, in reverse order of opening, even when a
        /// step throws. The undo history is then cleared, but only on success, because an exception
        /// skips that line.
        /// </summary>
        public void ApplyChanges() {
            DocumentModel.BeginUpdateFromUI();
            try {
                Protection.BeginUpdate();
                try {
                    ApplyPermissions();
                    Sheet.Protect(Password);
                }
                finally {
                    Protection.EndUpdate();
                }
            }
            finally {
                DocumentModel.EndUpdateFromUI();
            }
            DocumentModel.History.Clear();
        }
        protected abstract void ApplyPermissions();
    }
}
