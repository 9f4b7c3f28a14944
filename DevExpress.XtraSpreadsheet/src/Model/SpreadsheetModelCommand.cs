/*
 * Runs a document-model change as one update batch: Execute checks Validate, then runs ExecuteCore
 * between BeginUpdate and EndUpdate, with ApplyChanges just before EndUpdate. Subclasses supply
 * ExecuteCore and may override the other steps; the spreadsheet subclass casts the stored part to
 * a sheet and the model to the spreadsheet DocumentModel.
 */
using DevExpress.Office;
using DevExpress.Utils;
namespace DevExpress.XtraSpreadsheet.Model {
	public abstract class ModelCommand {
		IDocumentModelPart documentModelPart;
		protected ModelCommand(IDocumentModelPart documentModelPart) {
			Guard.ArgumentNotNull(documentModelPart, "documentModel");
			this.documentModelPart = documentModelPart;
		}
		public IDocumentModel DocumentModel { get { return documentModelPart.DocumentModel; } }
		public IDocumentModelPart DocumentModelPart { get { return documentModelPart; } }
		/// <summary>
		/// Execute never sets this, so it stays null unless ExecuteCore assigns it.
		/// </summary>
		public object Result { get; protected set; }
		protected internal abstract void ExecuteCore();
		/// <summary>
		/// Returns false without running when Validate fails. The finally block runs ApplyChanges
		/// and EndUpdate even if ExecuteCore throws, which keeps BeginUpdate and EndUpdate paired.
		/// </summary>
		public bool Execute() {
			if (!Validate()) return false;
			try {
				BeginExecute();
				ExecuteCore();
			}
			finally {
				EndExecute();
			}
			return true;
		}
		protected internal virtual void BeginExecute() {
			DocumentModel.BeginUpdate();
		}
		/// <summary>
		/// An override that skips the base call leaves the BeginUpdate from BeginExecute unpaired.
		/// </summary>
		protected internal virtual void EndExecute() {
			ApplyChanges();
			DocumentModel.EndUpdate();
		}
		protected internal virtual bool Validate() { return true; }
		protected internal virtual void ApplyChanges() { }
	}
	public abstract class SpreadsheetModelCommand : ModelCommand {
		protected SpreadsheetModelCommand(IDocumentModelPart documentModelPart)
			: base(documentModelPart) {
			Guard.ArgumentNotNull(documentModelPart, "documentModelPart");
		}
		/// <summary>
		/// The cast is checked only when read, not in the constructor, and throws if the part is no
		/// InternalSheetBase.
		/// </summary>
		public InternalSheetBase Sheet { [System.Diagnostics.DebuggerStepThrough] get { return (InternalSheetBase)DocumentModelPart; } }
		/// <summary>
		/// Null when the sheet is not a Worksheet.
		/// </summary>
		public Worksheet Worksheet { [System.Diagnostics.DebuggerStepThrough] get { return Sheet as Worksheet; } }
		/// <summary>
		/// Hides the base property, so code holding a ModelCommand reference gets the
		/// IDocumentModel version.
		/// </summary>
		public new DocumentModel DocumentModel { [System.Diagnostics.DebuggerStepThrough] get { return (DocumentModel)base.DocumentModel; } }
		protected WorkbookDataContext DataContext { [System.Diagnostics.DebuggerStepThrough] get { return DocumentModel.DataContext; } }
	}
}
