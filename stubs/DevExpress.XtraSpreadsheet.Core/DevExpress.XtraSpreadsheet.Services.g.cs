// Stand-in for namespace DevExpress.XtraSpreadsheet.Services (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.XtraSpreadsheet.Services {
	public partial class CellDependentsTreeBuilder {
		public CellDependentsTreeBuilder() { }
		public CellDependentsTreeBuilder(DevExpress.XtraSpreadsheet.Model.DocumentModel p0, DevExpress.XtraSpreadsheet.Model.ChainBasedCalculationLogic p1) { }
		public virtual void CalculateChain(bool p0) { }
		public virtual void ProcessCell(DevExpress.XtraSpreadsheet.Model.ICell p0) { }
		public virtual void ProcessSharedFormula(DevExpress.XtraSpreadsheet.Model.SharedFormula p0) { }
		public virtual void RemoveCellFormula(DevExpress.XtraSpreadsheet.Model.ICell p0) { }
		public virtual void RemoveSharedFormula(DevExpress.XtraSpreadsheet.Model.SharedFormula p0) { }
	}
	public partial class CellPrecedentsHolderBase {
		public CellPrecedentsHolderBase() { }
		public virtual System.Collections.Generic.IEnumerable<DevExpress.XtraSpreadsheet.Model.IChainPrecedent> GetPrecedents() { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.ISheetPosition AffectedRange { get; set; }
	}
	public partial class CellPrecedentsHolderList : DevExpress.XtraSpreadsheet.Services.CellPrecedentsHolderBase {
		public CellPrecedentsHolderList() { }
		public CellPrecedentsHolderList(DevExpress.XtraSpreadsheet.Model.ICell p0, System.Collections.Generic.IList<DevExpress.XtraSpreadsheet.Model.IChainPrecedent> p1) { }
		public CellPrecedentsHolderList(DevExpress.XtraSpreadsheet.Model.CellRange p0, System.Collections.Generic.IList<DevExpress.XtraSpreadsheet.Model.IChainPrecedent> p1) { }
		public CellPrecedentsHolderList(DevExpress.XtraSpreadsheet.Model.ISheetPosition p0, System.Collections.Generic.IList<DevExpress.XtraSpreadsheet.Model.IChainPrecedent> p1) { }
	}
	public partial class CellPrecedentsHolderSingle : DevExpress.XtraSpreadsheet.Services.CellPrecedentsHolderBase {
		public CellPrecedentsHolderSingle() { }
		public CellPrecedentsHolderSingle(DevExpress.XtraSpreadsheet.Model.ICell p0, DevExpress.XtraSpreadsheet.Model.IChainPrecedent p1) { }
	}
	public partial class CellRangeBottomSortComparer : System.Collections.Generic.IComparer<DevExpress.XtraSpreadsheet.Model.CellRangeBase> {
		public virtual int Compare(DevExpress.XtraSpreadsheet.Model.CellRangeBase x, DevExpress.XtraSpreadsheet.Model.CellRangeBase y) { return default; }
		public CellRangeBottomSortComparer() { }
	}
	public partial class ChainCalculator : DevExpress.XtraSpreadsheet.Model.IChainCalculator {
		public ChainCalculator() { }
		public ChainCalculator(DevExpress.XtraSpreadsheet.Model.DocumentModel p0, object p1) { }
		public virtual void Calculate(DevExpress.XtraSpreadsheet.Model.ModelCalculationMode p0) { }
		public virtual bool MarkupCalculateAlwaysCells() { return default; }
		public virtual void Reset() { }
		public virtual bool TryGetCalculatedValue(DevExpress.XtraSpreadsheet.Model.ICell p0, out DevExpress.XtraSpreadsheet.Model.VariantValue p1) { p1 = default; return default; }
		public virtual bool Calculating { get; set; }
	}
	public partial class ChainCustomCalculator : DevExpress.XtraSpreadsheet.Model.IChainCalculator {
		public ChainCustomCalculator() { }
		public ChainCustomCalculator(DevExpress.XtraSpreadsheet.Model.DocumentModel p0, object p1, DevExpress.XtraSpreadsheet.Services.ICustomCalculationService p2) { }
		public virtual void Calculate(DevExpress.XtraSpreadsheet.Model.ModelCalculationMode p0) { }
		public virtual bool MarkupCalculateAlwaysCells() { return default; }
		public virtual bool TryGetCalculatedValue(DevExpress.XtraSpreadsheet.Model.ICell p0, out DevExpress.XtraSpreadsheet.Model.VariantValue p1) { p1 = default; return default; }
		public virtual bool Calculating { get; set; }
	}
	public partial class ChainRangeCalculator : DevExpress.XtraSpreadsheet.Model.IChainCalculator {
		public ChainRangeCalculator() { }
		public virtual void Calculate(DevExpress.XtraSpreadsheet.Model.ModelCalculationMode p0) { }
		public static DevExpress.XtraSpreadsheet.Services.ChainRangeCalculator GetInstance(DevExpress.XtraSpreadsheet.Model.DocumentModel p0, object p1, DevExpress.XtraSpreadsheet.Model.CellRangeBase p2) { return default; }
		public virtual bool MarkupCalculateAlwaysCells() { return default; }
		public virtual bool TryGetCalculatedValue(DevExpress.XtraSpreadsheet.Model.ICell p0, out DevExpress.XtraSpreadsheet.Model.VariantValue p1) { p1 = default; return default; }
		public virtual bool Calculating { get; set; }
	}
	public partial class ChainSingleCellCalculator : DevExpress.XtraSpreadsheet.Model.IChainCalculator {
		public ChainSingleCellCalculator() { }
		public ChainSingleCellCalculator(DevExpress.XtraSpreadsheet.Model.DocumentModel p0, object p1) { }
		public virtual void Calculate(DevExpress.XtraSpreadsheet.Model.ModelCalculationMode p0) { }
		public virtual DevExpress.XtraSpreadsheet.Model.VariantValue CalculateSingleCell(DevExpress.XtraSpreadsheet.Model.ICell p0, object p1) { return default; }
		public virtual bool MarkupCalculateAlwaysCells() { return default; }
		public virtual bool TryGetCalculatedValue(DevExpress.XtraSpreadsheet.Model.ICell p0, out DevExpress.XtraSpreadsheet.Model.VariantValue p1) { p1 = default; return default; }
		public virtual bool Calculating { get; set; }
	}
	public partial class ChartsUpdateDataWalker : DevExpress.XtraSpreadsheet.Model.IDrawingObjectVisitor {
		public ChartsUpdateDataWalker() { }
		public virtual void Visit(DevExpress.XtraSpreadsheet.Model.Picture p0) { }
		public virtual void Visit(DevExpress.XtraSpreadsheet.Model.Chart p0) { }
		public virtual void Visit(DevExpress.XtraSpreadsheet.Model.ModelShape p0) { }
		public virtual void Visit(DevExpress.XtraSpreadsheet.Model.GroupShape p0) { }
		public virtual void Visit(DevExpress.XtraSpreadsheet.Model.ConnectionShape p0) { }
		public virtual void Visit(DevExpress.XtraSpreadsheet.Model.FormControlBase p0) { }
		public virtual void Visit(DevExpress.XtraSpreadsheet.Model.SmartArtDiagram p0) { }
		public virtual void Visit(DevExpress.XtraSpreadsheet.Model.SlicerFloatingObject p0) { }
		public virtual void Visit(DevExpress.XtraSpreadsheet.Model.ChartEx p0) { }
		public virtual void Visit(DevExpress.XtraSpreadsheet.Model.SimpleTextBox p0) { }
	}
	public partial class CopiedRangeProvider {
		public CopiedRangeProvider() { }
	}
	public partial class DefinedNameStatus {
		public DefinedNameStatus() { }
		public static DevExpress.XtraSpreadsheet.Services.DefinedNameStatus ExistingName { get; set; }
		public static DevExpress.XtraSpreadsheet.Services.DefinedNameStatus InvalidName { get; set; }
		public static dynamic TableName { get; set; }
		public static DevExpress.XtraSpreadsheet.Services.DefinedNameStatus UniqueName { get; set; }
	}
	public partial class ForceRecalculationCellsWalkerCellsChain {
		public ForceRecalculationCellsWalkerCellsChain() { }
		public ForceRecalculationCellsWalkerCellsChain(object p0) { }
		public virtual void Walk() { }
	}
	public partial interface ICalculationLogic {
	}
	public partial interface IChartControllerFactoryService {
		dynamic Factory { get; }
	}
	public partial interface IChartImageService {
		System.Drawing.Image GetImage(DevExpress.XtraSpreadsheet.Model.Chart p0, System.Drawing.Rectangle p1);
	}
	public partial interface IChartsheetNameCreationService {
		string GetNormalizedName(string p0, object p1, bool p2);
		dynamic VerifyName(string p0, object p1);
	}
	public partial interface IClipboard {
	}
	public partial interface IConflictNameResolveService {
		string Resolve(string p0, bool p1, DevExpress.XtraSpreadsheet.Model.DocumentModel p2, DevExpress.Spreadsheet.IUsedNameSet p3);
	}
	public partial interface ICopiedRangeDataForClipboard {
		dynamic GetData(string p0, DevExpress.XtraSpreadsheet.Services.CopiedRangeProvider p1);
		string[] DataFormatsForCopy { get; }
	}
	public partial interface ICustomAssemblyLoadingNotificationService {
	}
	public partial interface ICustomCalculationService {
	}
	public partial interface IDefinedNameValidator {
		DevExpress.XtraSpreadsheet.Services.DefinedNameStatus Validate(string p0, DevExpress.Spreadsheet.IUsedNameSet p1);
	}
	public partial interface IFormatDetectorService {
	}
	public partial class InternalZipFile {
		public InternalZipFile() { }
		public virtual dynamic FileDataStream { get; set; }
		public virtual dynamic FileName { get; set; }
		public virtual dynamic UncompressedSize { get; set; }
	}
	public partial class InternalZipFileCollection {
		public InternalZipFileCollection() { }
		public System.Collections.Generic.IEnumerator<DevExpress.XtraSpreadsheet.Services.InternalZipFile> GetEnumerator() { return default; }
	}
	public partial interface IPivotCacheFieldNameCreationService {
		string GetNewName(string p0, System.Collections.Generic.List<string> p1);
		string GetNewName(string p0, string[] p1);
	}
	public partial interface IPivotCalculatedFieldNameCreationService {
		string GetNewName(string[] p0);
		string GetUniqueName(string p0, string[] p1);
	}
	public partial interface IRangeCopyArrayFormulaPart {
		void CreateTargetArrayFormula(DevExpress.XtraSpreadsheet.Model.ArrayFormula p0, DevExpress.XtraSpreadsheet.Model.CellRange p1);
		void RemoveSourceArrayFormula(DevExpress.XtraSpreadsheet.Model.CellRange p0);
		void RemoveSourceArrayFormulaCut(object p0);
		void RetrieveSourceArrayFormula(DevExpress.XtraSpreadsheet.Model.ArrayFormula p0);
		bool ShouldCopyArrayFormulas { get; }
	}
	public partial interface IRangeCopyChartPart {
		void CreateTargetChart(DevExpress.XtraSpreadsheet.Model.Chart p0, DevExpress.XtraSpreadsheet.Model.CellPositionOffset p1);
		void MoveChart(DevExpress.XtraSpreadsheet.Model.Chart p0, DevExpress.XtraSpreadsheet.Model.CellPositionOffset p1);
		void RemoveSourceChart(DevExpress.XtraSpreadsheet.Model.Chart p0);
	}
	public partial interface IShapeActualBoundsService {
		System.Drawing.Rectangle GetActualBounds(DevExpress.XtraSpreadsheet.Model.Picture p0, System.Drawing.Rectangle p1);
		System.Drawing.Rectangle GetActualBounds(DevExpress.XtraSpreadsheet.Model.GroupShape p0, System.Drawing.Rectangle p1);
		System.Drawing.Rectangle GetActualBounds(DevExpress.XtraSpreadsheet.Model.ModelShapeBase p0, System.Drawing.Rectangle p1);
	}
	public partial interface IShapeCachedImageService {
		DevExpress.XtraSpreadsheet.Services.ImageResult GetImage(DevExpress.XtraSpreadsheet.Model.GroupShape p0, System.Drawing.Rectangle p1, float p2);
		DevExpress.XtraSpreadsheet.Services.ImageResult GetImage(DevExpress.XtraSpreadsheet.Model.Picture p0, System.Drawing.Rectangle p1, float p2);
		DevExpress.XtraSpreadsheet.Services.ImageResult GetImage(DevExpress.XtraSpreadsheet.Model.ModelShapeBase p0, System.Drawing.Rectangle p1, float p2);
	}
	public partial interface IShapeHitTestService {
		DevExpress.XtraSpreadsheet.Layout.IShapeHitTestProcessor CreateHitTestProcessor(DevExpress.XtraSpreadsheet.Model.GroupShape p0, System.Drawing.Rectangle p1);
		DevExpress.XtraSpreadsheet.Layout.IShapeHitTestProcessor CreateHitTestProcessor(DevExpress.XtraSpreadsheet.Model.Picture p0, System.Drawing.Rectangle p1);
		DevExpress.XtraSpreadsheet.Layout.IShapeHitTestProcessor CreateHitTestProcessor(DevExpress.XtraSpreadsheet.Model.ModelShapeBase p0, System.Drawing.Rectangle p1);
	}
	public partial interface IShapeImageService {
		DevExpress.XtraSpreadsheet.Services.ImageResult GetImage(DevExpress.XtraSpreadsheet.Model.Picture p0, System.Drawing.Rectangle p1);
		DevExpress.XtraSpreadsheet.Services.ImageResult GetImage(DevExpress.XtraSpreadsheet.Model.ModelShapeBase p0, System.Drawing.Rectangle p1);
		DevExpress.XtraSpreadsheet.Services.ImageResult GetImage(DevExpress.XtraSpreadsheet.Model.GroupShape p0, System.Drawing.Rectangle p1);
		DevExpress.XtraSpreadsheet.Services.ImageResult GetImage(DevExpress.XtraSpreadsheet.Model.ModelShape p0, System.Drawing.Rectangle p1);
		DevExpress.XtraSpreadsheet.Services.ImageResult GetImage(DevExpress.XtraSpreadsheet.Model.ConnectionShape p0, System.Drawing.Rectangle p1);
	}
	public partial interface ISpreadsheetCommandFactoryService {
		DevExpress.XtraSpreadsheet.Commands.SpreadsheetCommand CreateCommand(DevExpress.XtraSpreadsheet.Commands.SpreadsheetCommandId p0);
	}
	public partial interface IUniqueDefinedNameProvider {
		string GetNextUniqueName(string p0, DevExpress.Spreadsheet.IUsedNameSet p1, DevExpress.XtraSpreadsheet.Services.IDefinedNameValidator p2);
	}
	public partial class PackageFile {
		public PackageFile() { }
		public PackageFile(object p0, object p1, int p2) { }
		public virtual dynamic Stream { get; set; }
	}
	public partial class PackageFileReader : System.IDisposable {
		public PackageFileReader() { }
		public PackageFileReader(System.IO.Stream p0, bool p1) { }
		public virtual void Dispose() { }
		public virtual System.IO.BinaryReader GetCachedPackageFileReader(string p0) { return default; }
	}
	public partial class PivotCacheCreateCommand {
		public PivotCacheCreateCommand() { }
		public PivotCacheCreateCommand(DevExpress.XtraSpreadsheet.Model.DocumentModel p0, DevExpress.XtraSpreadsheet.Model.IErrorHandler p1, DevExpress.XtraSpreadsheet.Model.IPivotCacheSource p2) { }
		public virtual bool Execute() { return default; }
		public static bool Validate(DevExpress.XtraSpreadsheet.Model.IPivotCacheSource p0, object p1, DevExpress.XtraSpreadsheet.Model.IErrorHandler p2) { return default; }
		public virtual dynamic Result { get; set; }
	}
	public partial class ShapePropertiesBase {
		public ShapePropertiesBase() { }
		public virtual dynamic Transform2D { get; set; }
	}
	public partial class WorkbookFormulaWalkerDataModelCase {
		public WorkbookFormulaWalkerDataModelCase() { }
		public WorkbookFormulaWalkerDataModelCase(DevExpress.XtraSpreadsheet.Model.WorkbookDataContext p0) { }
		public virtual dynamic Process(DevExpress.XtraSpreadsheet.Model.ParsedExpression p0) { return default; }
		public virtual void Visit(DevExpress.XtraSpreadsheet.Model.ParsedThingArea3d p0) { }
		public virtual void Visit(DevExpress.XtraSpreadsheet.Model.ParsedThingArea3dRel p0) { }
		public virtual void Visit(DevExpress.XtraSpreadsheet.Model.ParsedThingAreaErr3d p0) { }
		public virtual void Visit(DevExpress.XtraSpreadsheet.Model.ParsedThingRef3d p0) { }
		public virtual void Visit(DevExpress.XtraSpreadsheet.Model.ParsedThingRef3dRel p0) { }
		public virtual void Visit(DevExpress.XtraSpreadsheet.Model.ParsedThingErr3d p0) { }
		public virtual void Visit(DevExpress.XtraSpreadsheet.Model.ParsedThingNameX p0) { }
		public virtual void Visit(DevExpress.XtraSpreadsheet.Model.ParsedThingUnknownFuncExt p0) { }
		public virtual dynamic Context { get; set; }
		public virtual bool FormulaChanged { get; set; }
		public virtual bool IsValidFormula { get; set; }
	}
	public enum WorksheetNameError {
		None,
		ExceedAllowedLength,
		Blank,
		Duplicate,
		ContainsProhibitedCharacters,
		StartOrEndWithSingleQuote,
	}
}
