/*
 * Commands expose Validate, which returns a bool, and ApplyChanges; both take the same view model.
 */
using DevExpress.XtraSpreadsheet.Forms;

namespace DevExpress.XtraSpreadsheet.Commands {
    public interface IConditionalFormattingCommand {
        void ApplyChanges(ConditionalFormattingViewModelBase viewModel);
        bool Validate(ConditionalFormattingViewModelBase viewModel);
    }
}
