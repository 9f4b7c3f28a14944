/*
 * Rebuilds spreadsheet model state from a sequential binary reader, covering chart sub-objects and
 * the document-wide info caches. The chart readers take each object's integer reference first and
 * pass it, with the built object, to RegisterHistoryTarget, so later history data can resolve that
 * number to the instance. Collection readers clear the target, read a count and then add that many
 * freshly read items built against the collection's Parent chart. ImportDocumentCache reads every
 * cache section in one fixed sequence, and most sections are a count followed by that many items.
 * Nothing in the stream tags its fields, so every read order here must match the writer byte for
 * byte.
 */
using DevExpress.Office;
using DevExpress.Office.Drawing;
using DevExpress.Office.History;
using DevExpress.Office.Model;
using DevExpress.Utils;
using DevExpress.Utils.Text;
using DevExpress.XtraSpreadsheet.Model;
using System;
using System.Collections.Generic;
using System.IO;
namespace DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Import {
    public partial class ModelImporter : IHistoryReader {
        #region Charts
        /// <summary>
        /// The reference number always comes first and is always registered. A presence byte of
        /// exactly 1 is followed by a full reference record; any other value means nothing follows
        /// and the empty reference is used. Example: a presence byte of 0 consumes only the 4-byte
        /// reference and that byte, and the id maps to DataReference.Empty.
        /// </summary>
        IDataReference ReadChartDataReference() {
            int reference = reader.ReadInt32();
            byte hasValue = reader.ReadByte();
            if (hasValue == 1) {
                // C# evaluates constructor arguments left to right, so the direction byte is read
                // before the boolean. Swapping these two reads would shift every later field.
                ChartDataReference result = new ChartDataReference(model, (ChartViewSeriesDirection)reader.ReadByte(), reader.ReadBoolean());
                ReadFormulaData(result.FormulaData);
                result.ValueType = (DataReferenceValueType)reader.ReadByte();
                result.FormatCode = ReadUnicodeString();
                result.PlotVisibleOnly = reader.ReadBoolean();
                result.FakeNotAllowed = reader.ReadBoolean();
                // Registration happens only after all fields are read, so the object is complete
                // when its id is bound.
                RegisterHistoryTarget(reference, result);
                return result;
            } else {
                // The empty case is still registered, so history that names this id resolves to
                // DataReference.Empty instead of failing to find a target.
                RegisterHistoryTarget(reference, DataReference.Empty);
                return DataReference.Empty;
            }
        }
        /// <summary>
        /// The collection's own reference precedes its items. ClearCore empties existing contents
        /// first, so the stream replaces the error bars rather than adding to them. A count of zero
        /// leaves the collection empty.
        /// </summary>
        void ReadErrorBars(ErrorBarsCollection errorBars) {
            RegisterHistoryTarget(reader.ReadInt32(), errorBars);
            errorBars.ClearCore();
            int count = reader.ReadInt32();
            for (int i = 0; i < count; i++) {
                ErrorBars item = ReadErrorBarsItem(errorBars.Parent);
                errorBars.AddInternal(item);
            }
        }
        /// <summary>
        /// Each item carries its own reference ahead of its index and value. The minus reference is
        /// read before the plus reference, and each is a complete ReadChartDataReference record
        /// with its own id and presence byte.
        /// </summary>
        ErrorBars ReadErrorBarsItem(IChart parent) {
            ErrorBars errorBars = new ErrorBars(parent);
            RegisterHistoryTarget(reader.ReadInt32(), errorBars);
            errorBars.SetIndexInitial(reader.ReadInt32());
            errorBars.SetValueCore(reader.ReadDouble());
            errorBars.SetMinusCore(ReadChartDataReference());
            errorBars.SetPlusCore(ReadChartDataReference());
            ReadShapeProperties(errorBars.ShapeProperties);
            return errorBars;
        }
        /// <summary>
        /// The layout matches ReadErrorBars: reference, ClearCore, count, then items built against
        /// the collection's parent chart.
        /// </summary>
        void ReadTrendLines(TrendlineCollection trendlines) {
            RegisterHistoryTarget(reader.ReadInt32(), trendlines);
            IChart parent = trendlines.Parent;
            trendlines.ClearCore();
            int count = reader.ReadInt32();
            for (int i = 0; i < count; i++) {
                Trendline item = ReadTrendline(parent);
                trendlines.AddInternal(item);
            }
        }
        /// <summary>
        /// The label part is read in a fixed order: layout, text, label shape, text properties and
        /// number format. The trendline's own shape properties come last, after the whole label.
        /// </summary>
        Trendline ReadTrendline(IChart parent) {
            Trendline trendline = new Trendline(parent);
            RegisterHistoryTarget(reader.ReadInt32(), trendline);
            trendline.SetIndexInitial(reader.ReadInt32());
            trendline.SetNameCore(ReadUnicodeString());
            ReadLayoutOptions(trendline.Label.Layout);
            // The parent chart is passed so the chart text is created for the same chart as the
            // trendline.
            trendline.Label.SetTextCore(ReadChartText(parent));
            ReadShapeProperties(trendline.Label.ShapeProperties);
            ReadTextProperties(trendline.Label.TextProperties);
            ReadNumberFormatOptions(trendline.Label.NumberFormat);
            ReadShapeProperties(trendline.ShapeProperties);
            return trendline;
        }
        /// <summary>
        /// Replaces the points in place: reference, ClearCore, count, then each point is read
        /// through ReadDataPoint.
        /// </summary>
        void ReadDataPoints(DataPointCollection dataPoints) {
            RegisterHistoryTarget(reader.ReadInt32(), dataPoints);
            dataPoints.ClearCore();
            int count = reader.ReadInt32();
            for (int i = 0; i < count; i++) {
                DataPoint item = ReadDataPoint(dataPoints.Parent);
                dataPoints.AddInternal(item);
            }
        }
        DataPoint ReadDataPoint(IChart parent) {
            // The reference is held in a local because the next 32-bit value is needed first, as
            // the DataPoint constructor argument. The object has to exist before it can be
            // registered.
            int pointReference = reader.ReadInt32();
            DataPoint result = new DataPoint(parent, reader.ReadInt32());
            RegisterHistoryTarget(pointReference, result);
            result.SetInvertIfNegativeCore(reader.ReadBoolean());
            result.SetBubble3DCore(reader.ReadBoolean());
            result.SetExplosionCore(reader.ReadInt32());
            // The marker, picture options and shape properties follow in that order, and each
            // nested reader consumes its own reference and fields.
            ReadMarker(result.Marker);
            ReadPictureOptions(result.PictureOptions);
            ReadShapeProperties(result.ShapeProperties);
            return result;
        }
        void ReadMarker(Marker marker) {
            RegisterHistoryTarget(reader.ReadInt32(), marker);
            marker.SetSymbolCore((MarkerStyle)reader.ReadByte());
            marker.SetSizeCore(reader.ReadInt32());
            ReadShapeProperties(marker.ShapeProperties);
        }
        /// <summary>
        /// Fills an existing DataLabels object rather than creating one, and does not clear it.
        /// Shape properties are read twice: first for the labels themselves and then for the leader
        /// lines. The individual label collection comes last.
        /// </summary>
        void ReadDataLabels(DataLabels dataLabels) {
            RegisterHistoryTarget(reader.ReadInt32(), dataLabels);
            dataLabels.SetIndexInitial(reader.ReadInt32());
            dataLabels.SetSeparatorCore(ReadUnicodeString());
            ReadShapeProperties(dataLabels.ShapeProperties);
            ReadTextProperties(dataLabels.TextProperties);
            ReadNumberFormatOptions(dataLabels.NumberFormat);
            ReadShapeProperties(dataLabels.LeaderLinesProperties);
            ReadDataLabelCollection(dataLabels.Labels);
        }
        /// <summary>
        /// The collection's reference, ClearCore and count come first. Each label is then read by
        /// ReadDataLabel against the collection's parent chart.
        /// </summary>
        void ReadDataLabelCollection(DataLabelCollection collection) {
            RegisterHistoryTarget(reader.ReadInt32(), collection);
            IChart parent = collection.Parent;
            collection.ClearCore();
            int count = reader.ReadInt32();
            for (int i = 0; i < count; i++) {
                DataLabel item = ReadDataLabel(parent);
                collection.AddInternal(item);
            }
        }
        DataLabel ReadDataLabel(IChart parent) {
            // Three integers lead each label: the reference, the constructor argument and then the
            // initial index. Registration waits until the object has been constructed.
            int reference = reader.ReadInt32();
            DataLabel dataLabel = new DataLabel(parent, reader.ReadInt32());
            RegisterHistoryTarget(reference, dataLabel);
            dataLabel.SetIndexInitial(reader.ReadInt32());
            dataLabel.SetSeparatorCore(ReadUnicodeString());
            ReadShapeProperties(dataLabel.ShapeProperties);
            ReadTextProperties(dataLabel.TextProperties);
            ReadNumberFormatOptions(dataLabel.NumberFormat);
            ReadLayoutOptions(dataLabel.Layout);
            // Unlike the trendline label, the text is read last here, after layout.
            dataLabel.SetTextCore(ReadChartText(parent));
            return dataLabel;
        }
        /// <summary>
        /// Items are bare ShapeProperties created against the model. They carry no reference of
        /// their own, so only the collection is registered.
        /// </summary>
        void ReadSeriesLines(SeriesLinesCollection collection) {
            RegisterHistoryTarget(reader.ReadInt32(), collection);
            collection.ClearCore();
            int count = reader.ReadInt32();
            for (int i = 0; i < count; i++) {
                ShapeProperties item = new ShapeProperties(model);
                ReadShapeProperties(item);
                collection.AddInternal(item);
            }
        }
        /// <summary>
        /// No collection here: the gap width is followed by the up-bar shape properties and then
        /// the down-bar shape properties.
        /// </summary>
        void ReadUpDownBars(ChartUpDownBars upDownBars) {
            RegisterHistoryTarget(reader.ReadInt32(), upDownBars);
            upDownBars.SetGapWidthCore(reader.ReadInt32());
            ReadShapeProperties(upDownBars.UpBarsProperties);
            ReadShapeProperties(upDownBars.DownBarsProperties);
        }
        /// <summary>
        /// Items are plain 32-bit integers added directly after the count, with no per-item
        /// reference.
        /// </summary>
        void ReadSecondPiePoints(SecondPiePointCollection collection) {
            RegisterHistoryTarget(reader.ReadInt32(), collection);
            collection.ClearCore();
            int count = reader.ReadInt32();
            for (int i = 0; i < count; i++) {
                collection.AddInternal(reader.ReadInt32());
            }
        }
        /// <summary>
        /// Uses the same clear, count and read pattern, and each band format is built for the
        /// collection's parent.
        /// </summary>
        void ReadBandFormats(BandFormatCollection collection) {
            RegisterHistoryTarget(reader.ReadInt32(), collection);
            collection.ClearCore();
            int count = reader.ReadInt32();
            for (int i = 0; i < count; i++) {
                BandFormat item = ReadBandFormat(collection.Parent);
                collection.AddInternal(item);
            }
        }
        BandFormat ReadBandFormat(IChart parent) {
            // The reference is read before the constructor argument and registered once the
            // BandFormat exists.
            int reference = reader.ReadInt32();
            BandFormat bandFormat = new BandFormat(parent, reader.ReadInt32());
            RegisterHistoryTarget(reference, bandFormat);
            ReadShapeProperties(bandFormat.ShapeProperties);
            return bandFormat;
        }
        void ReadChartPivotFormats(Chart chart) {
            // Only the reference of chart.PivotFormats is read and registered. No items or count
            // follow.
            RegisterHistoryTarget(reader.ReadInt32(), chart.PivotFormats);
        }
        void ReadChartPivotFormat() {
            // Consumes one 32-bit value and does not use it.
            reader.ReadInt32();
        }
        void ReadChartPivotSource(Chart chart) {
        }
        #endregion
        /// <summary>
        /// ReadPartHeader is given the part name and the number 1 before any cache is read. The
        /// colour, font, alignment, border, fill, gradient, and number-format caches are all read
        /// before ReadCellFormatCache, whose items assign indexes for these kinds of data.
        /// Reordering any of these calls would desynchronise the stream for every section after it.
        /// </summary>
        void ImportDocumentCache() {
            ReadPartHeader("DocumentCache", 1);
            ReadColorModelInfoCache();
            ReadRunFontInfoCache();
            ReadCellAlignmentInfoCache();
            ReadBorderInfoCache();
            ReadFillInfoCache();
            // The generic reader is used for caches that need no special per-item handling here.
            ReadUniqueItemsCache(model.Cache.GradientFillInfoCache);
            ReadUniqueItemsCache(model.Cache.GradientStopInfoCache);
            ReadNumberFormatCache();
            ReadCellFormatCache();
            ReadDifferentialFormatCache();
            ReadUniqueItemsCache(model.Cache.MarginInfoCache);
            ReadUniqueItemsCache(model.Cache.PrintSetupInfoCache);
            ReadUniqueItemsCache(model.Cache.GroupAndOutlinePropertiesInfoCache);
            ReadUniqueItemsCache(model.Cache.AutoFilterColumnInfoCache);
            ReadUniqueItemsCache(model.Cache.SortStateInfoCache);
            ReadSortConditionInfoCache();
            ReadUniqueItemsCache(model.Cache.DateGroupingInfoCache);
            ReadUniqueItemsCache(model.Cache.SheetFormatInfoCache);
            ReadTableInfoCache();
            ReadUniqueItemsCache(model.Cache.WindowInfoCache);
            ReadWorksheetProtectionInfoCache();
            ReadDataValidationInfoCache();
            ReadUniqueItemsCache(model.Cache.CalculationOptionsInfoCache);
            ReadTableStyleElementFormatCache();
            ReadConditionalFormattingValueInfoCache();
            ReadConditionalFormattingInfoCache();
            ReadUniqueItemsCache(model.Cache.HeaderFooterInfoCache);
            ReadUniqueItemsCache(model.Cache.HFPictureInfoCache);
            ReadUniqueItemsCache(model.Cache.IgnoredErrorInfoCache);
            ReadUniqueItemsCache(model.Cache.SparklineGroupInfoCache);
            ReadUniqueItemsCache(model.Cache.PivotTableCache);
            ReadUniqueItemsCache(model.Cache.PivotFieldCache);
            ReadSlicersDifferentialFormats();
            ReadDrawingObjectInfoCache();
            ReadPictureInfoCache();
            ReadModelShapeInfoCache();
            ReadVmlShapeInfoCache();
            ReadUniqueItemsCache(model.Cache.ChartInfoCache);
            ReadUniqueItemsCache(model.Cache.View3DInfoCache);
            ReadUniqueItemsCache(model.Cache.PictureOptionsInfoCache);
            ReadUniqueItemsCache(model.Cache.DataTableInfoCache);
            ReadUniqueItemsCache(model.Cache.AxisInfoCache);
            ReadUniqueItemsCache(model.Cache.ScalingInfoCache);
            ReadUniqueItemsCache(model.Cache.DisplayUnitInfoCache);
            ReadUniqueItemsCache(model.Cache.ChartViewInfoCache);
            ReadUniqueItemsCache(model.Cache.DataLabelInfoCache);
            ReadUniqueItemsCache(model.Cache.ErrorBarsInfoCache);
            ReadUniqueItemsCache(model.Cache.TrendlineInfoCache);
        }
        /// <summary>
        /// Each entry begins with a type byte that decides the payload. Automatic has none.
        /// PredefinedRgb has one integer. Rgb has a colour read through ReadColor. SchemeIndex has
        /// a theme colour index followed by a double tint. A type value outside these four adds no
        /// item and reads no payload.
        /// </summary>
        void ReadColorModelInfoCache() {
            ColorModelInfoCache cache = model.Cache.ColorModelInfoCache;
            int count = reader.ReadInt32();
            for (int i = 0; i < count; i++) {
                ColorType type = (ColorType)reader.ReadByte();
                switch (type) {
                    case ColorType.Automatic:
                        cache.AddItem(ColorModelInfo.CreateAutomatic());
                        break;
                    case ColorType.PredefinedRgb:
                        cache.AddItem(ColorModelInfo.Create(reader.ReadInt32()));
                        break;
                    case ColorType.Rgb:
                        cache.AddItem(ColorModelInfo.Create(ReadColor()));
                        break;
                    case ColorType.SchemeIndex:
                        // The index is wrapped in ThemeColorIndex and stored together with the
                        // tint, for example index 4 with a tint of -0.25.
                        int themeColorIndex = reader.ReadInt32();
                        double tint = reader.ReadDouble();
                        cache.AddItem(ColorModelInfo.Create(new ThemeColorIndex(themeColorIndex), tint));
                        break;
                }
            }
        }
        /// <summary>
        /// Every font record has the same fixed layout. Booleans and byte-sized enums are one byte
        /// each, Charset, ColorIndex, FontFamily and TextRotation are 32-bit, and Size is a double.
        /// </summary>
        void ReadRunFontInfoCache() {
            RunFontInfoCache cache = model.Cache.FontInfoCache;
            int count = reader.ReadInt32();
            for (int i = 0; i < count; i++) {
                RunFontInfo fontInfo = new RunFontInfo();
                fontInfo.Name = ReadUnicodeString();
                fontInfo.Bold = reader.ReadBoolean();
                fontInfo.Charset = reader.ReadInt32();
                fontInfo.ColorIndex = reader.ReadInt32();
                fontInfo.Condense = reader.ReadBoolean();
                fontInfo.Extend = reader.ReadBoolean();
                fontInfo.FontFamily = reader.ReadInt32();
                fontInfo.Italic = reader.ReadBoolean();
                fontInfo.Outline = reader.ReadBoolean();
                fontInfo.SchemeStyle = (DevExpress.Export.Xl.XlFontSchemeStyles)reader.ReadByte();
                fontInfo.Script = (DevExpress.Export.Xl.XlScriptType)reader.ReadByte();
                fontInfo.Shadow = reader.ReadBoolean();
                fontInfo.Size = reader.ReadDouble();
                fontInfo.StrikeThrough = reader.ReadBoolean();
                fontInfo.TextRotation = reader.ReadInt32();
                fontInfo.Underline = (DevExpress.Export.Xl.XlUnderlineType)reader.ReadByte();
                cache.AddItem(fontInfo);
            }
        }
        /// <summary>
        /// Indent is a single byte, so it ranges from 0 to 255, while RelativeIndent and
        /// TextRotation are 32-bit. The alignment enums are one byte each.
        /// </summary>
        void ReadCellAlignmentInfoCache() {
            CellAlignmentInfoCache cache = model.Cache.CellAlignmentInfoCache;
            int count = reader.ReadInt32();
            for (int i = 0; i < count; i++) {
                CellAlignmentInfo alignment = new CellAlignmentInfo();
                alignment.HorizontalAlignment = (DevExpress.Export.Xl.XlHorizontalAlignment)reader.ReadByte();
                alignment.VerticalAlignment = (DevExpress.Export.Xl.XlVerticalAlignment)reader.ReadByte();
                alignment.Indent = reader.ReadByte();
                alignment.JustifyLastLine = reader.ReadBoolean();
                alignment.ReadingOrder = (DevExpress.Export.Xl.XlReadingOrder)reader.ReadByte();
                alignment.RelativeIndent = reader.ReadInt32();
                alignment.ShrinkToFit = reader.ReadBoolean();
                alignment.TextRotation = reader.ReadInt32();
                alignment.WrapText = reader.ReadBoolean();
                cache.AddItem(alignment);
            }
        }
        /// <summary>
        /// The record holds seven line styles, then the diagonal and outline flags and a packed
        /// byte, then seven colour indexes. The colour indexes come in the same side order as the
        /// styles: bottom, diagonal, horizontal, left, right, top, vertical.
        /// </summary>
        void ReadBorderInfoCache() {
            BorderInfoCache cache = model.Cache.BorderInfoCache;
            int count = reader.ReadInt32();
            for (int i = 0; i < count; i++) {
                BorderInfo borderInfo = new BorderInfo();
                borderInfo.BottomLineStyle = (DevExpress.Export.Xl.XlBorderLineStyle)reader.ReadByte();
                borderInfo.DiagonalLineStyle = (DevExpress.Export.Xl.XlBorderLineStyle)reader.ReadByte();
                borderInfo.HorizontalLineStyle = (DevExpress.Export.Xl.XlBorderLineStyle)reader.ReadByte();
                borderInfo.LeftLineStyle = (DevExpress.Export.Xl.XlBorderLineStyle)reader.ReadByte();
                borderInfo.RightLineStyle = (DevExpress.Export.Xl.XlBorderLineStyle)reader.ReadByte();
                borderInfo.TopLineStyle = (DevExpress.Export.Xl.XlBorderLineStyle)reader.ReadByte();
                borderInfo.VerticalLineStyle = (DevExpress.Export.Xl.XlBorderLineStyle)reader.ReadByte();
                borderInfo.DiagonalDown = reader.ReadBoolean();
                borderInfo.DiagonalUp = reader.ReadBoolean();
                borderInfo.Outline = reader.ReadBoolean();
                borderInfo.PackedOptions = reader.ReadByte();
                borderInfo.BottomColorIndex = reader.ReadInt32();
                borderInfo.DiagonalColorIndex = reader.ReadInt32();
                borderInfo.HorizontalColorIndex = reader.ReadInt32();
                borderInfo.LeftColorIndex = reader.ReadInt32();
                borderInfo.RightColorIndex = reader.ReadInt32();
                borderInfo.TopColorIndex = reader.ReadInt32();
                borderInfo.VerticalColorIndex = reader.ReadInt32();
                cache.AddItem(borderInfo);
            }
        }
        /// <summary>
        /// Each fill is two colour indexes, background before foreground, followed by a pattern
        /// byte.
        /// </summary>
        void ReadFillInfoCache() {
            FillInfoCache cache = model.Cache.FillInfoCache;
            int count = reader.ReadInt32();
            for (int i = 0; i < count; i++) {
                FillInfo fillInfo = new FillInfo();
                fillInfo.BackColorIndex = reader.ReadInt32();
                fillInfo.ForeColorIndex = reader.ReadInt32();
                fillInfo.PatternType = (DevExpress.Export.Xl.XlPatternType)reader.ReadByte();
                cache.AddItem(fillInfo);
            }
        }
        /// <summary>
        /// Formats are stored as code strings and parsed again with
        /// model.DataContext.ParseNumberFormat. Each parsed result is appended in stream order.
        /// </summary>
        void ReadNumberFormatCache() {
            NumberFormatCollection cache = model.Cache.NumberFormatCache;
            int count = reader.ReadInt32();
            for (int i = 0; i < count; i++) {
                string formatCode = ReadUnicodeString();
                NumberFormat numberFormat = model.DataContext.ParseNumberFormat(formatCode);
                cache.Append(numberFormat);
            }
        }
        /// <summary>
        /// This is the only cache reader here that clears its cache first, so imported entries
        /// start from an empty cache. A style index of -1 marks a cell style format, which gets no
        /// style index. Any other value creates a CellFormat that is bound to that style index.
        /// </summary>
        void ReadCellFormatCache() {
            CellFormatCache cache = model.Cache.CellFormatCache;
            cache.Clear();
            int count = reader.ReadInt32();
            for (int i = 0; i < count; i++) {
                int styleIndex = reader.ReadInt32();
                CellFormatBase item;
                if (styleIndex == -1) {
                    item = new CellStyleFormat(model);
                } else {
                    CellFormat cellFormat = new CellFormat(model);
                    cellFormat.AssignStyleIndex(styleIndex);
                    item = cellFormat;
                }
                item.AssignAlignmentIndex(reader.ReadInt32());
                item.AssignBorderIndex(reader.ReadInt32());
                // The flags are rebuilt from a single 32-bit value through
                // CellFormatBaseFlags.Create.
                item.Flags = CellFormatBaseFlags.Create(reader.ReadInt32());
                item.AssignFontIndex(reader.ReadInt32());
                item.AssignNumberFormatIndex(reader.ReadInt32());
                item.AssignFillIndex(reader.ReadInt32());
                item.AssignGradientFillInfoIndex(reader.ReadInt32());
                // The fill type comes from the fill and gradient indexes just assigned, not from a
                // stream flag. Changing the earlier assignments therefore changes whether a stop
                // list is read next.
                ModelFillType fillType = item.Fill.FillType;
                if (fillType == ModelFillType.Gradient) {
                    // This value is a stop count even though it is named like an id. For example,
                    // a count of 3 reads three more integers, and those become the stop index
                    // collection. A count of zero or less reads nothing further and assigns no
                    // stop collection.
                    int gradientStopId = reader.ReadInt32();
                    if (gradientStopId > 0) {
                        List<int> gradientStopsList = new List<int>(gradientStopId);
                        for (int k = 0; k < gradientStopId; k++)
                            gradientStopsList.Add(reader.ReadInt32());
                        item.AssignGradientStopInfoCollection(GradientStopInfoIndexCollection.Create(gradientStopsList));
                    }
                }
                // Append runs after any gradient stops are attached, so the cached item is
                // complete.
                cache.Append(item);
            }
        }
        /// <summary>
        /// Each format is created against the model and filled by ReadDifferentialFormat, the same
        /// helper used for slicer formats.
        /// </summary>
        void ReadDifferentialFormatCache() {
            DifferentialFormatCache cache = model.Cache.DifferentialFormatCache;
            int count = reader.ReadInt32();
            for (int i = 0; i < count; i++) {
                DifferentialFormat dfx = new DifferentialFormat(model);
                ReadDifferentialFormat(dfx);
                cache.AddItem(dfx);
            }
        }
        /// <summary>
        /// The record has two indexes and two flag words, then the font index, number-format index
        /// and number-format id. A fill-type byte then chooses the tail of the record.
        /// </summary>
        void ReadDifferentialFormat(DifferentialFormat dxf) {
            dxf.AssignAlignmentIndex(reader.ReadInt32());
            dxf.AssignBorderIndex(reader.ReadInt32());
            dxf.FirstFlags = DifferentialFormatFirstFlags.Create(reader.ReadInt32());
            dxf.SecondFlags = DifferentialFormatSecondFlags.Create(reader.ReadInt32());
            dxf.AssignFontIndex(reader.ReadInt32());
            dxf.AssignNumberFormatIndex(reader.ReadInt32());
            dxf.AssignNumberFormatId(reader.ReadInt32());
            ModelFillType fillType = (ModelFillType)reader.ReadByte();
            // Solid reads a single fill index. Any other value reads a gradient fill index, a stop
            // count and that many stop indexes. For example, a non-solid type with a count of 2
            // consumes four integers in total after the byte.
            switch (fillType) {
                case ModelFillType.Solid:
                    dxf.AssignFillIndex(reader.ReadInt32());
                    break;
                default: {
                        dxf.AssignGradientFillInfoIndex(reader.ReadInt32());
                        int gradientStopId = reader.ReadInt32();
                        if (gradientStopId > 0) {
                            List<int> gradientStopsList = new List<int>(gradientStopId);
                            for (int k = 0; k < gradientStopId; k++)
                                gradientStopsList.Add(reader.ReadInt32());
                            dxf.AssignGradientStopInfoCollection(GradientStopInfoIndexCollection.Create(gradientStopsList));
                        }
                    }
                    break;
            }
        }
        /// <summary>
        /// Each record is the custom list string, the descending flag and a 32-bit icon id. IconSet
        /// and SortBy are read as 16-bit values, not bytes.
        /// </summary>
        void ReadSortConditionInfoCache() {
            SortConditionInfoCache cache = model.Cache.SortConditionInfoCache;
            int count = reader.ReadInt32();
            for (int i = 0; i < count; i++) {
                SortConditionInfo info = new SortConditionInfo();
                info.CustomList = ReadUnicodeString();
                info.Descending = reader.ReadBoolean();
                info.IconId = reader.ReadInt32();
                info.IconSet = (IconSetType)reader.ReadInt16();
                info.SortBy = (SortBy)reader.ReadInt16();
                cache.AddItem(info);
            }
        }
        /// <summary>
        /// PackedValues and ConnectionId are 32-bit and come before the style name and comment
        /// strings.
        /// </summary>
        void ReadTableInfoCache() {
            TableInfoCache cache = model.Cache.TableInfoCache;
            int count = reader.ReadInt32();
            for (int i = 0; i < count; i++) {
                TableInfo tableInfo = new TableInfo();
                tableInfo.PackedValues = reader.ReadInt32();
                tableInfo.ConnectionId = reader.ReadInt32();
                tableInfo.StyleName = ReadUnicodeString();
                tableInfo.Comment = ReadUnicodeString();
                cache.AddItem(tableInfo);
            }
        }
        /// <summary>
        /// Each info object reads its own fields from the shared reader, so its layout is set by
        /// WorksheetProtectionInfo.Read.
        /// </summary>
        void ReadWorksheetProtectionInfoCache() {
            WorksheetProtectionInfoCache cache = model.Cache.WorksheetProtectionInfoCache;
            int count = reader.ReadInt32();
            for (int i = 0; i < count; i++) {
                WorksheetProtectionInfo info = new WorksheetProtectionInfo();
                info.Read(reader);
                cache.AddItem(info);
            }
        }
        /// <summary>
        /// The fields handled by info.Read come first, followed by four strings: error title,
        /// error, prompt title and prompt.
        /// </summary>
        void ReadDataValidationInfoCache() {
            DataValidationInfoCache cache = model.Cache.DataValidationInfoCache;
            int count = reader.ReadInt32();
            for (int i = 0; i < count; i++) {
                DataValidationInfo info = new DataValidationInfo();
                info.Read(reader);
                info.ErrorTitle = ReadUnicodeString();
                info.Error = ReadUnicodeString();
                info.PromptTitle = ReadUnicodeString();
                info.Prompt = ReadUnicodeString();
                cache.AddItem(info);
            }
        }
        /// <summary>
        /// Each element holds only two indexes: a differential format index and then a stripe size
        /// info index.
        /// </summary>
        void ReadTableStyleElementFormatCache() {
            TableStyleElementFormatCache cache = model.Cache.TableStyleElementFormatCache;
            int count = reader.ReadInt32();
            for (int i = 0; i < count; i++) {
                TableStyleElementFormat format = new TableStyleElementFormat(model);
                format.AssignDifferentialFormatIndex(reader.ReadInt32());
                format.AssignStripeSizeInfoIndex(reader.ReadInt32());
                cache.AddItem(format);
            }
        }
        void ReadConditionalFormattingValueInfoCache() {
            ConditionalFormattingValueInfoCache cache = model.Cache.ConditionalFormattingValueCache;
            int count = reader.ReadInt32();
            for (int i = 0; i < count; i++) {
                ConditionalFormattingValueInfo info = new ConditionalFormattingValueInfo();
                info.Read(reader);
                cache.AddItem(info);
            }
        }
        /// <summary>
        /// A 16-bit tag picks the type: 1 is the base info, 2 is data bar and 3 is icon set. Any
        /// other tag throws InvalidDataException and stops the import. The chosen instance then
        /// reads its own fields.
        /// </summary>
        void ReadConditionalFormattingInfoCache() {
            ConditionalFormattingInfoCache cache = model.Cache.ConditionalFormattingInfoCache;
            int count = reader.ReadInt32();
            for (int i = 0; i < count; i++) {
                short conditionFormattingType = reader.ReadInt16();
                ConditionalFormattingInfo info;
                switch (conditionFormattingType) {
                    case 1:
                        info = new ConditionalFormattingInfo();
                        break;
                    case 2:
                        info = new DataBarConditionalFormattingInfo();
                        break;
                    case 3:
                        info = new IconSetConditionalFormattingInfo();
                        break;
                    default: throw new InvalidDataException();
                }
                info.Read(reader);
                cache.AddItem(info);
            }
        }
        /// <summary>
        /// Slicer formats use the same layout as ReadDifferentialFormatCache, but are added to a
        /// plain List on the model cache.
        /// </summary>
        void ReadSlicersDifferentialFormats() {
            List<DifferentialFormat> cache = model.Cache.SlicerDifferentialFormats;
            int count = reader.ReadInt32();
            for (int i = 0; i < count; i++) {
                DifferentialFormat dfx = new DifferentialFormat(model);
                ReadDifferentialFormat(dfx);
                cache.Add(dfx);
            }
        }
        /// <summary>
        /// Packed values are read first through ReadPackedValues. Six strings follow in a fixed
        /// order, ending with the hyperlink tooltip, target frame and URL.
        /// </summary>
        void ReadDrawingObjectInfoCache() {
            DrawingObjectInfoCache cache = model.Cache.DrawingObjectInfoCache;
            int count = reader.ReadInt32();
            for (int i = 0; i < count; i++) {
                DrawingObjectInfo info = new DrawingObjectInfo();
                info.ReadPackedValues(reader);
                info.Macro = ReadUnicodeString();
                info.Title = ReadUnicodeString();
                info.Description = ReadUnicodeString();
                info.HyperlinkClickTooltip = ReadUnicodeString();
                info.HyperlinkClickTargetFrame = ReadUnicodeString();
                info.HyperlinkClickUrl = ReadUnicodeString();
                cache.AddItem(info);
            }
        }
    }
}
