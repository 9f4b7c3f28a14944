/*
 * Rebuilds a spreadsheet DocumentModel from a binary stream, reading it with a BinaryReader that
 * uses Unicode encoding. Import checks a signature and then reads every section in a fixed order
 * between BeginSetContent and EndSetContent, then replays history. Each object read is registered
 * under an integer history index, so later reads can resolve a parent through
 * HistoryReader.GetObject. Pivot caches are read field by field in a strict sequence.
 * CreateObjectReaders maps integer type codes to reader actions, and each action reads one kind of
 * object from the current stream position, usually after locating its parent sheet, chart or pivot
 * table.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using DevExpress.Office.Drawing;
using DevExpress.Office.History;
using DevExpress.Office.Utils;
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Import {
    #region ModelImporter
    public partial class ModelImporter : DevExpress.Office.History.IHistoryReader {
        #region Fields
        readonly Dictionary<AxisBase, int> axisCrossTable = new Dictionary<AxisBase, int>();
        /// <summary>
        /// Stack of enclosing group shapes. ReadFloatingObject pushes a group for the duration of
        /// one drawing-object read and pops it in a finally block, so the stack stays balanced even
        /// when that read throws.
        /// </summary>
        readonly Stack<GroupShape> groupShapes = new Stack<GroupShape>();
        readonly ModelImporterOptions options = new ModelImporterOptions();
        /// <summary>
        /// Objects keyed by history index. Import clears it both before and after reading, so
        /// indexes from one stream never resolve while importing another.
        /// </summary>
        readonly Dictionary<int, object> historyTargets = new Dictionary<int, object>();
        /// <summary>
        /// Cleared at the start and end of each Import, like historyTargets, so images from a
        /// previous import are never reused.
        /// </summary>
        readonly Dictionary<int, OfficeNativeImage> importedImages = new Dictionary<int, OfficeNativeImage>();
        /// <summary>
        /// Every cache built by ImportPivotCache is appended here, including caches read through
        /// the type-45 object reader.
        /// </summary>
        readonly List<PivotCache> importedPivotCaches = new List<PivotCache>();
        #endregion
        /// <summary>
        /// The model is required, and Guard throws on null. The reader stays null until Import
        /// opens a stream, so the Read methods only work during an Import call.
        /// </summary>
        public ModelImporter(DocumentModel model) {
            Guard.ArgumentNotNull(model, "model");
            this.model = model;
            this.reader = null;
        }
        #region Import
        /// <summary>
        /// Opens the file read-only but with FileShare.ReadWrite, so a file that another process
        /// holds open for writing can still be read. The using block disposes the stream even if
        /// the import throws.
        /// </summary>
        public void Import(string fileName) {
            using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)) {
                Import(stream);
            }
        }
        public void Import(Stream stream) {
            this.importedImages.Clear();
            this.historyTargets.Clear();
            // Encoding.Unicode (UTF-16 little-endian) governs how this reader decodes characters.
            // The reader is dropped rather than disposed at the end, so the caller's stream is
            // left open.
            this.reader = new BinaryReader(stream, Encoding.Unicode);
            try {
                // The signature is read before BeginSetContent, outside the content-update bracket
                // and its finally block.
                ReadSignature();
                this.model.BeginSetContent();
                try {
                    // Sections are consumed strictly in stream order. Reordering these calls would
                    // misalign every read that follows, because no section carries its own offset.
                    ImportDocumentCache();
                    ImportDrawingCache();
                    ImportPivotCaches();
                    ImportStyleSheet();
                    ImportSharedStrings();
                    ImportWorkbookGlobals();
                    ImportWorksheets();
                    ImportSlicerCaches();
                    ImportSlicers();
                    ImportDocumentProperties();
                    ImportVbaProject();
                    ImportCustomXmlParts();
                    ImportCustomUI();
                    ImportCustomData();
                    ImportDataModel();
                    ImportCalculationChain();
                    ImportDependenciesTree();
                    ImportHistoryObjects();
                }
                finally {
                    // This runs even when a section throws, so EndSetContent always pairs with
                    // BeginSetContent. CheckEmptyContent and formula preparation then work on
                    // whatever was read up to the failure.
                    CheckEmptyContent();
                    PrepareFormulas();
                    this.model.EndSetContent(DocumentModelChangeType.LoadDataModel);
                }
                // History is replayed only after EndSetContent and only when every section was
                // read without an exception. It can resolve objects by the history indexes
                // registered above.
                ImportHistory();
            }
            finally {
                // Runs on success and failure alike: it drops the reader and the per-import lookup
                // tables, so no stale objects survive into a later Import.
                this.reader = null;
                this.importedImages.Clear();
                this.historyTargets.Clear();
            }
        }
        /// <summary>
        /// Walks every table column of every worksheet. It is called after all sections have been
        /// read, so formula text saved temporarily during table reading is parsed only once all
        /// sheets and tables are in the model.
        /// </summary>
        void PrepareFormulas() {
            foreach (Worksheet worksheet in this.model.Sheets) {
                foreach (Table table in worksheet.Tables) {
                    foreach (TableColumn column in table.Columns)
                        column.ParseTemporarilySavedFormulaBodies();
                }
            }
        }
        #endregion
        #region Pivot Caches
        /// <summary>
        /// Layout: a history index for the model's PivotCaches collection, then a count, then that
        /// many caches. Each cache is added with AddCore. A count of zero or less reads no caches.
        /// </summary>
        void ImportPivotCaches() {
            RegisterHistoryTarget(this.reader.ReadInt32(), this.model.PivotCaches);
            int count = this.reader.ReadInt32();
            for (int i = 0; i < count; i++) {
                PivotCache pivotCache = ImportPivotCache();
                this.model.PivotCaches.AddCore(pivotCache);
            }
        }
        /// <summary>
        /// Layout after the part header: history index, source, records, cache fields, calculated
        /// items, then the OLAP-style collections, and finally the scalar settings. The index is
        /// registered only once the PivotCache object exists, which needs the source first.
        /// </summary>
        PivotCache ImportPivotCache() {
            ReadPartHeader("PivotCache", 1);
            int historyItemIndex = this.reader.ReadInt32();
            IPivotCacheSource source = ReadPivotCacheSource();
            PivotCache pivotCache = new PivotCache(this.model, source);
            RegisterHistoryTarget(historyItemIndex, pivotCache);
            ReadPivotCacheRecords(pivotCache.Records);
            ReadPivotCacheFields(pivotCache.CacheFields);
            ReadPivotCacheCalculatedItems(pivotCache.CalculatedItems);
            // Each of these readers returns a complete object that is assigned to the cache,
            // whereas records, fields and calculated items above are filled into collections that
            // the cache already owns.
            pivotCache.TupleCache = ReadPivotTupleCache();
            pivotCache.CalculatedMembers = ReadPivotCacheCalculatedMembers();
            pivotCache.CacheHierarchies = ReadPivotCacheHierarchies();
            pivotCache.Kpis = ReadPivotCacheKpis();
            pivotCache.Dimensions = ReadPivotCacheDimensions();
            pivotCache.MeasureGroups = ReadPivotCacheMeasureGroups();
            pivotCache.DimensionMaps = ReadPivotCacheDimensionMaps();
            pivotCache.PackedValues = this.reader.ReadUInt32();
            // The Int64 is used as DateTime ticks, giving a DateTime of Unspecified kind. A tick
            // value outside DateTime's range makes the constructor throw
            // ArgumentOutOfRangeException.
            pivotCache.RefreshedDate = new DateTime(this.reader.ReadInt64());
            pivotCache.RefreshedBy = ReadUnicodeString();
            pivotCache.MissingItemsLimit = this.reader.ReadInt32();
            // The created, refreshed and minimum-refreshable versions are each stored as a single
            // byte, in this order.
            pivotCache.CreatedVersion = this.reader.ReadByte();
            pivotCache.RefreshedVersion = this.reader.ReadByte();
            pivotCache.MinRefreshableVersion = this.reader.ReadByte();
            this.importedPivotCaches.Add(pivotCache);
            return pivotCache;
        }
        /// <summary>
        /// One type byte selects the source layout. An unrecognized byte returns null without
        /// consuming anything more, and the PivotCache is then constructed with a null source.
        /// </summary>
        IPivotCacheSource ReadPivotCacheSource() {
            PivotCacheType sourceType = (PivotCacheType)this.reader.ReadByte();
            switch (sourceType) {
                case PivotCacheType.Worksheet:
                    return ReadPivotCacheSourceWorksheet();
                case PivotCacheType.External:
                    return ReadPivotCacheSourceExternal();
                case PivotCacheType.Consolidation:
                    return ReadPivotCacheSourceConsolidation();
                case PivotCacheType.Scenario:
                    return ReadPivotCacheSourceScenario();
                default:
                    return null;
            }
        }
        /// <summary>
        /// The history index comes before the expression, but it is registered only after the
        /// source instance has been created from that expression.
        /// </summary>
        PivotCacheSourceWorksheet ReadPivotCacheSourceWorksheet() {
            int historyItemIndex = this.reader.ReadInt32();
            PivotCacheSourceWorksheet source = PivotCacheSourceWorksheet.CreateInstanceCore(ReadExpressionBinary());
            RegisterHistoryTarget(historyItemIndex, source);
            return source;
        }
        /// <summary>
        /// An external source carries only a connection id, stored as one Int32.
        /// </summary>
        PivotCacheSourceExternal ReadPivotCacheSourceExternal() {
            PivotCacheSourceExternal source = new PivotCacheSourceExternal();
            source.ConnectionId = this.reader.ReadInt32();
            return source;
        }
        /// <summary>
        /// Layout: page count and pages, range-set count and range sets, then the AutoPage flag. A
        /// count of zero or less skips its loop.
        /// </summary>
        PivotCacheSourceConsolidation ReadPivotCacheSourceConsolidation() {
            PivotCacheSourceConsolidation source = new PivotCacheSourceConsolidation();
            int count = this.reader.ReadInt32();
            for (int i = 0; i < count; i++) {
                PivotCacheSourceConsolidationPage page = ReadPivotCacheSourceConsolidationPage();
                source.Pages.Add(page);
            }
            count = this.reader.ReadInt32();
            for (int i = 0; i < count; i++) {
                PivotCacheSourceConsolidationRangeSet rangeSet = ReadPivotCacheSourceConsolidationRangeSet();
                source.RangeSets.Add(rangeSet);
            }
            source.AutoPage = this.reader.ReadBoolean();
            return source;
        }
        /// <summary>
        /// A page is an Int32 count followed by that many Unicode strings, which are added as item
        /// names in order.
        /// </summary>
        PivotCacheSourceConsolidationPage ReadPivotCacheSourceConsolidationPage() {
            PivotCacheSourceConsolidationPage page = new PivotCacheSourceConsolidationPage();
            int count = this.reader.ReadInt32();
            for (int i = 0; i < count; i++)
                page.ItemNames.Add(ReadUnicodeString());
            return page;
        }
        /// <summary>
        /// C# evaluates arguments left to right, so the worksheet source is read first and the four
        /// Int32 values follow in constructor-parameter order. Reordering the arguments would
        /// change which value each parameter receives.
        /// </summary>
        PivotCacheSourceConsolidationRangeSet ReadPivotCacheSourceConsolidationRangeSet() {
            return new PivotCacheSourceConsolidationRangeSet(ReadPivotCacheSourceWorksheet(), this.reader.ReadInt32(), this.reader.ReadInt32(), this.reader.ReadInt32(), this.reader.ReadInt32());
        }
        /// <summary>
        /// A scenario source has no payload and consumes no bytes.
        /// </summary>
        PivotCacheSourceScenario ReadPivotCacheSourceScenario() {
            return new PivotCacheSourceScenario();
        }
        /// <summary>
        /// An Int32 count followed by that many records, appended in stream order.
        /// </summary>
        void ReadPivotCacheRecords(PivotCacheRecordCollection records) {
            int count = this.reader.ReadInt32();
            for (int i = 0; i < count; i++) {
                IPivotCacheRecord record = ReadPivotCacheRecord();
                records.Add(record);
            }
        }
        /// <summary>
        /// Each record begins with its own value count, so records of different widths can follow
        /// one another. Values fill positions 0 to count-1 in order.
        /// </summary>
        IPivotCacheRecord ReadPivotCacheRecord() {
            int count = this.reader.ReadInt32();
            PivotCacheRecord record = new PivotCacheRecord(count);
            for (int i = 0; i < count; i++)
                record[i] = ReadPivotCacheRecordValue();
            return record;
        }
        /// <summary>
        /// Layout: history index, type byte, then for every type except a shared-items index an
        /// ordinal flag byte, then the payload. An unknown type byte still consumes the flag byte
        /// but reads no payload, which leaves value null. For example, type String with the flag
        /// set is read by ReadPivotCacheRecordOrdinalCharacterValue.
        /// </summary>
        IPivotCacheRecordValue ReadPivotCacheRecordValue() {
            int historyItemIndex = this.reader.ReadInt32();
            PivotCacheRecordValueType valueType = (PivotCacheRecordValueType)this.reader.ReadByte();
            IPivotCacheRecordValue value = null;
            // A shared-items index carries no ordinal flag. Its payload follows the type byte
            // directly.
            if (valueType == PivotCacheRecordValueType.SharedItemsIndex)
                value = ReadPivotCacheRecordSharedItemsIndexValue();
            else {
                bool isOrdinal = this.reader.ReadBoolean();
                if (isOrdinal) {
                    switch (valueType) {
                        case PivotCacheRecordValueType.Boolean:
                            value = ReadPivotCacheRecordOrdinalBooleanValue();
                            break;
                        case PivotCacheRecordValueType.DateTime:
                            value = ReadPivotCacheRecordOrdinalDateTimeValue();
                            break;
                        case PivotCacheRecordValueType.Error:
                            value = ReadPivotCacheRecordOrdinalErrorValue();
                            break;
                        case PivotCacheRecordValueType.NoValue:
                            value = ReadPivotCacheRecordOrdinalEmptyValue();
                            break;
                        case PivotCacheRecordValueType.Numeric:
                            value = ReadPivotCacheRecordOrdinalNumericValue();
                            break;
                        case PivotCacheRecordValueType.String:
                            value = ReadPivotCacheRecordOrdinalCharacterValue();
                            break;
                    }
                }
                else {
                    switch (valueType) {
                        case PivotCacheRecordValueType.Boolean:
                            value = ReadPivotCacheRecordBooleanValue();
                            break;
                        case PivotCacheRecordValueType.DateTime:
                            value = ReadPivotCacheRecordDateTimeValue();
                            break;
                        case PivotCacheRecordValueType.Error:
                            value = ReadPivotCacheRecordErrorValue();
                            break;
                        case PivotCacheRecordValueType.NoValue:
                            value = ReadPivotCacheRecordEmptyValue();
                            break;
                        case PivotCacheRecordValueType.Numeric:
                            value = ReadPivotCacheRecordNumericValue();
                            break;
                        case PivotCacheRecordValueType.String:
                            value = ReadPivotCacheRecordCharacterValue();
                            break;
                    }
                }
            }
            // The value is registered under its index even when it is null, so the index stays
            // accounted for.
            RegisterHistoryTarget(historyItemIndex, value);
            return value;
        }
        /// <summary>
        /// The payload is a single Int32 index.
        /// </summary>
        PivotCacheRecordSharedItemsIndexValue ReadPivotCacheRecordSharedItemsIndexValue() {
            return new PivotCacheRecordSharedItemsIndexValue(this.reader.ReadInt32());
        }
        #endregion
        #region Object Readers
        /// <summary>
        /// Builds a new table on each call, keyed by integer type code. Dictionary.Add throws on a
        /// duplicate key, so every code appears exactly once. The codes are not registered in
        /// ascending order, and 1002 stands apart from the rest for VML shapes.
        /// </summary>
        void CreateObjectReaders() {
            this.objectReaders = new Dictionary<int, Action>();
            this.objectReaders.Add(1, ReadCellObject);
            this.objectReaders.Add(2, ReadRowObject);
            this.objectReaders.Add(3, ReadColumnObject);
            this.objectReaders.Add(4, ReadTableColumnObject);
            this.objectReaders.Add(5, ReadTableObject);
            this.objectReaders.Add(6, ReadTableStyleObject);
            this.objectReaders.Add(7, ReadHyperlinkObject);
            this.objectReaders.Add(8, ReadCommentObject);
            this.objectReaders.Add(9, ReadCommentRunObject);
            this.objectReaders.Add(10, ReadDataValidationObject);
            this.objectReaders.Add(11, ReadIgnoredErrorObject);
            this.objectReaders.Add(12, ReadConditionalFormattingObject);
            // Readers that return a value are wrapped in lambdas that discard the result, because
            // the table holds parameterless void Actions.
            this.objectReaders.Add(13, () => { ReadScenario(); });
            this.objectReaders.Add(14, () => { ReadInputCell(); });
            this.objectReaders.Add(15, ReadSparklineGroupObject);
            this.objectReaders.Add(16, ReadSparklineObject);
            this.objectReaders.Add(17, ReadHFPictureObject);
            this.objectReaders.Add(18, ReadCellRangeObject);
            this.objectReaders.Add(19, ReadFloatingObject);
            this.objectReaders.Add(20, ReadAxisObject);
            this.objectReaders.Add(21, ReadLegendEntryObject);
            this.objectReaders.Add(22, ReadChartViewObject);
            this.objectReaders.Add(23, ReadSeriesObject);
            this.objectReaders.Add(24, ReadDataLabelObject);
            this.objectReaders.Add(25, ReadDataPointObject);
            this.objectReaders.Add(26, ReadErrorBarsObject);
            this.objectReaders.Add(27, ReadTrendlineObject);
            this.objectReaders.Add(28, ReadBandFormatObject);
            this.objectReaders.Add(29, ReadShapePropertiesObject);
            this.objectReaders.Add(30, () => { ReadTextParagraph(); });
            this.objectReaders.Add(31, () => { ReadTextRun(); });
            this.objectReaders.Add(32, () => { ReadDrawingGradientStop(); });
            this.objectReaders.Add(33, ReadAdjustablePointObject);
            this.objectReaders.Add(34, ReadShapeConnectionObject);
            this.objectReaders.Add(35, ReadShapePathObject);
            this.objectReaders.Add(36, ReadShapeGuideObject);
            this.objectReaders.Add(37, ReadSharedFormulaObject);
            this.objectReaders.Add(38, () => { ReadExternalLink(); });
            this.objectReaders.Add(39, ReadAutoFilterColumnObject);
            this.objectReaders.Add(40, ReadSortConditionObject);
            this.objectReaders.Add(41, () => { ReadCustomFilter(); });
            // Code 44 reuses the record-value reader, so a stand-alone value has the same layout
            // as a value inside a record and is registered the same way.
            this.objectReaders.Add(44, () => { ReadPivotCacheRecordValue(); });
            this.objectReaders.Add(42, ReadPivotTableObject);
            // Code 45 reuses ImportPivotCache. That appends to importedPivotCaches but, unlike
            // ImportPivotCaches, does not add the cache to model.PivotCaches.
            this.objectReaders.Add(45, ReadPivotCacheObject);
            this.objectReaders.Add(63, () => { ReadPivotCacheCalculatedItem(); });
            this.objectReaders.Add(49, () => { ReadPivotCacheField(); });
            this.objectReaders.Add(50, ReadPivotDataFieldObject);
            this.objectReaders.Add(43, ReadPivotFieldObject);
            this.objectReaders.Add(51, ReadPivotItemObject);
            this.objectReaders.Add(52, ReadPivotFilterObject);
            this.objectReaders.Add(53, () => { ReadPivotAreaReference(); });
            this.objectReaders.Add(54, ReadPivotFormatObject);
            this.objectReaders.Add(55, ReadPivotConditionalFormatObject);
            this.objectReaders.Add(56, ReadPivotAreaObject);
            this.objectReaders.Add(57, ReadPivotChartFormatObject);
            this.objectReaders.Add(58, () => { ReadPivotHierarchy(); });
            this.objectReaders.Add(59, () => { ReadMemberProperty(); });
            this.objectReaders.Add(60, ReadChartPivotFormatObject);
            this.objectReaders.Add(61, ReadPivotFieldReferenceObject);
            this.objectReaders.Add(62, ReadPivotPageFieldObject);
            this.objectReaders.Add(74, ReadSlicerObject);
            this.objectReaders.Add(75, () => { ReadSlicerCache(); });
            this.objectReaders.Add(76, () => { ReadSlicerCacheItem(); });
            this.objectReaders.Add(46, () => { ReadChartDataReference(); });
            this.objectReaders.Add(47, () => { ReadDrawingFill(); });
            this.objectReaders.Add(48, ReadOfficeImageObject);
            this.objectReaders.Add(65, () => { ReadText3D(); });
            this.objectReaders.Add(66, () => { ReadTextAutoFit(); });
            this.objectReaders.Add(67, () => { ReadUnderlineFill(); });
            this.objectReaders.Add(68, () => { ReadStrokeUnderline(); });
            this.objectReaders.Add(64, () => { ReadBullet(); });
            this.objectReaders.Add(69, ReadChartTextObject);
            this.objectReaders.Add(70, () => { ReadTextTabStop(); });
            this.objectReaders.Add(71, () => { ReadColorTransform(); });
            this.objectReaders.Add(72, () => { ReadDrawingEffect(); });
            this.objectReaders.Add(73, ReadPathInstructionObject);
            this.objectReaders.Add(1002, ReadVmlShape);
        }
        /// <summary>
        /// Layout is row, then history index, then column, so the index sits between the
        /// coordinates, unlike most readers here where it comes first. CellPosition takes the
        /// column first.
        /// </summary>
        void ReadCellObject() {
            Worksheet worksheet = GetTargetWorksheet();
            int row = this.reader.ReadInt32();
            int historyItemIndex = this.reader.ReadInt32();
            int column = this.reader.ReadInt32();
            ICell cell = worksheet.CreateCellCore(new CellPosition(column, row));
            RegisterHistoryTarget(historyItemIndex, cell);
            ReadCellCore(cell);
        }
        /// <summary>
        /// Layout: history index, row index, then info, cell-format and height indexes, followed by
        /// the row's cells. The three indexes are assigned to the row before its cells are read.
        /// </summary>
        void ReadRowObject() {
            Worksheet worksheet = GetTargetWorksheet();
            int historyItemIndex = this.reader.ReadInt32();
            int index = this.reader.ReadInt32();
            Row row = new Row(index, worksheet);
            RegisterHistoryTarget(historyItemIndex, row);
            row.AssignInfoIndex(reader.ReadInt32());
            row.AssignCellFormatIndex(reader.ReadInt32());
            row.AssignHeightIndex(reader.ReadInt32());
            ReadCells(row);
        }
        void ReadColumnObject() {
            Worksheet worksheet = GetTargetWorksheet();
            ReadColumn(worksheet);
        }
        /// <summary>
        /// The parent table is located by the history index read first. The "as" cast yields null
        /// when the registered object is not a Table.
        /// </summary>
        void ReadTableColumnObject() {
            int historyItemIndex = this.reader.ReadInt32();
            Table table = HistoryReader.GetObject(historyItemIndex) as Table;
            ReadTableColumn(table);
        }
        void ReadTableObject() {
            Worksheet worksheet = GetTargetWorksheet();
            ReadTable(worksheet);
        }
        void ReadTableStyleObject() {
            ReadTableStyle();
        }
        void ReadHyperlinkObject() {
            Worksheet worksheet = GetTargetWorksheet();
            ReadHyperlink(worksheet);
        }
        void ReadCommentObject() {
            Worksheet worksheet = GetTargetWorksheet();
            ReadComment(worksheet);
        }
        void ReadCommentRunObject() {
            Worksheet worksheet = GetTargetWorksheet();
            ReadCommentRun(worksheet);
        }
        void ReadDataValidationObject() {
            Worksheet worksheet = GetTargetWorksheet();
            ReadDataValidation(worksheet);
        }
        void ReadIgnoredErrorObject() {
            Worksheet worksheet = GetTargetWorksheet();
            ReadIgnoredError(worksheet);
        }
        void ReadConditionalFormattingObject() {
            Worksheet worksheet = GetTargetWorksheet();
            ReadConditionalFormatting(worksheet);
        }
        void ReadSparklineGroupObject() {
            Worksheet worksheet = GetTargetWorksheet();
            ReadSparklineGroup(worksheet);
        }
        void ReadSparklineObject() {
            Worksheet worksheet = GetTargetWorksheet();
            ReadSparkline(worksheet);
        }
        void ReadHFPictureObject() {
            InternalSheetBase sheet = GetTargetSheetBase();
            ReadHFPicture(sheet);
        }
        /// <summary>
        /// The range is registered under the index that precedes it in the stream, after it has
        /// been read against the target worksheet.
        /// </summary>
        void ReadCellRangeObject() {
            int historyItemIndex = this.reader.ReadInt32();
            Worksheet worksheet = GetTargetWorksheet();
            CellRange range = ReadCellRange(worksheet);
            RegisterHistoryTarget(historyItemIndex, range);
        }
        /// <summary>
        /// If the leading index resolves to a GroupShape, it sits on top of groupShapes while
        /// ReadDrawingObjectCore runs, and the finally block pops it even on failure. An index that
        /// does not resolve to a group leaves the stack untouched.
        /// </summary>
        void ReadFloatingObject() {
            Worksheet worksheet = GetTargetWorksheet();
            int groupShapeHistoryItemIndex = this.reader.ReadInt32();
            GroupShape groupShape = HistoryReader.GetObject(groupShapeHistoryItemIndex) as GroupShape;
            if (groupShape != null)
                this.groupShapes.Push(groupShape);
            try {
                ReadDrawingObjectCore(worksheet);
            }
            finally {
                if (groupShape != null)
                    this.groupShapes.Pop();
            }
        }
        /// <summary>
        /// This parameterless overload is the table entry. It creates a shape bound to the target
        /// worksheet and passes it to the overload that fills it from the stream.
        /// </summary>
        void ReadVmlShape() {
            Worksheet worksheet = GetTargetWorksheet();
            VmlShape shape = new VmlShape(worksheet);
            ReadVmlShape(shape);
        }
        /// <summary>
        /// The axis type byte is read after the parent chart has been resolved, and is passed on to
        /// pick the kind of axis.
        /// </summary>
        void ReadAxisObject() {
            IChart chart = GetParentChart();
            byte axisType = this.reader.ReadByte();
            ReadAxis(axisType, chart);
        }
        void ReadLegendEntryObject() {
            IChart chart = GetParentChart();
            ReadLegendEntry(chart);
        }
        void ReadChartViewObject() {
            IChart chart = GetParentChart();
            ReadChartView(chart);
        }
        /// <summary>
        /// The parent chart view comes from the history index, and the following byte is cast to
        /// the series type that ReadSeries receives.
        /// </summary>
        void ReadSeriesObject() {
            int historyItemIndex = this.reader.ReadInt32();
            IChartView view = HistoryReader.GetObject(historyItemIndex) as IChartView;
            ChartSeriesType seriesType = (ChartSeriesType)this.reader.ReadByte();
            ReadSeries(view, seriesType);
        }
        void ReadDataLabelObject() {
            IChart chart = GetParentChart();
            ReadDataLabel(chart);
        }
        void ReadDataPointObject() {
            IChart chart = GetParentChart();
            ReadDataPoint(chart);
        }
        void ReadErrorBarsObject() {
            IChart chart = GetParentChart();
            ReadErrorBarsItem(chart);
        }
        void ReadTrendlineObject() {
            IChart chart = GetParentChart();
            ReadTrendline(chart);
        }
        void ReadBandFormatObject() {
            IChart chart = GetParentChart();
            ReadBandFormat(chart);
        }
        void ReadChartTextObject() {
            IChart chart = GetParentChart();
            ReadChartText(chart);
        }
        /// <summary>
        /// The notify target is fetched before any property bytes are read. Parent is set only
        /// after the properties have been filled.
        /// </summary>
        void ReadShapePropertiesObject() {
            ISupportsInvalidate notifyTarget = GetNotifyTarget();
            ShapeProperties shapeProperties = new ShapeProperties(model);
            ReadShapeProperties(shapeProperties);
            shapeProperties.Parent = notifyTarget;
        }
        void ReadAdjustablePointObject() {
            InternalSheetBase sheet = GetTargetSheetBase();
            ReadAdjustablePoint(sheet);
        }
        void ReadShapeConnectionObject() {
            InternalSheetBase sheet = GetTargetSheetBase();
            ReadShapeConnection(sheet);
        }
        void ReadShapePathObject() {
            InternalSheetBase sheet = GetTargetSheetBase();
            ReadShapePath(sheet);
        }
        void ReadShapeGuideObject() {
            InternalSheetBase sheet = GetTargetSheetBase();
            ReadShapeGuide(sheet);
        }
        /// <summary>
        /// The image read may be null, and it is registered under its index either way.
        /// </summary>
        void ReadOfficeImageObject() {
            int historyItemIndex = this.reader.ReadInt32();
            OfficeImage image = ReadNullableOfficeImage();
            RegisterHistoryTarget(historyItemIndex, image);
        }
        /// <summary>
        /// Path instructions are always read against the model's main part, whatever sheet is
        /// current.
        /// </summary>
        void ReadPathInstructionObject() {
            ReadPathInstruction(model.MainPart);
        }
        /// <summary>
        /// Shared formulas tolerate a missing target worksheet by using the OrNull lookup. They are
        /// read against the model's data context.
        /// </summary>
        void ReadSharedFormulaObject() {
            Worksheet worksheet = GetTargetWorksheetOrNull();
            ReadSharedFormula(worksheet, model.DataContext);
        }
        void ReadAutoFilterColumnObject() {
            Worksheet worksheet = GetTargetWorksheet();
            ReadAutoFilterColumn(worksheet);
        }
        void ReadSortConditionObject() {
            Worksheet worksheet = GetTargetWorksheet();
            ReadSortCondition(worksheet);
        }
        void ReadPivotCacheObject() {
            ImportPivotCache();
        }
        void ReadPivotTableObject() {
            Worksheet worksheet = GetTargetWorksheet();
            ReadPivotTable(worksheet);
        }
        void ReadPivotDataFieldObject() {
            int historyItemIndex = this.reader.ReadInt32();
            PivotTable pivotTable = HistoryReader.GetObject(historyItemIndex) as PivotTable;
            ReadPivotDataField(pivotTable);
        }
        void ReadPivotFieldObject() {
            int historyItemIndex = this.reader.ReadInt32();
            PivotTable pivotTable = HistoryReader.GetObject(historyItemIndex) as PivotTable;
            ReadPivotField(pivotTable);
        }
        void ReadPivotItemObject() {
            int historyItemIndex = this.reader.ReadInt32();
            PivotTable pivotTable = HistoryReader.GetObject(historyItemIndex) as PivotTable;
            ReadPivotItem(pivotTable);
        }
        void ReadPivotFilterObject() {
            Worksheet worksheet = GetTargetWorksheet();
            ReadPivotFilter(worksheet);
        }
        /// <summary>
        /// Pivot formats, conditional formats, areas and chart formats all use the OrNull lookup,
        /// so their readers receive a possibly null worksheet.
        /// </summary>
        void ReadPivotFormatObject() {
            Worksheet worksheet = GetTargetWorksheetOrNull();
            ReadPivotFormat(worksheet);
        }
        void ReadPivotConditionalFormatObject() {
            Worksheet worksheet = GetTargetWorksheetOrNull();
            ReadPivotConditionalFormat(worksheet);
        }
        /// <summary>
        /// A fresh PivotArea bound to the model is created here and then filled from the stream.
        /// </summary>
        void ReadPivotAreaObject() {
            Worksheet worksheet = GetTargetWorksheetOrNull();
            PivotArea pivotArea = new PivotArea(model);
            ReadPivotArea(pivotArea, worksheet);
        }
        void ReadPivotChartFormatObject() {
            Worksheet worksheet = GetTargetWorksheetOrNull();
            ReadPivotChartFormat(worksheet);
        }
        void ReadChartPivotFormatObject() {
            ReadChartPivotFormat();
        }
        /// <summary>
        /// The reference is constructed with 0 and then filled by the reader.
        /// </summary>
        void ReadPivotFieldReferenceObject() {
            PivotFieldReference fieldReference = new PivotFieldReference(0);
            ReadPivotFieldReference(fieldReference);
        }
        void ReadPivotPageFieldObject() {
            int historyItemIndex = this.reader.ReadInt32();
            PivotTable pivotTable = HistoryReader.GetObject(historyItemIndex) as PivotTable;
            ReadPivotPageField(pivotTable);
        }
        /// <summary>
        /// Layout: slicer cache index, floating object index, then the slicer body. Both parents
        /// are resolved before the slicer is read. Afterwards the slicer and its floating object
        /// are linked in both directions.
        /// </summary>
        void ReadSlicerObject() {
            Worksheet worksheet = GetTargetWorksheet();
            int slicerCacheHistoryItemIndex = this.reader.ReadInt32();
            SlicerCache slicerCache = HistoryReader.GetObject(slicerCacheHistoryItemIndex) as SlicerCache;
            int floatingObjectHistoryItemIndex = this.reader.ReadInt32();
            SlicerFloatingObject floatingObject = HistoryReader.GetObject(floatingObjectHistoryItemIndex) as SlicerFloatingObject;
            Slicer slicer = ReadSlicerForHistory(worksheet, slicerCache);
            slicer.FloatingObject = floatingObject;
            slicer.FloatingObject.Slicer = slicer;
        }
        #endregion
    }
    #endregion
}
