/*
 * Holds an optional row height typed by the user and passes it to the row-height command, both to
 * validate it and to apply it.
 */
namespace DevExpress.XtraSpreadsheet.Forms {
    using DevExpress.Utils;
    using DevExpress.XtraSpreadsheet.Commands;
    public class RowHeightViewModel : ViewModelBase {
        readonly ISpreadsheetControl control;
        /// <summary>
        /// Null means nothing has been entered: Validate then returns false and ApplyChanges does
        /// nothing.
        /// </summary>
        float? val;
        public RowHeightViewModel(ISpreadsheetControl control) {
            Guard.ArgumentNotNull(control, "control");
            this.control = control;
        }
        public ISpreadsheetControl Control {
            get { return control; }
        }
        public float? Value {
            get { return val; }
            set {
                if (Value == value)
                    return;
                val = value;
                OnPropertyChanged("Value");
            }
        }
        public bool Validate() {
            if (!Value.HasValue)
                return false;
            return CreateCommand().Validate(Value.Value);
        }
        public void ApplyChanges() {
            if (Value.HasValue)
                CreateCommand().ApplyChanges(Value.Value);
        }
        /// <summary>
        /// A new command is obtained on every call. If the control does not supply a
        /// ShowRowHeightFormCommand for FormatRowHeight, one is built directly for this control.
        /// </summary>
        ShowRowHeightFormCommand CreateCommand() {
            ShowRowHeightFormCommand result = Control.CreateCommand(SpreadsheetCommandId.FormatRowHeight) as ShowRowHeightFormCommand;
            if (result == null)
                return new ShowRowHeightFormCommand(Control);
            return result;
        }
    }
}
