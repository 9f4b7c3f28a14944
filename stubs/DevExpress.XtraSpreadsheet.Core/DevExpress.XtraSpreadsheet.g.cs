// Stand-in for namespace DevExpress.XtraSpreadsheet (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.XtraSpreadsheet {
	public enum CellEditorCommitMode {
		Auto,
		Always,
	}
	public enum CellValueChangedAction {
		
	}
	public enum DisplayTextIndentType {
		Pivot,
		Icon,
		Normal,
	}
	public enum DocumentCapability {
		Default,
		Enabled,
		Hidden,
	}
	public enum FormulaAutoCompleteSearchMode {
		StartsWith,
	}
	public partial class HighDpiUnitCalculator {
		public HighDpiUnitCalculator() { }
		public static int GetCorrectedSize(int p0) { return default; }
		public static dynamic GetScaleFactor() { return default; }
	}
	public partial interface IClipboardProvider {
		void Clear();
		bool ContainsData(string p0);
		System.Windows.Forms.IDataObject GetDataObject();
		void SetDataObject(object p0, bool p1);
	}
	public partial interface IHelperParsedThing {
	}
	public partial interface IIndexedObject {
		int Index { get; set; }
	}
	public partial interface IIndexedObjectColumns {
		int RowIndex { get; set; }
	}
	public partial interface IPageGridScaleMethod {
	}
	public partial interface IPivotCalculatedItemNameCreationService {
		string GetNewName(string[] p0);
		string GetUniqueName(string p0, string[] p1);
	}
	public partial interface ISpreadsheetControl {
		void BeginUpdate();
		void EndUpdate();
		dynamic CreateCommand(object p0);
		void ShowAddDataSourceForm(System.Action<object> p0);
		void ShowConditionalFormattingRulesManagerForm(DevExpress.XtraSpreadsheet.Forms.ConditionalFormattingRulesManagerViewModel p0);
		void ShowFormatPictureForm(DevExpress.XtraSpreadsheet.Forms.FormatPictureViewModel p0);
		bool ShowInsertHFPictureDialog(bool p0);
		void ShowInsertSheetForm(DevExpress.XtraSpreadsheet.Forms.InsertSheetViewModel p0);
		void ShowMailMergePreviewForm();
		void ShowNewEditConditionalFormattingRuleForm(DevExpress.XtraSpreadsheet.Forms.NewConditionalFormattingRuleViewModel p0);
		bool ShowOkCancelMessage(string p0);
		void ShowOutlineSettingsForm(DevExpress.XtraSpreadsheet.Model.OutlineSettingsViewModel p0);
		void ShowSelectDataMemberForm(DevExpress.XtraSpreadsheet.Commands.SelectDataMemberViewModel p0);
		void ShowSheetActivationForm(DevExpress.XtraSpreadsheet.Forms.SheetActivationViewModel p0);
		void ShowSimpleFilterForm(DevExpress.XtraSpreadsheet.Localization.SimpleFilterViewModel p0);
		System.Windows.Forms.DialogResult ShowSortWarningDialog();
		void ShowTop10FilterForm(DevExpress.XtraSpreadsheet.Localization.Top10FilterViewModel p0);
		void ShowViewZoomForm(DevExpress.XtraSpreadsheet.Forms.ViewZoomViewModel p0);
		void ShowWarningMessage(string p0);
		bool ShowYesNoMessage(string p0);
		dynamic Document { get; }
		DevExpress.XtraSpreadsheet.Internal.InnerSpreadsheetControl InnerControl { get; }
		DevExpress.XtraSpreadsheet.Localization.InnerSpreadsheetDocumentServer InnerDocumentServer { get; }
		System.Drawing.Rectangle LayoutViewBounds { get; }
	}
	public partial interface ISpreadsheetPasteSource {
	}
	public partial class NodeBase {
		public NodeBase() { }
		public NodeBase(int p0, int p1, int p2, int p3) { }
		public virtual void ChangeCoordinate(DevExpress.XtraSpreadsheet.Utils.Trees.Node p0) { }
		public virtual void ChangeCoordinate(object p0) { }
		public virtual dynamic Union(DevExpress.XtraSpreadsheet.Utils.Trees.Node p0, DevExpress.XtraSpreadsheet.Utils.Trees.Node p1) { return default; }
		public virtual int ColumnIndex { get; set; }
		public virtual int Height { get; set; }
		public virtual dynamic LastColumnIndex { get; set; }
		public virtual dynamic LastRowIndex { get; set; }
		public virtual int RowIndex { get; set; }
		public virtual int Width { get; set; }
	}
	public partial class PivotSxNameThingItemMoveVisitor : DevExpress.XtraSpreadsheet.Model.ReplaceThingsPRNVisitor {
		public PivotSxNameThingItemMoveVisitor() { }
		public PivotSxNameThingItemMoveVisitor(int p0, int p1) { }
	}
	public partial class PivotTableErrorHandledCommand {
		public PivotTableErrorHandledCommand() { }
		public PivotTableErrorHandledCommand(DevExpress.XtraSpreadsheet.Model.PivotTable p0, DevExpress.XtraSpreadsheet.Model.IErrorHandler p1) { }
		public virtual bool Execute() { return default; }
		protected internal virtual void ExecuteCore() { }
		public virtual bool HandleError(DevExpress.XtraSpreadsheet.Model.ModelErrorInfo p0) { return default; }
		protected internal virtual bool Validate() { return default; }
		public virtual dynamic DataContext { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DocumentModel DocumentModel { get; set; }
		public virtual dynamic ErrorHandler { get; set; }
		public virtual dynamic PivotSubtotalType { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.PivotTable PivotTable { get; set; }
	}
	public partial class ShiftableCollectionAfterModificationEventArgs {
		public ShiftableCollectionAfterModificationEventArgs() { }
		public ShiftableCollectionAfterModificationEventArgs(int p0, int p1) { }
	}
	public delegate void ShiftableCollectionAfterModificationEventHandler(object p0, DevExpress.XtraSpreadsheet.ShiftableCollectionAfterModificationEventArgs p1);
	public partial class SpreadsheetDecryptionError {
		public SpreadsheetDecryptionError() { }
	}
	public partial class Style {
		public Style() { }
		public static dynamic TextAlignment { get; set; }
	}
	public partial class UnitConverter {
		public UnitConverter() { }
		public static int DegreeToModelUnits(int p0) { return default; }
		public static int ModelUnitsToDegree(int p0) { return default; }
	}
}
