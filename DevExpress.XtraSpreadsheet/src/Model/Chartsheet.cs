/*
 * A chart sheet shows one chart, either a Chart or a ChartEx, kept outside its drawing collection,
 * and acts as that chart's floating container and offset source. The chart's size comes from the
 * page: CalculateSizeByPage reads paper kind, orientation and margins, ValidateSize caches the
 * result, and GetWidth and GetHeight call it while InvalidSize is set. Index -1 links
 * SetInnerDrawingObject, SelectInnerDrawingObject and GetDrawingObject to that chart. The
 * container's position, size, rotation and anchor setters are empty, so changing the page setup is
 * the only route that changes the chart's size. CopyFrom copies properties and visibility first,
 * then builds a new chart of the source's kind.
 */
#region Using Directives

using System;
using System.Drawing;
using DevExpress.Office;
using DevExpress.Office.Drawing;
using DevExpress.Office.Utils;
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Layout.Engine;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Services;
using DevExpress.XtraSpreadsheet.Utils;
using DevExpress.XtraSpreadsheet.Model.CopyOperation;

#endregion

namespace DevExpress.XtraSpreadsheet.Model {
	#region Chartsheet
	/// <summary>
	/// A sheet holding one chart sized to the printed page; it has no cells, so the anchoring and
	/// offset members return fixed zero positions or do nothing.
	/// </summary>
	public class Chartsheet : InternalSheetBase, IFloatingContainer, ISupportsCopyFrom<Chartsheet>, IAccumulatedOffset {
		#region Fields
		/// <summary>
		/// The one chart this sheet shows; null until SetInnerDrawingObject runs, and null again
		/// after Dispose.
		/// </summary>
		IDrawingObject innerDrawingObject;
		#endregion
		#region InnerDrawingObjectWidth

		/// <summary>
		/// Cached chart width in model units, written only by ValidateSize.
		/// </summary>
		float InnerDrawingObjectWidth { get; set; }

		#endregion
		#region InnerDrawingObjectHeight

		float InnerDrawingObjectHeight { get; set; }

		#endregion
		#region InvalidSize

		/// <summary>
		/// When true, the next width or height query for the inner chart recomputes both cached
		/// sides; ChartsheetProperties sets it again whenever its page settings are invalidated.
		/// </summary>
		protected internal bool InvalidSize { get; set; }

