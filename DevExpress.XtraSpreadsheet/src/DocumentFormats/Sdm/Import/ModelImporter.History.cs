/*
 * Rebuilds spreadsheet model state from a binary stream: drawing objects such as charts, shapes,
 * group shapes and form controls, the calculation chain and its precedent R-trees, and the undo
 * history. All of these share the historyTargets dictionary. Readers put each object into it under
 * the integer id taken from the stream through RegisterHistoryTarget, and later reads resolve ids
 * back to objects through IHistoryReader.GetObject. An id that has not been registered yet
 * resolves to null, so objects must be read before the chain, the trees or the history items that
 * refer to them. Every method reads fields in one fixed order, so the writer's layout must match
 * exactly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DevExpress.Export;
using DevExpress.Export.Xl;
using DevExpress.Office;
using DevExpress.XtraSpreadsheet.Model;
using ModelChart = DevExpress.XtraSpreadsheet.Model.Chart;
using SystemColor = System.Drawing.Color;
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Import.Xls;
using DevExpress.Office.History;
using DevExpress.Office.Drawing;
using DevExpress.Office.Utils;
using DevExpress.Office.Localization;
using static DevExpress.XtraSpreadsheet.Model.ConditionalFormatting;
using DevExpress.XtraSpreadsheet.Services.Implementation;
using DevExpress.XtraSpreadsheet.Utils.Trees;
using DevExpress.XtraSpreadsheet.Export;
using DevExpress.XtraSpreadsheet.Internal;

namespace DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Import {
	public partial class ModelImporter : IHistoryReader {
		#region ReadObjects
		/// <summary>
		/// The chart is registered under its stream id before its nested parts are read, so later
		/// history items can resolve it. The color map override carries a separate id, which is
		/// read and registered just before its own data.
		/// </summary>
		IDrawingObject ReadChart(Worksheet sheet) {
			int chartId = reader.ReadInt32();
			DrawingObject drawingObject = CreateDrawingObject(sheet);
			ModelChart chart = new ModelChart(drawingObject);
			RegisterHistoryTarget(chartId, chart);
			ReadDrawingObject(chart.DrawingObject);
			chart.SetIndexInitial(reader.ReadInt32());
			chart.SetStyleCore(reader.ReadInt32());
			ReadShapeProperties(chart.ShapeProperties);
			ReadTextProperties(chart.TextProperties);
			ReadPrintSettings(chart.PrintSettings);
			RegisterHistoryTarget(reader.ReadInt32(), chart.ColorMapOverride);
			chart.ColorMapOverride.Read(reader);
			ReadPlotArea(chart.PlotArea);
			ReadSurfaceOptions(chart.Floor);
			ReadSurfaceOptions(chart.SideWall);
			ReadSurfaceOptions(chart.BackWall);
			ReadView3DOptions(chart.View3D);
			ReadTitleOptions(chart.Title);
			ReadLegend(chart.Legend);
			ReadDataTableOptions(chart.DataTable);
			ReadAxisGroup(chart.PrimaryAxes, chart);
			ReadAxisGroup(chart.SecondaryAxes, chart);
			ReadChartViews(chart.Views);
			chart.Antialiasing = (ChartAntialiasing)reader.ReadByte();
			chart.SeriesDirection = (ChartViewSeriesDirection)reader.ReadByte();
			ReadChartPivotFormats(chart);
			ReadChartPivotSource(chart);
			return chart;
		}
		/// <summary>
		/// The text properties block is optional; a leading boolean tells whether it follows.
		/// </summary>
		IDrawingObject ReadShape(Worksheet sheet) {
			int shapeId = reader.ReadInt32();
			DrawingObject drawingObject = CreateDrawingObject(sheet);
			ModelShape shape = new ModelShape(drawingObject);
			RegisterHistoryTarget(shapeId, shape);
			ReadDrawingObject(shape.DrawingObject);
			shape.SetIndexInitial(reader.ReadInt32());
			ReadShapeProperties(shape.ShapeProperties);
			ReadShapeStyle(shape.ShapeStyle);
			bool hasProps = reader.ReadBoolean();
			if (hasProps)
				ReadTextProperties(shape.TextProperties);
			return shape;
		}
		/// <summary>
		/// Nested drawing objects are read recursively while this group is on top of the
		/// groupShapes stack. Popping in finally keeps the stack balanced even if a nested read
		/// throws.
		/// </summary>
		IDrawingObject ReadGroupShape(Worksheet sheet) {
			int groupShapeId = reader.ReadInt32();
			DrawingObject drawingObject = CreateDrawingObject(sheet);
			GroupShape groupShape = new GroupShape(drawingObject);
			RegisterHistoryTarget(groupShapeId, groupShape);
			ReadDrawingObject(groupShape.DrawingObject);
			groupShape.SetIndexInitial(reader.ReadInt32());
			ReadGroupShapeProperties(groupShape.GroupShapeProperties);
			groupShapes.Push(groupShape);
			try {
				ReadDrawingObjectsCore(sheet);
			} finally {
				groupShapes.Pop();
			}
			return groupShape;
		}
		/// <summary>
		/// Two ids are read up front, one for the shape and one for its drawing container, and both
		/// are registered so history can address either.
		/// </summary>
		IDrawingObject ReadConnectionShape(Worksheet sheet) {
			int connectionShapeId = reader.ReadInt32();
			int containerId = reader.ReadInt32();
			DrawingObject drawingObject = CreateDrawingObject(sheet);
			ConnectionShape connectionShape = new ConnectionShape(drawingObject);
			RegisterHistoryTarget(connectionShapeId, connectionShape);
			RegisterHistoryTarget(containerId, connectionShape.DrawingObject.Container);
			ReadDrawingObject(connectionShape.DrawingObject);
			connectionShape.SetIndexInitial(reader.ReadInt32());
			ReadConnectionShapeProperties(connectionShape.ShapeProperties);
			ReadShapeStyle(connectionShape.ShapeStyle);
			// Each connection end is optional; when its flag is set, two Int32 values follow and
			// are passed to the connect call.
			bool tmp = reader.ReadBoolean();
			if (tmp)
				connectionShape.StartConnectCore(reader.ReadInt32(), reader.ReadInt32());
			tmp = reader.ReadBoolean();
			if (tmp)
				connectionShape.EndConnectCore(reader.ReadInt32(), reader.ReadInt32());
			return connectionShape;
		}
		/// <summary>
		/// The properties object is created before the control and handed to the factory. Its
		/// contents are read only after the shape and text data, because that is their place in the
		/// stream.
		/// </summary>
		IDrawingObject ReadFormControl(Worksheet sheet) {
			int formControlId = reader.ReadInt32();
			FormControlType formControlType = (FormControlType)reader.ReadByte();
			DrawingObject drawingObject = CreateDrawingObject(sheet);
			FormControlProperties properties = new FormControlProperties(sheet.Workbook);
			FormControlBase formControl = CreateFormControl(formControlType, drawingObject, sheet, properties);
			RegisterHistoryTarget(formControlId, formControl);
			ReadDrawingObject(formControl.DrawingObject);
			formControl.SetIndexInitial(reader.ReadInt32());
			ReadShapeProperties(formControl.ShapeProperties);
			bool hasProps = reader.ReadBoolean();
			if (hasProps)
				ReadTextProperties(formControl.TextProperties);
			ReadFormControlProperties(properties, sheet);
			// The cast holds because CreateFormControl builds an ActiveXFormControl for this type.
			if (formControlType == FormControlType.ActiveX)
				ReadActiveXFormControl((ActiveXFormControl)formControl);
			return formControl;
		}
		IDrawingObject ReadSmartArt(Worksheet sheet) {
			int smartArtId = reader.ReadInt32();
			DrawingObject drawingObject = CreateDrawingObject(sheet);
			SmartArtDiagram diagram = new SmartArtDiagram(drawingObject);
			RegisterHistoryTarget(smartArtId, diagram);
			ReadDrawingObject(diagram.DrawingObject);
			diagram.SetIndexInitial(reader.ReadInt32());
			// The three part strings come first, then a count-prefixed list of data part
			// name/value pairs, two extension strings, and a count-prefixed list of name/image
			// pairs.
			diagram.ColorsPart = ReadUnicodeString();
			diagram.LayoutPart = ReadUnicodeString();
			diagram.StylesPart = ReadUnicodeString();
			int dataCount = reader.ReadInt32();
			for (int i = 0; i < dataCount; i++)
				diagram.DataParts.Add(ReadUnicodeString(), ReadUnicodeString());
			diagram.DataModelExtensionMinVersion = ReadUnicodeString();
			diagram.DataModelExtensionPart = ReadUnicodeString();
			dataCount = reader.ReadInt32();
			for (int i = 0; i < dataCount; i++)
				diagram.Images.Add(ReadUnicodeString(), ReadOfficeImage());
			return diagram;
		}
		IDrawingObject ReadSlicerFloatingObject(Worksheet sheet) {
			int floatingObjectId = reader.ReadInt32();
			DrawingObject drawingObject = CreateDrawingObject(sheet);
			// The slicer is passed as null; only the drawing object data and the index are read
			// here.
			SlicerFloatingObject slicerFloatingObject = new SlicerFloatingObject(drawingObject, (Slicer)null);
			RegisterHistoryTarget(floatingObjectId, slicerFloatingObject);
			ReadDrawingObject(slicerFloatingObject.DrawingObject);
			slicerFloatingObject.SetIndexInitial(reader.ReadInt32());
			return slicerFloatingObject;
		}
		IDrawingObject ReadChartEx(DevExpress.XtraSpreadsheet.Model.Worksheet sheet) {
			int chartExId = reader.ReadInt32();
			DrawingObject drawingObject = CreateDrawingObject(sheet);
			DevExpress.XtraSpreadsheet.Model.ChartEx chartEx = new DevExpress.XtraSpreadsheet.Model.ChartEx(drawingObject);
			RegisterHistoryTarget(chartExId, chartEx);
			ReadDrawingObject(chartEx.DrawingObject);
			chartEx.SetIndexInitial(reader.ReadInt32());
			chartEx.ImportedFromOldVersion = reader.ReadBoolean();
			chartEx.ChartPart = ReadUnicodeString();
			chartEx.StylesPart = ReadUnicodeString();
			chartEx.ColorsPart = ReadUnicodeString();
			// Namespace entries are count-prefixed pairs of strings added to NamespaceTable; a
			// count of 0 adds none.
			int nsCount = reader.ReadInt32();
			for (int i = 0; i < nsCount; i++)
				chartEx.NamespaceTable.Add(ReadUnicodeString(), ReadUnicodeString());
			return chartEx;
		}
		IDrawingObject ReadSimpleTextBox(Worksheet sheet) {
			int textBoxId = reader.ReadInt32();
			DrawingObject drawingObject = CreateDrawingObject(sheet);
			SimpleTextBox simpleTextBox = new SimpleTextBox(drawingObject);
			RegisterHistoryTarget(textBoxId, simpleTextBox);
			ReadDrawingObject(simpleTextBox.DrawingObject);
			simpleTextBox.SetIndexInitial(reader.ReadInt32());
			bool hasProps = reader.ReadBoolean();
			if (hasProps)
				ReadTextProperties(simpleTextBox.TextProperties);
			return simpleTextBox;
		}
		/// <summary>
		/// Maps the type byte read from the stream to a concrete control class; any value outside
		/// the listed cases yields null.
		/// </summary>
		FormControlBase CreateFormControl(FormControlType formControlType, DrawingObject drawingObject, Worksheet sheet, FormControlProperties properties) {
			switch (formControlType) {
				case FormControlType.Button:
					return new ButtonFormControl(drawingObject, sheet, properties);
				case FormControlType.ComboBox:
					return new ComboBoxFormControl(drawingObject, sheet, properties);
				case FormControlType.CheckBox:
					return new CheckBoxFormControl(drawingObject, sheet, properties);
				case FormControlType.SpinButton:
					return new SpinButtonFormControl(drawingObject, sheet, properties);
				case FormControlType.ListBox:
					return new ListBoxFormControl(drawingObject, sheet, properties);
				case FormControlType.OptionButton:
					return new OptionButtonFormControl(drawingObject, sheet, properties);
				case FormControlType.GroupBox:
					return new GroupBoxFormControl(drawingObject, sheet, properties);
				case FormControlType.Label:
					return new LabelFormControl(drawingObject, sheet, properties);
				case FormControlType.ScrollBar:
					return new ScrollBarFormControl(drawingObject, sheet, properties);
				case FormControlType.ActiveX:
					return new ActiveXFormControl(drawingObject, sheet, properties);
				default:
					return null;
			}
		}
		/// <summary>
		/// The properties get their own history id, separate from the control's id. The scalar
		/// fields follow in a fixed order.
		/// </summary>
		void ReadFormControlProperties(FormControlProperties properties, Worksheet worksheet) {
			RegisterHistoryTarget(reader.ReadInt32(), properties);
			properties.ObjectType = (ObjectType)reader.ReadByte();
			properties.PackedValues = reader.ReadInt32();
			properties.Checked = (CheckedState)reader.ReadByte();
			properties.DropLines = reader.ReadInt32();
			properties.DropStyle = (DropStyle)reader.ReadByte();
			properties.DX = reader.ReadInt32();
			properties.Increment = reader.ReadInt32();
			properties.Min = reader.ReadInt32();
			properties.Max = reader.ReadInt32();
			properties.Value = reader.ReadInt32();
			properties.Page = reader.ReadInt32();
			properties.Selection = reader.ReadInt32();
			properties.SelectionType = (SelectionType)reader.ReadByte();
			properties.TextHAlign = (XlHorizontalAlignment)reader.ReadByte();
			properties.TextVAlign = (XlVerticalAlignment)reader.ReadByte();
			properties.ClipboardFormat = (ClipboardFormat)reader.ReadByte();
			ReadVmlMultiSelectedItems(properties.SelectedItems);
			properties.AltText = ReadUnicodeString();
			// The worksheet is pushed as the current one on its DataContext while the three
			// formula expressions are read, and popped in finally so the context stack is restored
			// even if a read throws. A null worksheet skips both push and pop.
			if (worksheet != null)
				worksheet.DataContext.PushCurrentWorksheet(worksheet);
			try {
				properties.FormulaMacro = ReadNullableExpressionBinary();
				properties.LinkedFormula = ReadNullableExpressionBinary();
				properties.ListItemsSourceRangeFormula = ReadNullableExpressionBinary();
			}
			finally {
				if (worksheet != null)
					worksheet.DataContext.PopCurrentWorksheet();
			}
			properties.Image = ReadNullableOfficeImage();
		}
		void ReadActiveXFormControl(ActiveXFormControl control) {
			control.ObjectId = reader.ReadInt32();
			ActiveXControlData data = control.ControlData;
			data.ClassId = ReadUnicodeString();
			data.ClassName = ReadUnicodeString();
			data.License = ReadUnicodeString();
			data.Persistence = (ActiveXPersistenceStyle)reader.ReadByte();
			// The binary content is optional: a flag, then an Int32 length, then exactly that many
			// bytes.
			bool hasBinary = reader.ReadBoolean();
			if (hasBinary) {
				int binaryLength = reader.ReadInt32();
				data.BinaryContent = reader.ReadBytes(binaryLength);
			}
			ReadActiveXObjectProperties(data.ObjectProperties);
		}
		/// <summary>
		/// Clears the target list first, so the stream's entries replace whatever was there. Nested
		/// font objects call back into this method for their own properties, so the structure can
		/// nest to any depth.
		/// </summary>
		void ReadActiveXObjectProperties(List<ActiveXObjectProperty> collection) {
			collection.Clear();
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				ActiveXObjectProperty item = new ActiveXObjectProperty();
				item.Name = ReadUnicodeString();
				item.Value = ReadUnicodeString();
				// The font and picture blocks each sit behind their own flag and are read only
				// when present.
				bool hasFont = reader.ReadBoolean();
				if (hasFont)
					ReadActiveXFontObject(item.Font);
				bool hasPicture = reader.ReadBoolean();
				if (hasPicture)
					ReadActiveXPictureObject(item.Picture);
				collection.Add(item);
			}
		}
		void ReadActiveXFontObject(ActiveXFontObject fontObject) {
			fontObject.Persistence = (ActiveXPersistenceStyle)reader.ReadByte();
			bool hasBinary = reader.ReadBoolean();
			if (hasBinary) {
				int binaryLength = reader.ReadInt32();
				fontObject.BinaryContent = reader.ReadBytes(binaryLength);
			}
			ReadActiveXObjectProperties(fontObject.ObjectProperties);
		}
		void ReadActiveXPictureObject(ActiveXPictureObject pictureObject) {
			bool hasBinary = reader.ReadBoolean();
			if (hasBinary) {
				int binaryLength = reader.ReadInt32();
				pictureObject.BinaryContent = reader.ReadBytes(binaryLength);
			}
		}
		#endregion

		#region Calculation Chain
		/// <summary>
		/// Cell ids are read until the int.MaxValue sentinel. Each id is resolved through the
		/// history targets and added in stream order after Reset, so an unregistered id adds a null
		/// entry.
		/// </summary>
		void ImportCalculationChain() {
			ReadPartHeader("CalculationChain", 1);
			CellsChain chain = model.CalculationChain.CellsChain;
			chain.Reset();
			int id = reader.ReadInt32();
			while (id != int.MaxValue) {
				ICell cell = HistoryReader.GetObject(id) as ICell;
				chain.Add(cell);
				id = reader.ReadInt32();
			}
		}
		/// <summary>
		/// A count of 0 returns at once. Otherwise the trees are loaded only when the model's
		/// calculation logic is ChainBasedCalculationLogic.
		/// </summary>
		void ImportDependenciesTree() {
			ReadPartHeader("DependenciesTree", 1);
			int precedentsTreesCount = reader.ReadInt32();
			if (precedentsTreesCount == 0)
				return;
			ChainBasedCalculationLogic chainBasedLogic = model.CalculationChain.CalculationLogic as ChainBasedCalculationLogic;
			if (chainBasedLogic != null)
				ImportDependenciesTreeCore(precedentsTreesCount, chainBasedLogic);
		}
		/// <summary>
		/// Each tree is keyed by the sheet id read before it. The calculation state byte comes
		/// after all trees have been read.
		/// </summary>
		void ImportDependenciesTreeCore(int precedentsTreesCount, ChainBasedCalculationLogic chainBasedLogic) {
			for (int i = 0; i < precedentsTreesCount; i++) {
				int sheetId = reader.ReadInt32();
				CellPrecedentsRTree rTree = ReadCellPrecedentsRTree();
				chainBasedLogic.PrecedentsTrees.Add(sheetId, rTree);
			}
			chainBasedLogic.CalculationState = (CalculationState)reader.ReadByte();
		}
		/// <summary>
		/// The single-cell precedents dictionary is filled first and the inner R-tree second,
		/// matching the stream order.
		/// </summary>
		CellPrecedentsRTree ReadCellPrecedentsRTree() {
			CellPrecedentsRTree rTree = new CellPrecedentsRTree();
			ImportCellSinglePrecedents(rTree.CellSinglePrecedents);
			ImportRTree(rTree.InnerTree);
			return rTree;
		}
		/// <summary>
		/// Dictionary.Add throws ArgumentException if the stream holds the same key twice.
		/// </summary>
		void ImportCellSinglePrecedents(Dictionary<CellKey, IChainPrecedent> cellSinglePrecedents) {
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				CellKey key = ReadCellKey();
				IChainPrecedent value = ReadIChainPrecedent();
				cellSinglePrecedents.Add(key, value);
			}
		}
		/// <summary>
		/// The key is rebuilt straight from its packed 64-bit value.
		/// </summary>
		CellKey ReadCellKey() {
			return new CellKey(reader.ReadInt64());
		}
		/// <summary>
		/// The leading type byte selects the precedent kind: 0 cell, 1 range, 2 shared formula, 3
		/// shared formula enlarged range, 4 array formula range, 5 list. Any other value throws
		/// InvalidDataException.
		/// </summary>
		IChainPrecedent ReadIChainPrecedent() {
			byte type = reader.ReadByte();
			if (type == 4)
				return ReadChainPrecedentArrayFormula();
			if (type == 0)
				return ReadChainPrecedentCell();
			if (type == 5)
				return ReadChainPrecedentList();
			if (type == 1)
				return ReadChainPrecedentRange();
			if (type == 2)
				return ReadChainPrecedentSharedFormula();
			if (type == 3)
				return ReadChainPrecedentSharedFormulaEnlargedRange();
			throw new InvalidDataException();
		}
		/// <summary>
		/// The range is read before the shared formula id, and the formula is resolved through the
		/// history targets, giving null if the id was not registered.
		/// </summary>
		IChainPrecedent ReadChainPrecedentSharedFormulaEnlargedRange() {
			CellRange range = ReadCellRangeWithSheet();
			int id = reader.ReadInt32();
			SharedFormula sharedFormula = HistoryReader.GetObject(id) as SharedFormula;
			return new SharedFormulaEnlargedRangeChainPrecedent(sharedFormula, range);
		}
		/// <summary>
		/// The shared formula object itself is returned as the precedent.
		/// </summary>
		IChainPrecedent ReadChainPrecedentSharedFormula() {
			int id = reader.ReadInt32();
			return (HistoryReader.GetObject(id) as SharedFormula);
		}
		IChainPrecedent ReadChainPrecedentRange() {
			CellRange range = ReadCellRangeWithSheet();
			return new RangeChainPrecedent(range);
		}
		/// <summary>
		/// A list holds a count followed by that many precedents, each read recursively, so lists
		/// may contain other lists.
		/// </summary>
		IChainPrecedent ReadChainPrecedentList() {
			int count = reader.ReadInt32();
			ChainPrecedentList chainPrecedentList = new ChainPrecedentList();
			for (int i = 0; i < count; i++) {
				IChainPrecedent precedent = ReadIChainPrecedent();
				chainPrecedentList.InnerList.Add(precedent);
			}
			return chainPrecedentList;
		}
		/// <summary>
		/// The precedent is the registered cell object itself; an unknown id yields null.
		/// </summary>
		IChainPrecedent ReadChainPrecedentCell() {
			int id = reader.ReadInt32();
			return (HistoryReader.GetObject(id) as ICell);
		}
		IChainPrecedent ReadChainPrecedentArrayFormula() {
			CellRange range = ReadCellRangeWithSheet();
			return new ArrayFormulaRangeChainPrecedent(range);
		}
		/// <summary>
		/// Count is taken from the stream rather than recomputed from the nodes. The root is read
		/// with no parent.
		/// </summary>
		void ImportRTree(RTree2D<IChainPrecedent> innerTree) {
			innerTree.Count = reader.ReadInt32();
			innerTree.Root = ReadRtreeNode(null);
		}
		/// <summary>
		/// Nodes are stored depth first: a presence flag, then the kind flag, child count, bounds,
		/// and the dependence flag, read in that order for every node. Entries then carry a
		/// precedent. Inner nodes read childrenAmount children recursively, each linked back to
		/// this node through Parent. For example, an inner node with childrenAmount 2 reads two
		/// full subtrees before returning.
		/// </summary>
		Node ReadRtreeNode(Node parent) {
			bool hasNode = reader.ReadBoolean();
			if (!hasNode)
				return null;
			bool isEntry = reader.ReadBoolean();
			int childrenAmount = reader.ReadInt32();
			int x = reader.ReadInt32();
			int y = reader.ReadInt32();
			int width = reader.ReadInt32();
			int height = reader.ReadInt32();
			bool hasDependence = reader.ReadBoolean();
			Node node;
			if (isEntry) {
				IChainPrecedent obj = ReadIChainPrecedent();
				node = new Entry<IChainPrecedent>(x, y, width, height, obj);
			}
			else {
				node = new Node(x, y, width, height, hasDependence);
				for (int i = 0; i < childrenAmount; i++)
					node.Children.Add(ReadRtreeNode(node));
			}
			node.Parent = parent;
			return node;
		}
		#endregion

		#region Properties
		public ModelImporterOptions Options { get { return options; } }
		#endregion

		#region Internal Properties
		/// <summary>
		/// Created lazily on first use and bound to this importer, which it receives as its reader.
		/// </summary>
		internal HistoryItemFactory HistoryFactory {
			get {
				if (historyFactory == null)
					historyFactory = new HistoryItemFactory(model, this);
				return historyFactory;
			}
		}
		/// <summary>
		/// The id-to-reader table is built on first access by CreateObjectReaders.
		/// </summary>
		Dictionary<int, Action> ObjectReaders {
			get {
				if (objectReaders == null)
					CreateObjectReaders();
				return objectReaders;
			}
		}
		internal Dictionary<int, object> HistoryTargets { get { return historyTargets; } }
		#endregion

		#region Internal Properties
		IHistoryReader HistoryReader { get { return this; } }
		#endregion

		#region History Objects
		/// <summary>
		/// History is cleared before any check, so it ends up empty when the stream has none or
		/// when Options.ImportHistory is off. Items whose type key is negative come back null and
		/// are skipped. The stored indices are clamped to the last real item. For example, if the
		/// stream records 5 items, one is skipped, and currentIndex is 4, then Count is 4 and
		/// CurrentIndex becomes 3. With no items added, both indices become -1.
		/// </summary>
		void ImportHistory() {
			ReadPartHeader("History", 1);
			model.History.Clear();
			bool hasHistory = reader.ReadBoolean();
			if (!hasHistory || !Options.ImportHistory)
				return;
			DocumentHistory history = model.History;
			bool modelModified = reader.ReadBoolean();
			int currentIndex = reader.ReadInt32();
			int unmodifiedIndex = reader.ReadInt32();
			int count = reader.ReadInt32();
			IHistoryReader historyReader = this;
			for (int i = 0; i < count; i++) {
				HistoryItem item = historyReader.CreateHistoryItem();
				if (item == null) continue;
				item.Read(historyReader);
				history.Items.Add(item);
			}
			history.CurrentIndex = Math.Min(currentIndex, history.Count - 1);
			history.UnmodifiedIndex = Math.Min(unmodifiedIndex, history.Count - 1);
			// Modified is assigned last, after the items and indices are in place.
			history.Modified = modelModified;
		}
		/// <summary>
		/// Negative ids and null objects are ignored. A repeated id replaces the object registered
		/// earlier.
		/// </summary>
		void RegisterHistoryTarget(int id, object obj) {
			if (id < 0 || obj == null) return;
			HistoryTargets[id] = obj;
		}
		Worksheet GetTargetWorksheet() {
			int id = reader.ReadInt32();
			return model.Sheets.GetById(id);
		}
		/// <summary>
		/// A negative sheet id stands for no sheet and returns null without a lookup.
		/// </summary>
		Worksheet GetTargetWorksheetOrNull() {
			int sheetId = reader.ReadInt32();
			Worksheet sheet = null;
			if (sheetId >= 0)
				sheet = model.Sheets.GetById(sheetId);
			return sheet;
		}
		/// <summary>
		/// The lookup goes through SheetOrderCollection, not Sheets, so it resolves by id across
		/// that collection.
		/// </summary>
		InternalSheetBase GetTargetSheetBase() {
			int id = reader.ReadInt32();
			return model.SheetOrderCollection.GetById(id);
		}
		/// <summary>
		/// The id is resolved from the history targets; anything registered under it that is not an
		/// IChart gives null.
		/// </summary>
		DevExpress.XtraSpreadsheet.Model.IChart GetParentChart() {
			int id = reader.ReadInt32();
			return HistoryReader.GetObject(id) as DevExpress.XtraSpreadsheet.Model.IChart;
		}
		ISupportsInvalidate GetNotifyTarget() {
			int id = reader.ReadInt32();
			return HistoryReader.GetObject(id) as ISupportsInvalidate;
		}
		#endregion

		#region IHistoryReader Members
		/// <summary>
		/// A negative lookup key ends the item with nothing more read and returns null. Otherwise a
		/// row and a column index follow, and the factory builds the item from the key and
		/// position.
		/// </summary>
		HistoryItem IHistoryReader.CreateHistoryItem() {
			int lookupKey = reader.ReadInt32();
			if (lookupKey >= 0) {
				int rowIndex = reader.ReadInt32();
				int columnIndex = reader.ReadInt32();
				return HistoryFactory.Create(lookupKey, rowIndex, columnIndex);
			}
			return null;
		}
		/// <summary>
		/// Ids with no registered object return null rather than throwing.
		/// </summary>
		object IHistoryReader.GetObject(int id) {
			object result;
			if (historyTargets.TryGetValue(id, out result))
				return result;
			return null;
		}
		bool IHistoryReader.ReadBoolean() {
			return reader.ReadBoolean();
		}
		byte IHistoryReader.ReadByte() {
			return reader.ReadByte();
		}
		/// <summary>
		/// The history reader's primitive methods pass straight through to the underlying stream
		/// reader. Byte arrays and strings go through this importer's own array and Unicode string
		/// routines, so history items read them in the same format as the rest of the stream.
		/// </summary>
		byte[] IHistoryReader.ReadBytes() {
			return ReadByteArray();
		}
		double IHistoryReader.ReadDouble() {
			return reader.ReadDouble();
		}
		short IHistoryReader.ReadInt16() {
			return reader.ReadInt16();
		}
		int IHistoryReader.ReadInt32() {
			return reader.ReadInt32();
		}
		long IHistoryReader.ReadInt64() {
			return reader.ReadInt64();
		}
		float IHistoryReader.ReadSingle() {
			return reader.ReadSingle();
		}
		string IHistoryReader.ReadString() {
			return ReadUnicodeString();
		}
		void IHistoryReader.ReadObject(object obj) {
		}
		/// <summary>
		/// Type keys are read until the -1 sentinel. Each key selects a reader action that consumes
		/// its own object data and registers the object. A key with no reader throws, because the
		/// rest of the stream cannot be located without knowing that object's layout. Nothing is
		/// read when the stream has no objects or history import is off.
		/// </summary>
		void ImportHistoryObjects() {
			ReadPartHeader("HistoryObjects", 1);
			bool hasObjects = reader.ReadBoolean();
			if (!hasObjects || !Options.ImportHistory)
				return;
			int objKey = reader.ReadInt32();
			while (objKey != -1) {
				Action readAction;
				if (ObjectReaders.TryGetValue(objKey, out readAction))
					readAction();
				else
					throw new InvalidOperationException("Unknown type code. Unable to read object.");
				objKey = reader.ReadInt32();
			}
		}
		#endregion
	}

}
