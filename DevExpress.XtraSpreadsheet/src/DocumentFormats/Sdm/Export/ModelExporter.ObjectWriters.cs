/*
 * Serializes spreadsheet model objects into a binary stream through a shared writer, covering both
 * full pivot-cache export and per-object writers picked by an object's runtime type. Each
 * Write...Object method takes an untyped object and casts it to one model type. It then writes a
 * short locating prefix (a sheet id, a parent's object id from HistoryWriter, or -1 when there is
 * no sheet or range) and hands off to a typed writer elsewhere in the class. Many writers dispatch
 * through the visitor interfaces the class implements, so calls such as Visit(this) come back into
 * Visit overloads of this class. Pivot caches are written as a fixed sequence of sections and then
 * recorded in exportedPivotCaches.
 */
namespace DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Export {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using DevExpress.Office;
    using DevExpress.Office.Drawing;
    using DevExpress.Office.DrawingML;
    using DevExpress.Office.History;
    using DevExpress.Office.Utils;
    using DevExpress.XtraSpreadsheet.Model;
    using DevExpress.XtraSpreadsheet.Model.External;
    public partial class ModelExporter : IChartTextVisitor, IAxisVisitor, IChartViewVisitor, ISeriesVisitor, IDataReferenceVisitor, IDrawingEffectVisitor, IColorTransformVisitor, IDrawingFillVisitor, IDrawingText3DVisitor, IDrawingTextAutoFitVisitor, IDrawingBulletVisitor, IDrawingTextRunVisitor, IPathInstructionWalker, IDrawingObjectVisitor, IChainPrecedentVisitor, IHistoryWriter, IPivotCacheRecordValueVisitor, IPivotCellDataFieldCalculationInfoVisitor {
        /// <summary>
        /// The cast throws InvalidCastException when obj is not an ICell, so each object writer
        /// relies on its caller having matched obj to the right writer; the sheet id and row index
        /// come before the data WriteCell emits.
        /// </summary>
        void WriteCellObject(object obj) {
            ICell cell = (ICell)obj;
            writer.Write(cell.SheetId);
            writer.Write(cell.RowIndex);
            WriteCell(cell);
        }
        void WriteRowObject(object obj) {
            Row row = (Row)obj;
            writer.Write(row.Sheet.SheetId);
            WriteRow(row);
        }
        void WriteColumnObject(object obj) {
            Column column = (Column)obj;
            writer.Write(column.Sheet.SheetId);
            WriteColumn(column);
        }
        void WriteSharedFormulaObject(object obj) {
            SharedFormula item = (SharedFormula)obj;
            // A shared formula with no range writes -1 where the sheet id would go, then its body,
            // so the prefix field is always present.
            if (item.Range == null)
                writer.Write(-1);
            else
                writer.Write(item.Range.SheetId);
            WriteSharedFormula(model.DataContext, item);
        }
        void WriteExternalLinkObject(object obj) {
            // External links, custom filters, table styles, scenarios, input cells and some
            // drawing parts write no prefix and go straight to their typed writer.
            ExternalLink externalLink = (ExternalLink)obj;
            WriteExternalLink(externalLink);
        }
        void WriteAutoFilterColumnObject(object obj) {
            AutoFilterColumn filtreColumn = (AutoFilterColumn)obj;
            writer.Write(filtreColumn.Sheet.SheetId);
            WriteAutoFilterColumn(filtreColumn);
        }
        void WriteSortConditionObject(object obj) {
            SortCondition sortCondition = (SortCondition)obj;
            writer.Write(sortCondition.Sheet.SheetId);
            WriteSortCondition(sortCondition);
        }
        void WriteCustomFilterObject(object obj) {
            CustomFilter customFilter = (CustomFilter)obj;
            WriteCustomFilter(customFilter);
        }
        void WriteTableColumnObject(object obj) {
            TableColumn tableColumn = (TableColumn)obj;
            // A table column is located by its table's object id from HistoryWriter rather than by
            // a sheet id.
            int tableId = HistoryWriter.GetObjectId(tableColumn.Table);
            writer.Write(tableId);
            WriteTableColumn(tableColumn);
        }
        void WriteTableObject(object obj) {
            Table table = (Table)obj;
            writer.Write(table.Worksheet.SheetId);
            WriteTable(table);
        }
        void WriteTableStyleObject(object obj) {
            TableStyle tableStyle = (TableStyle)obj;
            WriteTableStyle(tableStyle);
        }
        void WriteHyperlinkObject(object obj) {
            ModelHyperlink hyperlink = (ModelHyperlink)obj;
            writer.Write(hyperlink.Worksheet.SheetId);
            WriteHyperlink(hyperlink);
        }
        void WriteCommentObject(object obj) {
            Comment commentObject = (Comment)obj;
            writer.Write(commentObject.Worksheet.SheetId);
            WriteComment(commentObject);
        }
        void WriteCommentRunObject(object obj) {
            CommentRun commentRun = (CommentRun)obj;
            writer.Write(commentRun.Sheet.SheetId);
            WriteCommentRun(commentRun);
        }
        void WriteDataValidationObject(object obj) {
            DataValidation dataValidation = (DataValidation)obj;
            writer.Write(dataValidation.Sheet.SheetId);
            WriteDataValidation(dataValidation);
        }
        void WriteIgnoredErrorObject(object obj) {
            IgnoredError ignoredError = (IgnoredError)obj;
            writer.Write(ignoredError.Sheet.SheetId);
            WriteIgnoredError(ignoredError);
        }
        void WriteConditionalFormattingObject(object obj) {
            ConditionalFormatting conditionalFormatting = (ConditionalFormatting)obj;
            writer.Write(conditionalFormatting.Sheet.SheetId);
            WriteConditionalFormatting(conditionalFormatting);
        }
        void WriteScenarioObject(object obj) {
            Scenario scenario = (Scenario)obj;
            WriteScenario(scenario);
        }
        void WriteInputCellObject(object obj) {
            InputCell inputCell = (InputCell)obj;
            WriteInputCell(inputCell);
        }
        void WriteSparklineGroupObject(object obj) {
            SparklineGroup sparklineGroup = (SparklineGroup)obj;
            writer.Write(sparklineGroup.Sheet.SheetId);
            WriteSparklineGroup(sparklineGroup);
        }
        void WriteSparklineObject(object obj) {
            ModelSparkline sparkline = (ModelSparkline)obj;
            writer.Write(sparkline.Sheet.SheetId);
            WriteSparkline(sparkline);
        }
        void WriteHFPictureObject(object obj) {
            HFPicture hfPicture = (HFPicture)obj;
            writer.Write(hfPicture.Sheet.SheetId);
            WriteHFPicture(hfPicture);
        }
        void WriteCellRangeObject(object obj) {
            CellRange item = (CellRange)obj;
            // The persistent id comes first, then the range together with its sheet.
            WritePersistentId(item);
            WriteCellRangeWithSheet(item);
        }
        void WriteFloatingObject(object obj) {
            IDrawingObject drawingObject = (IDrawingObject)obj;
            // The container's object id serves as the anchor id and is written after the sheet id.
            int anchorId = HistoryWriter.GetObjectId(drawingObject.Container);
            writer.Write(drawingObject.Worksheet.SheetId);
            writer.Write(anchorId);
            // The parent group is pushed only when present, matching the conditional pop, so
            // writers reached through Visit can see the enclosing group while this object is
            // written.
            GroupShape grShape = drawingObject.ParentGroup;
            if (grShape != null)
                groupShapes.Push(grShape);
            try {
                // The drawing type is written as a short before Visit writes the type-specific
                // data, so the object kind precedes its payload.
                writer.Write((short)drawingObject.DrawingType);
                drawingObject.Visit(this);
            }
            finally {
                // Popping in finally keeps groupShapes balanced even when visiting throws, so a
                // later object is never seen as inside this group.
                if (grShape != null)
                    groupShapes.Pop();
            }
        }
        void WriteVmlShape(object obj) {
            VmlShape shape = (VmlShape)obj;
            writer.Write(shape.Sheet.SheetId);
            WriteVmlShape(shape);
        }
        void WriteAxisObject(object obj) {
            AxisBase axis = (AxisBase)obj;
            // Axes write their parent's id and then dispatch through Visit to the
            // axis-kind-specific visitor method, which writes the rest.
            int parentId = HistoryWriter.GetObjectId(axis.Parent);
            writer.Write(parentId);
            axis.Visit(this);
        }
        void WriteLegendEntryObject(object obj) {
            LegendEntry legend = (LegendEntry)obj;
            int parentId = HistoryWriter.GetObjectId(legend.Parent);
            writer.Write(parentId);
            WriteLegendEntry(legend);
        }
        void WriteChartViewObject(object obj) {
            IChartView chartView = (IChartView)obj;
            int parentId = HistoryWriter.GetObjectId(chartView.Parent);
            writer.Write(parentId);
            WriteChartView(chartView);
        }
        void WriteSeriesObject(object obj) {
            ISeries series = (ISeries)obj;
            // A series is located by its view's id; the series type byte precedes the payload the
            // visitor writes.
            int parentId = HistoryWriter.GetObjectId(series.View);
            writer.Write(parentId);
            writer.Write((byte)series.SeriesType);
            series.Visit(this);
        }
        void WriteDataLabelObject(object obj) {
            DataLabel dataLabel = (DataLabel)obj;
            int parentId = HistoryWriter.GetObjectId(dataLabel.Parent);
            writer.Write(parentId);
            WriteDataLabel(dataLabel);
        }
        void WriteDataPointObject(object obj) {
            DataPoint dataPoint = (DataPoint)obj;
            int parentId = HistoryWriter.GetObjectId(dataPoint.Parent);
            writer.Write(parentId);
            WriteDataPoint(dataPoint);
        }
        void WriteErrorBarsObject(object obj) {
            ErrorBars errorBars = (ErrorBars)obj;
            int parentId = HistoryWriter.GetObjectId(errorBars.Parent);
            writer.Write(parentId);
            WriteErrorBarsItem(errorBars);
        }
        void WriteTrendlineObject(object obj) {
            Trendline trendline = (Trendline)obj;
            int parentId = HistoryWriter.GetObjectId(trendline.Parent);
            writer.Write(parentId);
            WriteTrendline(trendline);
        }
        void WriteBandFormatObject(object obj) {
            BandFormat bandFormat = (BandFormat)obj;
            int parentId = HistoryWriter.GetObjectId(bandFormat.Parent);
            writer.Write(parentId);
            WriteBandFormat(bandFormat);
        }
        void WriteChartDataReferenceObject(object obj) {
            // Chart data references carry no prefix.
            IDataReference dataReference = (IDataReference)obj;
            WriteChartDataReference(dataReference);
        }
        void WriteChartTextObject(object obj) {
            IChartText chartText = (IChartText)obj;
            int parentId = HistoryWriter.GetObjectId(chartText.Parent);
            writer.Write(parentId);
            WriteChartText(chartText);
        }
        void WriteShapePropertiesObject(object obj) {
            ShapeProperties shapeProperties = (ShapeProperties)obj;
            int parentId = HistoryWriter.GetObjectId(shapeProperties.Parent);
            writer.Write(parentId);
            WriteShapeProperties(shapeProperties);
        }
        void WriteTextParagraphObject(object obj) {
            DrawingTextParagraph textParagraph = (DrawingTextParagraph)obj;
            WriteTextParagraph(textParagraph);
        }
        void WriteTextRunObject(object obj) {
            IDrawingTextRun textRun = (IDrawingTextRun)obj;
            // Text runs carry no prefix; Visit selects the run's IDrawingTextRunVisitor overload,
            // which writes the run.
            textRun.Visit(this);
        }
        void WriteDrawingGradientStopObject(object obj) {
            DrawingGradientStop gradientStop = (DrawingGradientStop)obj;
            WriteDrawingGradientStop(gradientStop);
        }
        void WriteAdjustablePointObject(object obj) {
            AdjustablePoint adjustablePoint = (AdjustablePoint)obj;
            // The as cast yields null when the model part is not a sheet, and -1 is written in
            // place of a sheet id.
            InternalSheetBase docSheet = adjustablePoint.DocumentModelPart as InternalSheetBase;
            writer.Write(docSheet != null ? docSheet.SheetId : -1);
            WriteAdjustablePoint(adjustablePoint);
        }
        void WriteShapeConnectionObject(object obj) {
            ModelShapeConnection shapeConnection = (ModelShapeConnection)obj;
            // Same sheet-or--1 prefix as for adjustable points.
            InternalSheetBase docSheet = shapeConnection.DocumentModelPart as InternalSheetBase;
            writer.Write(docSheet != null ? docSheet.SheetId : -1);
            WriteShapeConnection(shapeConnection);
        }
        void WriteShapePathObject(object obj) {
            ModelShapePath shapePath = (ModelShapePath)obj;
            // Same sheet-or--1 prefix.
            InternalSheetBase docSheet = shapePath.DocumentModelPart as InternalSheetBase;
            writer.Write(docSheet != null ? docSheet.SheetId : -1);
            WriteShapePath(shapePath);
        }
        void WriteShapeGuideObject(object obj) {
            ModelShapeGuide guide = (ModelShapeGuide)obj;
            // Same sheet-or--1 prefix.
            InternalSheetBase docSheet = guide.DocumentModelPart as InternalSheetBase;
            writer.Write(docSheet != null ? docSheet.SheetId : -1);
            WriteShapeGuide(guide);
        }
        void WriteDrawingFillObject(object obj) {
            IDrawingFill fill = (IDrawingFill)obj;
            WriteDrawingFill(fill);
        }
        void WriteOfficeImageObject(object obj) {
            OfficeImage image = (OfficeImage)obj;
            // The image's persistent id is written before its data.
            WritePersistentId(image);
            WriteNullableOfficeImage(image);
        }
        void WriteDrawingText3DObject(object obj) {
            IDrawingText3D text3D = (IDrawingText3D)obj;
            WriteText3D(text3D);
        }
        void WriteDrawingTextAutoFitObject(object obj) {
            IDrawingTextAutoFit textAutoFit = (IDrawingTextAutoFit)obj;
            WriteTextAutoFit(textAutoFit);
        }
        void WriteDrawingUnderlineFillObject(object obj) {
            IUnderlineFill underlineFill = (IUnderlineFill)obj;
            WriteUnderlineFill(underlineFill);
        }
        void WriteDrawingStrokeUnderlineObject(object obj) {
            IStrokeUnderline drawingStrokeUnderline = (IStrokeUnderline)obj;
            WriteStrokeUnderline(drawingStrokeUnderline);
        }
        void WriteDrawingBulletObject(object obj) {
            IDrawingBullet bullet = (IDrawingBullet)obj;
            WriteBullet(bullet);
        }
        void WriteDrawingTextTabStopObject(object obj) {
            DrawingTextTabStop tabStop = (DrawingTextTabStop)obj;
            WriteTextTabStop(tabStop);
        }
        void WriteColorTransformObject(object obj) {
            ColorTransformBase colorTransform = (ColorTransformBase)obj;
            WriteColorTransform(colorTransform);
        }
        void WriteDrawingEffectObject(object obj) {
            IDrawingEffect drawingEffect = (IDrawingEffect)obj;
            WriteDrawingEffect(drawingEffect);
        }
        void WritePathInstructionObject(object obj) {
            IPathInstruction pathInstruction = (IPathInstruction)obj;
            WritePathInstruction(pathInstruction);
        }
        void WritePivotCacheObject(object obj) {
            PivotCache cache = (PivotCache)obj;
            // This goes through the same routine as ExportPivotCaches, so a single cache written
            // as an object gets the same part header and layout and is also added to
            // exportedPivotCaches.
            ExportPivotCache(cache);
        }
        void WritePivotCacheRecordValueObject(object obj) {
            // No prefix; the value's persistent id, type byte and payload are all written by
            // WritePivotCacheRecordValue.
            WritePivotCacheRecordValue((IPivotCacheRecordValue)obj);
        }
        void WritePivotTableObject(object obj) {
            PivotTable pivotTable = (PivotTable)obj;
            writer.Write(pivotTable.Worksheet.SheetId);
            WritePivotTable(pivotTable);
        }
        void WritePivotCacheCalculatedItemObject(object obj) {
            PivotCacheCalculatedItem item = (PivotCacheCalculatedItem)obj;
            WritePivotCacheCalculatedItem(item);
        }
        void WritePivotCacheFieldObject(object obj) {
            PivotCacheField item = (PivotCacheField)obj;
            WritePivotCacheField(item);
        }
        void WritePivotDataFieldObject(object obj) {
            PivotDataField item = (PivotDataField)obj;
            int parentId = HistoryWriter.GetObjectId(item.Parent);
            writer.Write(parentId);
            WritePivotDataField(item);
        }
        void WritePivotFieldObject(object obj) {
            PivotField field = (PivotField)obj;
            int parentId = HistoryWriter.GetObjectId(field.Parent);
            writer.Write(parentId);
            WritePivotField(field);
        }
        void WritePivotItemObject(object obj) {
            PivotItem item = (PivotItem)obj;
            int parentId = HistoryWriter.GetObjectId(item.Parent);
            writer.Write(parentId);
            WritePivotItem(item);
        }
        void WritePivotFilterObject(object obj) {
            PivotFilter filter = (PivotFilter)obj;
            // A pivot filter's sheet is reached through its AutoFilter.
            writer.Write(filter.AutoFilter.Sheet.SheetId);
            WritePivotFilter(filter);
        }
        void WritePivotAreaReferenceObject(object obj) {
            PivotAreaReference item = (PivotAreaReference)obj;
            WritePivotAreaReference(item);
        }
        void WritePivotFormatObject(object obj) {
            PivotFormat format = (PivotFormat)obj;
            // A format whose pivot area has no range writes -1 before the format data.
            CellRange range = format.PivotArea.Range;
            if (range != null)
                writer.Write(range.SheetId);
            else
                writer.Write(-1);
            WritePivotFormat(format);
        }
        void WritePivotConditionalFormatObject(object obj) {
            PivotConditionalFormat format = (PivotConditionalFormat)obj;
            // Only the first pivot area decides the sheet id; an empty PivotAreas list, or a first
            // area with no range, writes -1.
            PivotArea pivotArea = format.PivotAreas.FirstOrDefault();
            if (pivotArea != null && pivotArea.Range != null)
                writer.Write(pivotArea.Range.SheetId);
            else
                writer.Write(-1);
            WritePivotConditionalFormat(format);
        }
        void WritePivotAreaObject(object obj) {
            PivotArea area = (PivotArea)obj;
            if (area.Range != null)
                writer.Write(area.Range.SheetId);
            else
                writer.Write(-1);
            WritePivotArea(area);
        }
        void WritePivotChartFormatObject(object obj) {
            PivotChartFormat format = (PivotChartFormat)obj;
            CellRange range = format.PivotArea.Range;
            // Same sheet-or--1 prefix, taken from the format's pivot area.
            if (range != null)
                writer.Write(format.PivotArea.Range.SheetId);
            else
                writer.Write(-1);
            WritePivotChartFormat(format);
        }
        void WritePivotHierarchyObject(object obj) {
            PivotHierarchy item = (PivotHierarchy)obj;
            WritePivotHierarchy(item);
        }
        void WriteMemberPropertyObject(object obj) {
            MemberProperty item = (MemberProperty)obj;
            WriteMemberProperty(item);
        }
        void WriteChartPivotFormatObject(object obj) {
            ChartPivotFormat item = (ChartPivotFormat)obj;
            WriteChartPivotFormat(item);
        }
        void WritePivotFieldReferenceObject(object obj) {
            PivotFieldReference item = (PivotFieldReference)obj;
            WritePivotFieldReference(item);
        }
        void WritePivotPageFieldObject(object obj) {
            PivotPageField pivotPageField = (PivotPageField)obj;
            int parentId = HistoryWriter.GetObjectId(pivotPageField.Parent);
            writer.Write(parentId);
            WritePivotPageField(pivotPageField);
        }
        void WriteSlicerObject(object obj) {
            Slicer slicer = (Slicer)obj;
            // The sheet comes from the slicer's floating object; the cache id and floating object
            // id follow in that order before the slicer data.
            writer.Write(slicer.FloatingObject.Worksheet.SheetId);
            writer.Write(HistoryWriter.GetObjectId(slicer.Cache));
            writer.Write(HistoryWriter.GetObjectId(slicer.FloatingObject));
            WriteSlicerForHistory(slicer);
        }
        void WriteSlicerCacheObject(object obj) {
            SlicerCache cache = (SlicerCache)obj;
            WriteSlicerCache(cache);
        }
        void WriteSlicerCacheItemObject(object obj) {
            SlicerCacheItem item = (SlicerCacheItem)obj;
            WriteSlicerCacheItem(item);
        }
        void ExportPivotCaches() {
            // Writes the collection's persistent id, then the cache count, then each cache in
            // index order; an empty collection writes only the id and 0.
            PivotCacheCollection collection = model.PivotCaches;
            WritePersistentId(collection);
            int count = collection.Count;
            writer.Write(count);
            for (int i = 0; i < count; i++)
                ExportPivotCache(model.PivotCaches[i]);
        }
        void ExportPivotCache(PivotCache cache) {
            // The part header opens each cache; the sections after it are written in a fixed order
            // that any change must keep.
            WritePartHeader("PivotCache", 1);
            WritePersistentId(cache);
            WritePivotCacheSource(cache.Source);
            WritePivotCacheRecords(cache.Records);
            WritePivotCacheFields(cache.CacheFields);
            WritePivotCacheCalculatedItems(cache.CalculatedItems);
            WritePivotTupleCache(cache.TupleCache);
            WritePivotCacheCalculatedMembers(cache.CalculatedMembers);
            WritePivotCacheHierarchies(cache.CacheHierarchies);
            WritePivotCacheKpis(cache.Kpis);
            WritePivotCacheDimensions(cache.Dimensions);
            WritePivotCacheMeasureGroups(cache.MeasureGroups);
            WritePivotCacheDimensionMaps(cache.DimensionMaps);
            writer.Write(cache.PackedValues);
            // The refresh date is stored as its tick count, a 64-bit integer.
            writer.Write(cache.RefreshedDate.Ticks);
            WriteUnicodeString(cache.RefreshedBy);
            writer.Write(cache.MissingItemsLimit);
            writer.Write(cache.CreatedVersion);
            writer.Write(cache.RefreshedVersion);
            writer.Write(cache.MinRefreshableVersion);
            // Each cache is recorded with the number of entries already present, so caches
            // exported one after another against an empty map get 0, 1, 2 in turn.
            exportedPivotCaches.Add(cache, exportedPivotCaches.Count);
        }
        void WritePivotCacheSource(IPivotCacheSource source) {
            PivotCacheType type = source.Type;
            // The type byte is written before the switch, so a type outside the four cases writes
            // only this byte and nothing more.
            writer.Write((byte)type);
            switch (type) {
                case PivotCacheType.Worksheet:
                    // The as cast makes the compiler pick the typed overload; if Type disagrees
                    // with the actual class, that overload receives null.
                    WritePivotCacheSource(source as PivotCacheSourceWorksheet);
                    return;
                case PivotCacheType.External:
                    WritePivotCacheSource(source as PivotCacheSourceExternal);
                    return;
                case PivotCacheType.Consolidation:
                    WritePivotCacheSource(source as PivotCacheSourceConsolidation);
                    return;
                case PivotCacheType.Scenario:
                    WritePivotCacheSource(source as PivotCacheSourceScenario);
                    return;
            }
        }
        void WritePivotCacheSource(PivotCacheSourceWorksheet source) {
            WritePersistentId(source);
            WriteExpressionBinary(source.Expression);
        }
        void WritePivotCacheSource(PivotCacheSourceConsolidation source) {
            List<PivotCacheSourceConsolidationPage> pages = source.Pages;
            // Counts precede items, so an empty page list writes just 0 before the range sets.
            writer.Write(pages.Count);
            for (int i = 0; i < pages.Count; i++)
                WritePivotCacheSourceConsolidationPage(pages[i]);
            List<PivotCacheSourceConsolidationRangeSet> rangeSets = source.RangeSets;
            writer.Write(rangeSets.Count);
            for (int i = 0; i < rangeSets.Count; i++)
                WritePivotCacheSourceConsolidationRangeSet(rangeSets[i]);
            // AutoPage follows both lists.
            writer.Write(source.AutoPage);
        }
        void WritePivotCacheSourceConsolidationPage(PivotCacheSourceConsolidationPage page) {
            List<string> itemNames = page.ItemNames;
            writer.Write(itemNames.Count);
            for (int i = 0; i < itemNames.Count; i++)
                WriteUnicodeString(itemNames[i]);
        }
        void WritePivotCacheSourceConsolidationRangeSet(PivotCacheSourceConsolidationRangeSet rangeSet) {
            // The range set's source reference is written first, then the four page field item
            // indexes in a fixed order.
            WritePivotCacheSource(rangeSet.SourceReference);
            writer.Write(rangeSet.PageFieldItemIndex1);
            writer.Write(rangeSet.PageFieldItemIndex2);
            writer.Write(rangeSet.PageFieldItemIndex3);
            writer.Write(rangeSet.PageFieldItemIndex4);
        }
        void WritePivotCacheSource(PivotCacheSourceExternal source) {
            // An external source writes only its connection id.
            writer.Write(source.ConnectionId);
        }
        /// <summary>
        /// A scenario source adds nothing beyond the type byte already written.
        /// </summary>
        void WritePivotCacheSource(PivotCacheSourceScenario source) {
        }
        void WritePivotCacheRecords(PivotCacheRecordCollection records) {
            // The records use a count-then-items layout at two levels: the record count, then for
            // each record its value count and its values.
            int count = records.Count;
            writer.Write(count);
            for (int i = 0; i < count; i++)
                WritePivotCacheRecord(records[i]);
        }
        void WritePivotCacheRecord(IPivotCacheRecord record) {
            int count = record.Count;
            writer.Write(count);
            for (int i = 0; i < count; i++)
                WritePivotCacheRecordValue(record[i]);
        }
        void WritePivotCacheRecordValue(IPivotCacheRecordValue value) {
            // Each value writes its persistent id, then its type byte, then the visitor writes the
            // type-specific payload.
            WritePersistentId(value);
            PivotCacheRecordValueType valueType = value.ValueType;
            writer.Write((byte)valueType);
            value.Visit(this);
        }
        public void Visit(PivotCacheRecordSharedItemsIndexValue value) {
            // A shared-items index value writes only the index, without the base fields the other
            // value kinds write.
            writer.Write(value.IndexValue);
        }
        public void Visit(PivotCacheRecordBooleanValue value) {
            // A false flag comes first; the cast to PivotCacheRecordValueBase selects the base
            // overload, which writes the shared fields, rather than calling this method again; the
            // boolean itself comes last.
            writer.Write(false);
            Visit((PivotCacheRecordValueBase)value);
            writer.Write(value.Value);
        }
        public void Visit(PivotCacheRecordDateTimeValue value) {
            // Same layout as the boolean value: a false flag, the base fields, then the date
            // value.
            writer.Write(false);
            Visit((PivotCacheRecordValueBase)value);
            writer.Write(value.Value);
        }
        public void Visit(PivotCacheRecordEmptyValue value) {
            // An empty value writes only the formatted-value fields; the cast selects that
            // overload instead of calling this method again.
            Visit((PivotCacheRecordFormattedValue)value);
        }
        public void Visit(PivotCacheRecordNumericValue value) {
            // A numeric value writes the formatted-value fields first and the number after them.
            Visit((PivotCacheRecordFormattedValue)value);
            writer.Write(value.Value);
        }
    }
}
