/*
 * Reads a workbook's custom UI, custom data, data model and each sheet's content from a sequential
 * binary stream into the spreadsheet model. Each part opens with ReadPartHeader, which is given
 * the part's name and version. Its fields must then be read in exactly the order they appear in
 * the stream. Many objects carry an Int32 id that RegisterHistoryTarget ties to the newly built
 * model object, and many then restore a stored index with SetIndexInitial. ImportWorksheets sends
 * each sheet, in sheet order, to the worksheet or chart sheet reader. These readers descend
 * through nested collections down to single cells, and formulas are parsed while the data context
 * holds the sheet and a current cell.
 */
using System.IO;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Utils;
using DevExpress.Office.Model;
using DevExpress.XtraSpreadsheet.Model.History;
using DevExpress.XtraSpreadsheet.Internal;
using DevExpress.XtraSpreadsheet.Import;
using DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Info;
using DevExpress.Charts.Model;
using DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Export;
using DevExpress.XtraSpreadsheet.Model.HistoryItems;
using DevExpress.Office.History;

namespace DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Import {
	#region ModelImporter
	public partial class ModelImporter : IHistoryReader {
		#region CustomUI
		/// <summary>
		/// Clears the model's custom UI content, then fills it from the stream in fixed order:
		/// three byte arrays, then three counted tables. Each table's count is an Int32 followed by
		/// that many entries.
		/// </summary>
		void ImportCustomUI() {
			ReadPartHeader("CustomUI", 1);
			CustomUIXmlContent content = model.CustomUIXmlContent;
			content.Clear();
			content.RibbonContent2007 = ReadByteArray();
			content.RibbonContent2010 = ReadByteArray();
			content.QuickAccessToolbarContent = ReadByteArray();
			int count = reader.ReadInt32(); 
			for (int i = 0; i < count; i++) {
				// C# evaluates arguments left to right, so the first string read is the key and
				// the second the value; with a count of 2 the stream holds key, value, key, value.
				content.ImageId2007Table.Add(ReadUnicodeString(), ReadUnicodeString());
			}
			count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				content.ImageId2010Table.Add(ReadUnicodeString(), ReadUnicodeString());
			}
			count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				// Each image entry is a name string followed by an image as read by
				// ReadOfficeImage.
				content.Images.Add(ReadUnicodeString(), ReadOfficeImage());
			}
		}
		#endregion
		#region CustomData
		/// <summary>
		/// Replaces rather than merges: the model's custom data is cleared before the counted list
		/// of name and byte-array pairs is added.
		/// </summary>
		void ImportCustomData() {
			ReadPartHeader("CustomData", 1);
			model.CustomData.Clear();
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				// The name is read before the bytes because arguments are evaluated in order.
				CustomData item = new CustomData(ReadUnicodeString(), ReadByteArray());
				model.CustomData.Add(item);
			}
		}
		#endregion

		#region DataModel
		/// <summary>
		/// Clears the data model, then reads its tables, then its relationships, then one trailing
		/// byte array as the raw data; swapping these steps would misread every later field.
		/// </summary>
		void ImportDataModel() {
			ReadPartHeader("DataModel", 1);
			DataModel data = model.DataModel;
			data.Clear(); 
			ReadDataModelTables(data.Tables);
			ReadDataModelRelationships(data.Relationships);
			data.Data = ReadByteArray();
		}
		void ReadDataModelTables(DataModelTableCollection tables) {
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				// These strings come from reader.ReadString, not ReadUnicodeString, so the stream
				// must hold them in the reader's own string format. Each table takes three strings
				// and each relationship four, in constructor argument order.
				DataModelTable table = new DataModelTable(reader.ReadString(), reader.ReadString(), reader.ReadString());
				tables.Add(table);
			}
		}
		void ReadDataModelRelationships(DataModelRelationshipsCollection relationships) {
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				DataModelRelationship relationship = new DataModelRelationship(reader.ReadString(), reader.ReadString(), reader.ReadString(), reader.ReadString());
				relationships.Add(relationship);
			}
		}
		#endregion

		/// <summary>
		/// Walks sheets in SheetOrderCollection order, which must match the order in which sheet
		/// parts appear in the stream. Only worksheets and chart sheets read anything; a sheet of
		/// any other type consumes no bytes.
		/// </summary>
		void ImportWorksheets() {
			SheetOrderCollection sheets = model.SheetOrderCollection;
			int count = sheets.Count;
			for (int i = 0; i < count; i++) {
				InternalSheetBase sheet = sheets[i];
				if (sheet.SheetType == SheetType.Worksheet)
					ImportWorksheet(sheet as Worksheet);
				else if (sheet.SheetType == SheetType.ChartSheet)
					ImportChartsheet(sheet as Chartsheet);
			}
		}
		#region Worksheet
		/// <summary>
		/// Reads one worksheet part. Each step consumes its own section of the stream, so the calls
		/// must stay in this order; for example, columns, array formula ranges and shared formulas
		/// all come before rows and cells.
		/// </summary>
		void ImportWorksheet(Worksheet sheet) {
			ReadPartHeader("Worksheet", 1);
			ReadWorksheetProperties(sheet);
			ReadPageBreaks(sheet.ColumnBreaks);
			ReadPageBreaks(sheet.RowBreaks);
			// The active view, selection and reference-edit selection each read their own data
			// straight from the shared reader.
			sheet.ActiveView.Read(reader);
			sheet.Selection.Read(reader);
			sheet.ReferenceEditSelection.Read(reader);
			ReadColumns(sheet);
			ReadArrayFormulaRanges(sheet);
			ReadSharedFormulas(sheet);
			ReadRows(sheet);
			ReadMergedCells(sheet);
			ReadHyperlinks(sheet);
			ReadComments(sheet);
			ReadProtectedRanges(sheet);
			ReadDataValidations(sheet);
			ReadIgnoredErrors(sheet);
			ReadConditionalFormattings(sheet);
			ReadAutoFilter(sheet);
			ReadTables(sheet);
			ReadCustomCellInplaceEditors(sheet);
			ReadVmlDrawing(sheet);
			ReadDrawingObjects(sheet);
			ReadSparklineGroups(sheet);
			ReadScenarios(sheet);
			ReadPivotTables(sheet);
		}		   
		#endregion
		#region Chartsheet
		/// <summary>
		/// Reads a chart sheet: properties, selection and VML drawing, then one drawing object
		/// whose Int16 type tag chooses between Chart and ChartEx. The anchor is read into a fresh
		/// DrawingObject before the tag is examined, so both branches build on it. Any other tag
		/// throws InvalidDataException.
		/// </summary>
		void ImportChartsheet(Chartsheet sheet) {
			ReadPartHeader("Chartsheet", 1);
			ReadChartCheetProperties(sheet);
			sheet.Selection.Read(reader);
			ReadVmlDrawing(sheet);
			// historyId is read here but registered only inside a branch, against the chart object
			// built there.
			DrawingObjectType objectType = (DrawingObjectType)reader.ReadInt16();
			int historyId = reader.ReadInt32();
			DrawingObject drawingObject = new DrawingObject(sheet);
			ReadAnchorData(drawingObject);
			if (objectType == DrawingObjectType.Chart) {
				Chart chart = new Chart(drawingObject);
				// Registered before the nested parts are read, so the history id maps to the chart
				// itself.
				RegisterHistoryTarget(historyId, chart);
				ReadDrawingObject(chart.DrawingObject);
				int index = reader.ReadInt32();
				chart.SetIndexInitial(index);
				int styleIndex = reader.ReadInt32();
				chart.SetStyleCore(styleIndex);
				ReadShapeProperties(chart.ShapeProperties);
				ReadTextProperties(chart.TextProperties);
				ReadPrintSettings(chart.PrintSettings);
				int colorMapIndex = reader.ReadInt32();
				// The color map override has its own history id, which is read just before its
				// data.
				RegisterHistoryTarget(colorMapIndex, chart.ColorMapOverride);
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
				// Antialiasing and series direction are each one byte cast to their enum.
				chart.Antialiasing = (ChartAntialiasing)reader.ReadByte();
				chart.SeriesDirection = (ChartViewSeriesDirection)reader.ReadByte();
				ReadChartPivotFormats(chart); 
				ReadChartPivotSource(chart);
				// The chart is attached to the sheet only after all of its parts have been read.
				sheet.SetInnerDrawingObject(chart);
			}
			else if (objectType == DrawingObjectType.ChartEx) {
				ChartEx chartEx = new ChartEx(drawingObject);
				RegisterHistoryTarget(historyId, chartEx);
				ReadDrawingObject(chartEx.DrawingObject);
				int index = reader.ReadInt32();
				chartEx.SetIndexInitial(index);
				// A ChartEx keeps its chart, styles and colors parts as strings rather than as a
				// model tree, followed by a counted name/value namespace table.
				chartEx.ImportedFromOldVersion = reader.ReadBoolean();
				chartEx.ChartPart = ReadUnicodeString();
				chartEx.StylesPart = ReadUnicodeString();
				chartEx.ColorsPart = ReadUnicodeString();
				int count = reader.ReadInt32();
				for (int i = 0; i < count; i++) {
					string name = ReadUnicodeString();
					string value = ReadUnicodeString();
					chartEx.NamespaceTable.Add(name, value);
				}
				sheet.SetInnerDrawingObject(chartEx);
			}
			else
				throw new InvalidDataException("Incorrect drawing type for chartsheet.");
		}
		#endregion

		#region WorksheetProperties
		/// <summary>
		/// Reads the sheet's size limits and properties. Several sub-objects follow one pattern: an
		/// Int32 history target id registered against the object, then an Int32 index applied with
		/// SetIndexInitial.
		/// </summary>
		void ReadWorksheetProperties(Worksheet sheet) {
			sheet.MaxColumnCount = reader.ReadInt32();
			sheet.MaxRowCount = reader.ReadInt32();
			WorksheetProperties properties = sheet.Properties;
			properties.CodeName = ReadUnicodeString();
			properties.TabColorIndex = reader.ReadInt32();
			int formatPropertiesTargetId = reader.ReadInt32();
			RegisterHistoryTarget(formatPropertiesTargetId, properties.FormatProperties);
			properties.FormatProperties.SetIndexInitial(reader.ReadInt32());
			int marginsTargetId = reader.ReadInt32();
			RegisterHistoryTarget(marginsTargetId, properties.Margins);
			properties.Margins.SetIndexInitial(reader.ReadInt32());
			ReadHeaderFooterOptions(properties.HeaderFooter);
			int protectionTargetId = reader.ReadInt32();
			RegisterHistoryTarget(protectionTargetId, properties.Protection);
			properties.Protection.SetIndexInitial(reader.ReadInt32());
			// A length of 0 or less means there are no printer settings: the property becomes null
			// and no bytes are read. A length of 16 reads exactly 16 bytes.
			int length = reader.ReadInt32();
			if (length > 0)
				properties.PrinterSettings = reader.ReadBytes(length);
			else
				properties.PrinterSettings = null;
			properties.IsDialog = reader.ReadBoolean();
			int groupAndOutlinePropsTargetId = reader.ReadInt32();
			RegisterHistoryTarget(groupAndOutlinePropsTargetId, properties.GroupAndOutlineProperties);
			properties.GroupAndOutlineProperties.SetIndexInitial(reader.ReadInt32());
			int printSetupTargetId = reader.ReadInt32();
			RegisterHistoryTarget(printSetupTargetId, properties.PrintSetup);
			properties.PrintSetup.SetIndexInitial(reader.ReadInt32());
			properties.TransitionOptions.TransitionFormulaEntry = reader.ReadBoolean();
			properties.TransitionOptions.TransitionFormulaEvaluation = reader.ReadBoolean();
		}
		#endregion
		#region HeaderFooterOptions
		/// <summary>
		/// Registers the options and sets their index. Then reads six header/footer strings in
		/// fixed order (first, odd, even), with the header before the footer in each pair; the
		/// pictures follow.
		/// </summary>
		void ReadHeaderFooterOptions(HeaderFooterOptions options) {
			int targetId = reader.ReadInt32();
			RegisterHistoryTarget(targetId, options);
			int index = reader.ReadInt32();
			options.SetIndexInitial(index);
			options.SetFirstHeaderCore(ReadUnicodeString());
			options.SetFirstFooterCore(ReadUnicodeString());
			options.SetOddHeaderCore(ReadUnicodeString());
			options.SetOddFooterCore(ReadUnicodeString());
			options.SetEvenHeaderCore(ReadUnicodeString());
			options.SetEvenFooterCore(ReadUnicodeString());
			ReadHFPictureCollection(options.Pictures);
		}
		/// <summary>
		/// Pictures are created for the sheet that owns the collection and added with AddCore.
		/// </summary>
		void ReadHFPictureCollection(HFPictureCollection collection) {
			int targetId = reader.ReadInt32();
			RegisterHistoryTarget(targetId, collection);
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				HFPicture picture = ReadHFPicture(collection.Sheet);
				collection.AddCore(picture);
			}
		}
		HFPicture ReadHFPicture(InternalSheetBase sheet) {
			// The image is read before the Int16 header/footer type because argument expressions
			// run left to right.
			HFPicture picture = new HFPicture(sheet, ReadOfficeImage(), (HeaderFooterType)reader.ReadInt16());
			int targetId = reader.ReadInt32();
			RegisterHistoryTarget(targetId, picture);
			int index = reader.ReadInt32();
			picture.SetIndexInitial(index);
			picture.Title = ReadUnicodeString();
			// Width, then height, each as a Single.
			picture.SetWidthCore(reader.ReadSingle());
			picture.SetHeightCore(reader.ReadSingle());
			return picture;
		}
		#endregion
		/// <summary>
		/// Page break positions are appended to the collection's inner list without clearing it
		/// first; the same reader serves both column and row breaks.
		/// </summary>
		void ReadPageBreaks(PageBreakCollection collection) {
			int targetId = reader.ReadInt32();
			RegisterHistoryTarget(targetId, collection);
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				int item = reader.ReadInt32();
				collection.InnerList.Add(item);
			}
		}
		#region Columns
		/// <summary>
		/// Clears the column list and rebuilds it from the stream. The column-index cache is reset
		/// afterwards so it cannot still describe the list as it was before.
		/// </summary>
		void ReadColumns(Worksheet sheet) {
			ColumnCollection collection = sheet.Columns;
			int targetId = reader.ReadInt32();
			RegisterHistoryTarget(targetId, collection);
			collection.InnerList.Clear();
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				Column column = ReadColumn(sheet);
				collection.InnerList.Add(column);
			}
			collection.ResetTryGetColumnIndexCache();
		}
		/// <summary>
		/// Each column covers min to max. Its target id comes before the bounds but is registered
		/// only once the column exists, and the three indexes are assigned in info, cell format,
		/// width order.
		/// </summary>
		Column ReadColumn(Worksheet sheet) {
			int targetId = reader.ReadInt32();
			int min = reader.ReadInt32();
			int max = reader.ReadInt32();
			Column column = new Column(sheet, min, max);
			RegisterHistoryTarget(targetId, column);
			column.AssignInfoIndex(reader.ReadInt32());
			column.AssignCellFormatIndex(reader.ReadInt32());
			column.AssignWidthIndex(reader.ReadInt32());
			return column;
		}
		#endregion
		#region Rows
		/// <summary>
		/// Registers the row collection, restores hidden row spans, then reads each stored row by
		/// its index. Each row's cells are read right after its three indexes, so cells are nested
		/// inside their row in the stream.
		/// </summary>
		void ReadRows(Worksheet sheet) {
			IRowCollection rows = sheet.Rows;
			int targetId = reader.ReadInt32();
			RegisterHistoryTarget(targetId, rows);
			ReadRowsVisibility(rows.RowsVisibility);
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				int rowTargetId = reader.ReadInt32();
				int index = reader.ReadInt32();
				Row row = rows[index];
				RegisterHistoryTarget(rowTargetId, row);
				row.AssignInfoIndex(reader.ReadInt32());
				row.AssignCellFormatIndex(reader.ReadInt32());
				row.AssignHeightIndex(reader.ReadInt32());
				ReadCells(row);
			}
		}
		/// <summary>
		/// Each pair is a start and end row index passed with true to OnRowsVisibilityChange; the
		/// pair (3, 5) is one call covering that span. The registered history target is the one the
		/// visibility object returns, not the object itself.
		/// </summary>
		void ReadRowsVisibility(IRowsVisibility rowsVisibility) {
			int targetId = reader.ReadInt32();
			RegisterHistoryTarget(targetId, rowsVisibility.GetHistoryTarget());
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				int startIndex = reader.ReadInt32();
				int endIndex = reader.ReadInt32();
				rowsVisibility.OnRowsVisibilityChange(startIndex, endIndex, true);
			}
		}
		#endregion
		#region Cells
		/// <summary>
		/// Each cell is created for its column index, registered for history and inserted into the
		/// row. Only then are its format, value and formula read.
		/// </summary>
		void ReadCells(Row row) {
			ICellCollection cells = row.Cells;
			int targetId = reader.ReadInt32();
			RegisterHistoryTarget(targetId, cells);
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				int cellTargetId = reader.ReadInt32();
				int cellIndex = reader.ReadInt32();
				ICell cell = cells.CreateNewCell(cellIndex);
				RegisterHistoryTarget(cellTargetId, cell);
				cells.InsertInternal(cell);
				ReadCellCore(cell);
			}
		}
		/// <summary>
		/// Reads the packed format, then the value, then an optional binary formula.
		/// </summary>
		void ReadCellCore(ICell cell) {
			cell.PackedFormat = reader.ReadUInt32();
			// The model's suppress flag is forced off so the read value is assigned. The previous
			// setting is restored in finally, even if reading the value throws.
			bool oldSuppressAssignment = model.SuppressCellValueAssignment;
			model.SuppressCellValueAssignment = false;
			try {
				((ICellBase)cell).AssignValueCore(ReadVariantValue());
			}
			finally {
				model.SuppressCellValueAssignment = oldSuppressAssignment;
			}
			// A formula length of 0 means no formula: no FormulaInfo is made and no mark-up flag
			// is read. For a length of 12, twelve bytes are read, followed by one boolean.
			int binaryFormulaLength = reader.ReadInt32();
			if (binaryFormulaLength > 0) {
				cell.FormulaInfo = new FormulaInfo();
				cell.FormulaInfo.BinaryFormula = reader.ReadBytes(binaryFormulaLength);
				bool markUp = reader.ReadBoolean();
				// When the flag is set, the formula is marked for recalculation through the
				// calculation chain.
				if (markUp)
					cell.FormulaInfo.MarkUpForRecalculationCalcChain();
			}
		}
		#endregion
		#region ArrayFormulaRanges
		/// <summary>
		/// Registers the collection, then adds each stored range with AddInternal.
		/// </summary>
		void ReadArrayFormulaRanges(Worksheet sheet) {
			ArrayFormulaRangesCollection ranges = sheet.ArrayFormulaRanges;
			int targetId = reader.ReadInt32();
			RegisterHistoryTarget(targetId, ranges);
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				ranges.AddInternal(ReadCellRange(sheet));
			}
		}
		#endregion
		#region SharedFormulas
		/// <summary>
		/// The worksheet is pushed on the data context for the whole loop and popped in finally, so
		/// every formula is parsed against this sheet. Each formula is preceded by its Int32 index,
		/// which AddInternal receives as its key.
		/// </summary>
		void ReadSharedFormulas(Worksheet sheet) {
			SharedFormulaCollection sharedFormulas = sheet.SharedFormulas;
			int count = reader.ReadInt32();
			WorkbookDataContext dataContext = model.DataContext;
			dataContext.PushCurrentWorksheet(sheet);
			try {
				for (int i = 0; i < count; i++) {
					int index = reader.ReadInt32();
					SharedFormula sharedFormula = ReadSharedFormula(sheet, dataContext);
					sharedFormulas.AddInternal(index, sharedFormula);
				}
			}
			finally {
				dataContext.PopCurrentWorksheet();
			}
		}
		/// <summary>
		/// The history id comes first, then the range, then the binary expression.
		/// </summary>
		SharedFormula ReadSharedFormula(Worksheet sheet, WorkbookDataContext dataContext) {
			int targetId = reader.ReadInt32();
			CellRange range = ReadCellRange(sheet);
			ParsedExpression formula = null;
			// The expression is read with the current cell set to the range's top-left corner, or
			// to (0, 0) when the range is null. That cell is popped in finally.
			if (range == null)
				dataContext.PushCurrentCell(0, 0);
			else
				dataContext.PushCurrentCell(range.TopLeft);
			try {
				formula = ReadExpressionBinary();
			}
			finally {
				dataContext.PopCurrentCell();
			}
			SharedFormula sharedFormula = new SharedFormula(formula, range);
			RegisterHistoryTarget(targetId, sharedFormula);
			return sharedFormula;
		}
		#endregion
		#region MergedCells
		/// <summary>
		/// Merged ranges carry no history target id; the stream holds only a count and the ranges.
		/// </summary>
		void ReadMergedCells(Worksheet sheet) {
			MergedCellCollection mergedCells = sheet.MergedCells;
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				mergedCells.AddCore(ReadCellRange(sheet));
			}
		}
		#endregion
		#region Hyperlinks
		void ReadHyperlinks(Worksheet sheet) {
			ModelHyperlinkCollection hyperlinks = sheet.Hyperlinks;
			int targetId = reader.ReadInt32();
			RegisterHistoryTarget(targetId, hyperlinks);
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				ModelHyperlink hyperlink = ReadHyperlink(sheet);
				hyperlinks.AddInternal(hyperlink);
			}
		}
		/// <summary>
		/// Fields are read in constructor order: range, URL, absolute flag, text mark, tooltip. The
		/// hyperlink is registered after it is constructed.
		/// </summary>
		ModelHyperlink ReadHyperlink(Worksheet sheet) {
			int targetId = reader.ReadInt32();
			CellRange cellRange = ReadCellRange(sheet);
			string url = ReadUnicodeString();
			bool isAbsolute = reader.ReadBoolean();
			string textMark = ReadUnicodeString();
			string tooltip = ReadUnicodeString();
			ModelHyperlink hyperlink = new ModelHyperlink(sheet, cellRange, url, isAbsolute, textMark, tooltip);
			RegisterHistoryTarget(targetId, hyperlink);
			return hyperlink;
		}
		#endregion
		#region Comments
		void ReadComments(Worksheet sheet) {
			CommentCollection comments = sheet.Comments;
			int targetId = reader.ReadInt32();
			RegisterHistoryTarget(targetId, comments);
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				Comment comment = ReadComment(sheet);
				comments.AddInternal(comment);
			}
		}
		/// <summary>
		/// A comment's position is two Int32 values in constructor order, followed by two initial
		/// offsets and then a counted list of text runs added with AddCore.
		/// </summary>
		Comment ReadComment(Worksheet sheet) {
			int targetId = reader.ReadInt32();
			CellPosition position = new CellPosition(reader.ReadInt32(), reader.ReadInt32());
			int initialLeftColumnOffset = reader.ReadInt32();
			int initialTopRowOffset = reader.ReadInt32();
			Comment comment = new Comment(sheet, position, initialLeftColumnOffset, initialTopRowOffset);
			RegisterHistoryTarget(targetId, comment);
			int runsCount = reader.ReadInt32();
			for (int i = 0; i < runsCount; i++) {
				CommentRun run = ReadCommentRun(sheet);
				comment.Runs.AddCore(run);
			}
			return comment;
		}
		/// <summary>
		/// Each run is its text, then its registration, then its index.
		/// </summary>
		CommentRun ReadCommentRun(Worksheet sheet) {
			int targetId = reader.ReadInt32();
			string text = ReadUnicodeString();
			CommentRun run = new CommentRun(sheet, text);
			RegisterHistoryTarget(targetId, run);
			run.SetIndexInitial(reader.ReadInt32());
			return run;
		}
		#endregion
		#region ProtectedRanges
		/// <summary>
		/// Protected ranges are read without a history target id. After the title, range and
		/// security descriptor come two optional credential blocks, each led by a boolean flag, and
		/// then an optional InnerAccessGranted value.
		/// </summary>
		void ReadProtectedRanges(Worksheet sheet) {
			ModelProtectedRangeCollection protectedRanges = sheet.ProtectedRanges;
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				string title = ReadUnicodeString();
				CellRangeBase cellRange = ReadCellRangeBase(sheet);
				ModelProtectedRange protectedRange = new ModelProtectedRange(title, cellRange);
				protectedRange.SecurityDescriptor = ReadUnicodeString();
				ProtectionCredentials credentials = new ProtectionCredentials();
				bool withPasswordVerifier = reader.ReadBoolean();
				if (withPasswordVerifier) {
					ushort passwordVerifier = reader.ReadUInt16();
					ProtectionByPasswordVerifier verifier = new ProtectionByPasswordVerifier(passwordVerifier);
					credentials.RegisterPasswordVerifier(verifier);
				}
				bool withCryptographicProtection = reader.ReadBoolean();
				if (withCryptographicProtection) {
					// Salt and hash are length-prefixed byte arrays; the spin count and algorithm
					// type follow as Int32 values.
					int saltLength = reader.ReadInt32();
					byte[] salt = reader.ReadBytes(saltLength);
					int passwordHashLength = reader.ReadInt32();
					byte[] passwordHash = reader.ReadBytes(passwordHashLength);
					int spinCount = reader.ReadInt32();
					HashAlgorithmType algorithmType = (HashAlgorithmType)reader.ReadInt32();
					CryptographicProtectionInfo info = new CryptographicProtectionInfo(salt, passwordHash, spinCount, algorithmType);
					credentials.RegisterCryptographicProtection(info);
				}
				protectedRange.Credentials = credentials;
				// InnerAccessGranted has three states: a false flag yields null, otherwise the
				// next boolean is the value.
				bool hasInnerAccessGranted = reader.ReadBoolean();
				if (hasInnerAccessGranted)
					protectedRange.InnerAccessGranted = reader.ReadBoolean();
				else
					protectedRange.InnerAccessGranted = null;
				protectedRanges.Add(protectedRange);
			}
		}
		#endregion
		#region DataValidations
		void ReadDataValidations(Worksheet sheet) {
			DataValidationCollection dataValidations = sheet.DataValidations;
			int targetId = reader.ReadInt32();
			RegisterHistoryTarget(targetId, dataValidations);
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				DataValidation dataValidation = ReadDataValidation(sheet);
				dataValidations.AddInternal(dataValidation);
			}
		}
		/// <summary>
		/// Both expressions are parsed with the sheet, relative-to-current-cell mode and the
		/// range's top-left cell pushed on the data context. The finally block pops them in reverse
		/// order, leaving the context stack as it was.
		/// </summary>
		DataValidation ReadDataValidation(Worksheet sheet) {
			int targetId = reader.ReadInt32();
			CellRangeBase cellRange = ReadCellRangeBase(sheet);
			DataValidation dataValidation = new DataValidation(cellRange, sheet);
			RegisterHistoryTarget(targetId, dataValidation);
			dataValidation.SetIndexInitial(reader.ReadInt32());
			WorkbookDataContext dataContext = model.DataContext;
			dataContext.PushCurrentWorksheet(sheet);
			dataContext.PushRelativeToCurrentCell(true);
			dataContext.PushCurrentCell(cellRange.TopLeft);
			try {
				dataValidation.SetExpression1Core(ReadExpressionBinary());
				dataValidation.SetExpression2Core(ReadExpressionBinary());
			}
			finally {
				dataContext.PopCurrentCell();
				dataContext.PopRelativeToCurrentCell();
				dataContext.PopCurrentWorksheet();
			}
			return dataValidation;
		}
		#endregion
		#region IgnoredErrors
		void ReadIgnoredErrors(Worksheet sheet) {
			IgnoredErrorCollection ignoredErrors = sheet.IgnoredErrors;
			int targetId = reader.ReadInt32();
			RegisterHistoryTarget(targetId, ignoredErrors);
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				IgnoredError ignoredError = ReadIgnoredError(sheet);
				ignoredErrors.AddInternal(ignoredError);
			}
		}
		/// <summary>
		/// Reads the range, registers the new ignored error, then applies its index.
		/// </summary>
		IgnoredError ReadIgnoredError(Worksheet sheet) {
			int targetId = reader.ReadInt32();
			CellRangeBase cellRange = ReadCellRangeBase(sheet);
			IgnoredError ignoredError = new IgnoredError(sheet, cellRange);
			RegisterHistoryTarget(targetId, ignoredError);
			ignoredError.SetIndexInitial(reader.ReadInt32());
			return ignoredError;
		}
		#endregion
		#region ConditionalFormattings
		void ReadConditionalFormattings(Worksheet sheet) {
			ConditionalFormattingCollection conditionalFormattings = sheet.ConditionalFormattings;
			int targetId = reader.ReadInt32();
			RegisterHistoryTarget(targetId, conditionalFormattings);
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				ConditionalFormatting conditionalFormatting = ReadConditionalFormatting(sheet);
				conditionalFormattings.AddCore(conditionalFormatting);
			}
		}
		/// <summary>
		/// A null range from the stream marks a sheet-level format. A placeholder one-cell range at
		/// (0, 0) is used to construct it and is then cleared with
		/// SetCellRangeNoHistoryAndRebindComparer(null). An Int16 type tag picks which reader
		/// consumes the rest.
		/// </summary>
		ConditionalFormatting ReadConditionalFormatting(Worksheet sheet) {
			int targetId = reader.ReadInt32();
			CellRangeBase cellRange = ReadCellRangeBase(sheet);
			bool isSheetLevel = cellRange == null;
			if (isSheetLevel)
				cellRange = new CellRange(sheet, new CellPosition(0, 0), new CellPosition(0, 0));
			ConditionalFormatting result = null;
			ConditionalFormattingType formattingType = (ConditionalFormattingType)reader.ReadInt16();
			switch (formattingType) {
				case ConditionalFormattingType.ColorScale:
					result = ReadColorScaleCF(sheet, cellRange);
					break;
				case ConditionalFormattingType.DataBar:
					result = ReadDataBarCF(sheet, cellRange);
					break;
				case ConditionalFormattingType.IconSet:
					result = ReadIconSetCF(sheet, cellRange);
					break;
				case ConditionalFormattingType.Formula:
					result = ReadFormulaCF(sheet, cellRange);
					break;
				// Any other type tag reads nothing further and leaves result null.
				default:
					break;
			}
			if (isSheetLevel && result != null)
				result.SetCellRangeNoHistoryAndRebindComparer(null);
			RegisterHistoryTarget(targetId, result);
			return result;
		}
		/// <summary>
		/// After the common part, each of the low, middle and high points is a value index followed
		/// by a color index.
		/// </summary>
		ConditionalFormatting ReadColorScaleCF(Worksheet sheet, CellRangeBase range) {
			ColorScaleConditionalFormatting colorScale = new ColorScaleConditionalFormatting(sheet, range);
			ReadCommonCF(colorScale);
			colorScale.SetPointValueIndex(ColorScaleItemIndex.LowPoint, reader.ReadInt32());
			colorScale.LowPointColorIndex = reader.ReadInt32();
			colorScale.SetPointValueIndex(ColorScaleItemIndex.MiddlePoint, reader.ReadInt32());
			colorScale.MiddlePointColorIndex = reader.ReadInt32();
			colorScale.SetPointValueIndex(ColorScaleItemIndex.HighPoint, reader.ReadInt32());
			colorScale.HighPointColorIndex = reader.ReadInt32();
			return colorScale;
		}
		/// <summary>
		/// After the common part come five color indexes, then the low and high bound indexes.
		/// </summary>
		ConditionalFormatting ReadDataBarCF(Worksheet sheet, CellRangeBase range) {
			DataBarConditionalFormatting dataBar = new DataBarConditionalFormatting(sheet, range);
			ReadCommonCF(dataBar);
			dataBar.AxisColorIndex = reader.ReadInt32();
			dataBar.BorderColorIndex = reader.ReadInt32();
			dataBar.NegativeValueBorderColorIndex = reader.ReadInt32();
			dataBar.NegativeValueColorIndex = reader.ReadInt32();
			dataBar.ColorIndex = reader.ReadInt32();
			dataBar.SetBoundIndex(DataBarItemIndex.LowBound, reader.ReadInt32());
			dataBar.SetBoundIndex(DataBarItemIndex.HighBound, reader.ReadInt32());
			return dataBar;
		}
		/// <summary>
		/// The points are updated after the common part is read and before the counted point value
		/// indexes are stored by position. With a count of 3, positions 0, 1 and 2 are set in
		/// stream order.
		/// </summary>
		ConditionalFormatting ReadIconSetCF(Worksheet sheet, CellRangeBase range) {
			IconSetConditionalFormatting iconSet = new IconSetConditionalFormatting(sheet, range);
			ReadCommonCF(iconSet);
			iconSet.UpdatePointsNumber();
			int count = reader.ReadInt32(); 
			for (int i = 0; i < count; i++)
				iconSet.SetPointValueIndexAndHoldValue(i, reader.ReadInt32());
			return iconSet;
		}
		#endregion
	}
	#endregion
}