		#endregion
		public Chartsheet(DocumentModel workbook)
			: this(workbook, 0) {
		}
		public Chartsheet(DocumentModel workbook, int sheetId)
			: base(workbook, sheetId) {
			// Selection and properties are both built against this sheet; the properties
			// constructor also creates the view and wires margin and print setup changes back to
			// this sheet.
			SetSheetViewSelection(new ChartsheetViewSelection(this));
			SetProperties(new ChartsheetProperties(this));
			// Size starts invalid so the first width or height request computes it from the page.
			InvalidSize = true;
		}
		public Chartsheet(DocumentModel workbook, string name)
			: this(workbook, 0) {
			SetName(name);
		}
		public Chartsheet(DocumentModel workbook, int sheetId, string name)
			: this(workbook, sheetId) {
			SetName(name);
		}
		/// <summary>
		/// The name is checked through the naming service, when one is registered, before it is
		/// stored.
		/// </summary>
		void SetName(string name) {
			CheckValidName(name);
			SetNameCore(name);
		}
		protected internal void SetInnerDrawingObject(IDrawingObject drawingObject) {
			// The inner chart is kept outside the drawing collection; index -1 marks it, and
			// GetDrawingObject and SelectInnerDrawingObject rely on that value.
			this.innerDrawingObject = drawingObject;
			// ApplyContainer makes this sheet the chart's container, so the chart's size and
			// anchor queries reach the IFloatingContainer members below.
			drawingObject.DrawingObject.ApplyContainer(this);
			drawingObject.SetIndexInCollection(-1);
			// The inner drawing always gets Id 2.
			drawingObject.DrawingObject.Properties.Id = 2;
		}
		protected internal IDrawingObject InnerDrawingObject { get { return innerDrawingObject; } }
		protected internal Chart InnerChart { get { return innerDrawingObject as Chart; } }
		public override SheetType SheetType { get { return SheetType.ChartSheet; } }
		public new ChartsheetProperties Properties { get { return (ChartsheetProperties)base.Properties; } }
		public new ChartsheetViewSelection Selection { get { return (ChartsheetViewSelection)base.Selection; } }
		public ChartsheetView ActiveView { get { return Properties.ChartsheetView; } }
		public override bool IsSelected {
			get { return ActiveView.TabSelected; }
			set { ActiveView.TabSelected = value; }
		}
		internal override IAccumulatedOffset AccumulatedOffset { get { return this; } }
		public object Tag { get; set; }
		/// <summary>
		/// Dereferences InnerDrawingObject directly, so SetInnerDrawingObject must have run first.
		/// </summary>
		public DrawingObjectType GetInnerDrawingObjectType() {
			return InnerDrawingObject.DrawingType;
		}
		protected internal void SelectInnerDrawingObject() {
			// -1 selects the inner chart, not an item of the drawing collection.
			Selection.SetSelectedDrawingIndex(-1);
		}
		public override void Visit(ISheetVisitor visitor) {
			visitor.Visit(this);
		}
		public void CopyFrom(Chartsheet value) {
			CopyFrom(value, false);
		}
		/// <summary>
		/// The source must have an inner drawing; a ChartEx copy never runs the per-sheet copy
		/// operation, and any other drawing type leaves this sheet's inner drawing unchanged.
		/// </summary>
		internal void CopyFrom(Chartsheet value, bool cloneWorkbook) {
			// Properties go first, so the new chart is laid out against the copied page setup.
			Properties.CopyFrom(value.Properties);
			ChangeVisibleStateCore(value.VisibleState);
			// InnerChart casts with as, so an inner ChartEx gives null here and is replaced
			// without being deactivated.
			if (InnerChart != null)
				InnerChart.Deactivate();
			DrawingObjectType type = value.InnerDrawingObject.DrawingType;
			switch (type) {
				case DrawingObjectType.Chart:
					Chart newChart = new Chart(this);
					newChart.CopyFrom(value.InnerChart);
					SetInnerDrawingObject(newChart);
					// A whole-workbook clone skips the per-sheet copy operation; otherwise that
					// operation runs after the new chart is set.
					if (cloneWorkbook)
						break;
					// The operation runs with default worksheet copy options and a fresh
					// source-to-target cache.
					CopyChartsheetOperation operation = new CopyChartsheetOperation(new DevExpress.Spreadsheet.WorksheetCopyOptions(), value, this, new SourceSheetDefinitionToTargetCache());
					operation.Execute();
					break;
				case DrawingObjectType.ChartEx:
					ChartEx source = (ChartEx)value.InnerDrawingObject;
					// The new ChartEx is given the source's namespace table before its content is
					// copied.
					ChartEx newChartEx = new ChartEx(this, source.NamespaceTable);
					newChartEx.CopyFrom(source);
					SetInnerDrawingObject(newChartEx);
					break;
			}
		}
		protected override void RenameCore(string newName) {
			// Renaming to the same name in another letter case skips validation, so the sheet does
			// not clash with its own name; null or empty names are always checked.
			if (string.IsNullOrEmpty(newName) || string.Compare(newName, Name, StringComparison.CurrentCultureIgnoreCase) != 0)
				CheckValidName(newName);
			base.RenameCore(newName);
		}
		protected internal override void CheckValidName(string sheetName) {
			IChartsheetNameCreationService service = Workbook.GetService<IChartsheetNameCreationService>();
			// With no naming service registered, names are not checked.
			if (service == null)
				return;
			CheckValidNameCore(sheetName, service);
		}
		/// <summary>
		/// With no naming service the sheet keeps its current name.
		/// </summary>
		protected internal void GenerateSheetName() {
			IChartsheetNameCreationService service = Workbook.GetService<IChartsheetNameCreationService>();
			if (service == null)
				return;
			// The generated name avoids those already used by chart sheets in this workbook.
			SetNameCore(GenerateSheetNameCore(service, Workbook.Chartsheets.GetSheetNames()));
		}
		/// <summary>
		/// Once the inner drawing is disposed and cleared, width and height queries return 0 and
		/// Locks returns null.
		/// </summary>
		public void Dispose() {
			if (innerDrawingObject != null) {
				((IDisposable)innerDrawingObject).Dispose();
				innerDrawingObject = null;
			}
		}
		Size CalculateSizeByPage() {
			// The paper size is in twips and is converted with the workbook's unit converter
			// before margins are subtracted.
			Size paperSize = Workbook.UnitConverter.TwipsToModelUnits(PaperSizeCalculator.CalculatePaperSize(Properties.PrintSetup.PaperKind));
			// Landscape swaps the sides only when the paper is portrait-shaped, so a paper size
			// that is already wide is left as is.
			if (Properties.PrintSetup.Orientation == ModelPageOrientation.Landscape && paperSize.Width < paperSize.Height) {
				int temp = paperSize.Height;
				paperSize.Height = paperSize.Width;
				paperSize.Width = temp;
			}
			Margins margins = Properties.Margins;
			// Margins plus a fixed 168 model units are taken from each dimension; for example, a
			// width of 15840 with 1000 units of margin on each side gives 13672.
			paperSize.Width -= margins.Left + margins.Right + 168; 
			paperSize.Height -= margins.Top + margins.Bottom + 168;
			return paperSize;
		}
		/// <summary>
		/// Both sides come from one page computation, and the flag is cleared only after both are
		/// stored.
		/// </summary>
		void ValidateSize() {
			Size size = CalculateSizeByPage();
			InnerDrawingObjectHeight = size.Height;
			InnerDrawingObjectWidth = size.Width;
			InvalidSize = false;
		}
		/// <summary>
		/// Scroll info may be absent; when present it is only marked invalid here.
		/// </summary>
		protected internal void InvalidateScrollInfo() {
			ChartsheetScrollInfo info = Selection.ScrollInfo;
			if (info != null)
				info.IsValid = false;
		}
		#region IFloatingContainer Members
		/// <summary>
		/// The getter returns null without an inner drawing; the setter copies only NoChangeAspect
		/// and ignores a null value or a missing inner drawing.
		/// </summary>
		ISupportsNoChangeAspect IFloatingContainer.Locks {
			get {
				if (InnerDrawingObject == null)
					return null;
				return InnerDrawingObject.DrawingObject.Locks;
			}
			set {
				if (value != null && InnerDrawingObject != null)
					InnerDrawingObject.DrawingObject.Locks.NoChangeAspect = value.NoChangeAspect;
			}
		}
		/// <summary>
		/// The chart reports absolute anchoring but two-cell resizing; the matching setters ignore
		/// the value.
		/// </summary>
		AnchorType IFloatingContainer.GetAnchorType(DrawingObject drawingObject) {
			return AnchorType.Absolute;
		}
		void IFloatingContainer.SetAnchorType(DrawingObject drawingObject, AnchorType value) { }
		AnchorType IFloatingContainer.GetResizingBehavior(DrawingObject drawingObject) {
			return AnchorType.TwoCell;
		}
		void IFloatingContainer.SetResizingBehavior(DrawingObject drawingObject, AnchorType value) { }
		/// <summary>
		/// Anchor data is built from this sheet and its current locks.
		/// </summary>
		AnchorData IFloatingContainer.GetAnchorData(DrawingObject drawingObject) {
			return new AnchorData(this, ((IFloatingContainer)this).Locks);
		}
		void IFloatingContainer.MoveOnDrag(DrawingObject drawingObject, float angleInDegrees, float offsetY, float offsetX) { }
		/// <summary>
		/// Both range notifications go to InnerChart, which is set only when the inner drawing is a
		/// Chart.
		/// </summary>
		public void OnRangeRemoving(RemoveRangeNotificationContext context) {
			this.InnerChart.OnRangeRemoving(context);
		}
		public void OnRangeInserting(InsertRangeNotificationContext context) {
			this.InnerChart.OnRangeInserting(context);
		}
		AnchorType IFloatingContainer.GetResizingAnchorType() {
			return AnchorType.Absolute;
		}
		/// <summary>
		/// From passes the zero X and Y coordinates; To passes the chart's width and height in the
		/// same slots, so a page of 13672 by 9000 gives a To of 13672 and 9000.
		/// </summary>
		AnchorPoint IFloatingContainer.GetFrom(DrawingObject drawingObject) {
			return new AnchorPoint(SheetId, 0, 0, ((IFloatingContainer)this).GetCoordinateX(drawingObject), ((IFloatingContainer)this).GetCoordinateY(drawingObject));
		}
		void IFloatingContainer.SetFrom(DrawingObject drawingObject, AnchorPoint value) { }
		AnchorPoint IFloatingContainer.GetTo(DrawingObject drawingObject) {
			return new AnchorPoint(SheetId, 0, 0, ((IFloatingContainer)this).GetWidth(drawingObject), ((IFloatingContainer)this).GetHeight(drawingObject));
		}
		void IFloatingContainer.SetTo(DrawingObject drawingObject, AnchorPoint value) { }
		float IFloatingContainer.GetHeight(DrawingObject drawingObject) {
			// Only the inner chart has a size; any other drawing gets 0.
			if (InnerDrawingObject == null || drawingObject != InnerDrawingObject.DrawingObject)
				return 0;
			// The size is recomputed lazily, only after something invalidated it.
			if (InvalidSize)
				ValidateSize();
			return InnerDrawingObjectHeight;
		}
		void IFloatingContainer.SetHeight(DrawingObject drawingObject, float value) { }
		float IFloatingContainer.GetWidth(DrawingObject drawingObject) {
			if (InnerDrawingObject == null || drawingObject != InnerDrawingObject.DrawingObject)
				return 0;
			if (InvalidSize)
				ValidateSize();
			return InnerDrawingObjectWidth;
		}
		void IFloatingContainer.SetWidth(DrawingObject drawingObject, float value) { }
		/// <summary>
		/// The chart always sits at coordinate 0 on both axes.
		/// </summary>
		float IFloatingContainer.GetCoordinateX(DrawingObject drawingObject) {
			return 0;
		}
		void IFloatingContainer.SetCoordinateX(DrawingObject drawingObject, float value) { }
		float IFloatingContainer.GetCoordinateY(DrawingObject drawingObject) {
			return 0;
		}
		void IFloatingContainer.SetCoordinateY(DrawingObject drawingObject, float value) { }
		/// <summary>
		/// These editing calls are empty, so moving, scaling or rotating through the container
		/// leaves the chart unchanged.
		/// </summary>
		void IFloatingContainer.SetIndependentWidth(DrawingObject drawingObject, float value) { }
		void IFloatingContainer.SetIndependentHeight(DrawingObject drawingObject, float value) { }
		void IFloatingContainer.Move(DrawingObject drawingObject, float offsetY, float offsetX) { }
		void IFloatingContainer.EnlargeWidth(DrawingObject drawingObject, float scale, bool noChangeAspect) { }
		void IFloatingContainer.EnlargeHeight(DrawingObject drawingObject, float scale, bool noChangeAspect) { }
		void IFloatingContainer.ReduceWidth(DrawingObject drawingObject, float scale, bool noChangeAspect) { }
		void IFloatingContainer.ReduceHeight(DrawingObject drawingObject, float scale, bool noChangeAspect) { }
		void IFloatingContainer.ApplyToDrawingObject(DrawingObject drawingObject) { }
		void IFloatingContainer.SetRotation(DrawingObject drawingObject, int rotation) { }
		void IFloatingContainer.NormalizeAnchorPoints(DrawingObject drawingObject) { }
		void IFloatingContainer.CheckAnchorPoints(DrawingObject drawingObject) { }
		/// <summary>
		/// A chart sheet has no rows or columns, so every width and height here is 0.
		/// </summary>
		float IAccumulatedOffset.GetOneColumnWidth(int columnIndex) {
			return 0;
		}
		float IAccumulatedOffset.GetOneRowHeight(int rowIndex) {
			return 0;
		}
		float IAccumulatedOffset.GetColumnsWidth(int startIndex, int endIndex) {
			return 0;
		}
		float IAccumulatedOffset.GetRowsHeight(int startIndex, int endIndex) {
			return 0;
		}
		float IAccumulatedOffset.CellKeyToWidth(int indexFrom, int indexTo) {
			return 0;
		}
		float IAccumulatedOffset.CellKeyToHeight(int indexFrom, int indexTo) {
			return 0;
		}
		/// <summary>
		/// Position calculations return their input or Empty and never report reaching the end of
		/// the sheet or a needed resize.
		/// </summary>
		PositionPair IAccumulatedOffset.CalculateNewPositionPair(bool calcRow, PositionPair positionPair, float coordinate, out bool reachedEndOfSheet) {
			reachedEndOfSheet = false;
			return positionPair;
		}
		AnchorPoint IAccumulatedOffset.AnchorPointCalculatorCore(AnchorPoint startingPoint, float coordinateX, float coordinateY, out bool needRecalculateSize) {
			needRecalculateSize = false;
			return startingPoint;
		}
		PositionPair IAccumulatedOffset.CalculateColumnPosition(AnchorPoint startingPoint, float coordinateX, out bool reachedEndOfSheet) {
			reachedEndOfSheet = false;
			return PositionPair.Empty;
		}
		PositionPair IAccumulatedOffset.CalculateRowPosition(AnchorPoint startingPoint, float coordinateY, out bool reachedEndOfSheet) {
			reachedEndOfSheet = false;
			return PositionPair.Empty;
		}
		/// <summary>
		/// The pair comes back unchanged, with 0 as the second result value.
		/// </summary>
		CalculateNewPositionPairResult IAccumulatedOffset.MovePositionPair(bool calcRow, PositionPair positionPair, float offset) {
			return new CalculateNewPositionPairResult(positionPair, 0);
		}
		void IAccumulatedOffset.ResetDefaultRowHeight() { }
		#endregion
		public override int GetZOrder(IDrawingObject drawingObject) {
			// The inner chart is always bottommost.
			if (drawingObject == innerDrawingObject)
				return 0;
			// Other drawings get their z-order from the base sheet.
			return base.GetZOrder(drawingObject);
		}
		protected override IDrawingObject GetDrawingObject(int index) {
			// -1 is the index SetInnerDrawingObject gives the inner chart.
			if (index == -1)
				return innerDrawingObject;
			return base.GetDrawingObject(index);
		}
	}
	#endregion
}
