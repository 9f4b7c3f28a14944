/*
 * Lets the user pick a mail-merge data source by index and hands the choice to the
 * select-data-source command. That command receives this view model when changes are applied.
 */
using DevExpress.XtraSpreadsheet.Commands;
namespace DevExpress.XtraSpreadsheet.Forms {
    public class SelectDataSourceViewModel : ManageDataSourceViewModelBase {
        public SelectDataSourceViewModel(ISpreadsheetControl control)
            : base(control) {
            // Starts at the default entry of the document's data component list.
            SelectedItemIndex = DocumentModel.DataComponentInfos.DefaultIndex;
        }
        public bool CanSelectApplicationDataSource {
            // True only when a non-IDataComponent source is recorded and the current mail-merge
            // source implements IDataComponent.
            get { return DocumentModel.DataComponentInfos.NonIDataComponentDataSource != null && DocumentModel.MailMergeDataSource is DevExpress.DataAccess.IDataComponent; }
        }
        public int SelectedItemIndex { get; set; }
        public void ApplyChanges() {
            CreateCommand().ApplyChanges(this);
        }
        public void SelectApplicationDataSource() {
            CreateCommand().SelectApplicationDataSource();
        }
        MailMergeSelectDataSourceCommand CreateCommand() {
            MailMergeSelectDataSourceCommand result = SpreadsheetControl.CreateCommand(SpreadsheetCommandId.MailMergeSelectDataSource) as MailMergeSelectDataSourceCommand;
            if (result == null)
                return new MailMergeSelectDataSourceCommand(SpreadsheetControl);
            return result;
        }
    }
}
