/*
 * Serializes a spreadsheet DocumentModel into one binary stream through a BinaryWriter, writing
 * parts in a fixed sequence that a reader must follow in the same order. Visitor interfaces let
 * each concrete drawing object, bullet, text run and path instruction write its own tag byte and
 * payload. The shared writer field is assigned in Export(Stream) and set back to null afterwards,
 * so every helper here only works while an export is running. The image, history-target and
 * written-object tables are cleared before and after each export, so deduplication ids are local
 * to one stream. A stack of open group shapes tells nested children to skip their anchor data.
 */
namespace DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Export {
    #region Using
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Text;

    using DevExpress.Office;
    using DevExpress.Office.Drawing;
    using DevExpress.Office.DrawingML;
    using DevExpress.Office.History;
    using DevExpress.Office.Import.Excel;
    using DevExpress.Office.Model;
    using DevExpress.Office.Utils;
    using DevExpress.Utils;
    using DevExpress.XtraPrinting.Native;
    using DevExpress.XtraSpreadsheet.Model;
    using static DevExpress.XtraSpreadsheet.Model.DataValidation;
    using DevExpress.XtraSpreadsheet.Services;
    using DevExpress.XtraSpreadsheet.Services.Implementation;
    using DevExpress.XtraSpreadsheet.Utils;
    #endregion
    public partial class ModelExporter : IChartTextVisitor, IAxisVisitor, IChartViewVisitor, ISeriesVisitor, IDataReferenceVisitor, IDrawingEffectVisitor, IColorTransformVisitor, IDrawingFillVisitor, IDrawingText3DVisitor,
       IDrawingTextAutoFitVisitor, IDrawingBulletVisitor, IDrawingTextRunVisitor, IPathInstructionWalker, IDrawingObjectVisitor, IChainPrecedentVisitor, IHistoryWriter, IPivotCacheRecordValueVisitor, IPivotCellDataFieldCalculationInfoVisitor {
        #region Fields
        readonly Dictionary<AxisBase, int> axisIdTable = new Dictionary<AxisBase, int>();
        /// <summary>
        /// Group shapes whose children are being written right now; while it is non-empty,
        /// WriteAnchorData writes nothing for the current object.
        /// </summary>
        readonly Stack<GroupShape> groupShapes = new Stack<GroupShape>();
        /// <summary>
        /// Keyed by an image's RootImage; the value is the sequential id given when that root was
        /// first written, so later uses of the same root write only the id.
        /// </summary>
        readonly Dictionary<OfficeImage, int> exportedImages = new Dictionary<OfficeImage, int>();
        readonly Dictionary<PivotCache, int> exportedPivotCaches = new Dictionary<PivotCache, int>();
        readonly ModelExporterOptions options = new ModelExporterOptions();
        /// <summary>
        /// Reference equality keeps two distinct objects apart even when their Equals would call
        /// them equal, so each live object gets its own entry.
        /// </summary>
        readonly Dictionary<object, int> historyTargets = new Dictionary<object, int>(new ObjectReferenceEqualityComparer<object>());
        /// <summary>
        /// Also compares by reference, so equal-but-separate objects are tracked separately.
        /// </summary>
        readonly HashSet<object> writtenObjects = new HashSet<object>(new ObjectReferenceEqualityComparer<object>());
        readonly Dictionary<VmlShape, int> vmlShapeIdTable = new Dictionary<VmlShape, int>();
        #endregion
        public ModelExporter(DocumentModel model) {
            // Throws at construction for a null model, so every later method can use the model
            // field without checking it.
            Guard.ArgumentNotNull(model, "model");
            this.model = model;
        }
        #region Main Methods
        /// <summary>
        /// FileMode.Create creates the file or truncates an existing one; FileShare.Read lets other
        /// readers open it meanwhile, and the using block disposes the stream even if Export
        /// throws.
        /// </summary>
        public void Export(string fileName) {
            using (FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.Read))
                Export(fs);
        }
        /// <summary>
        /// The call order below is the stream layout, so a reader must consume the parts in the
        /// same sequence. History is disabled and import/export settings are applied for the whole
        /// write; the finally block restores both even if a part throws. The BinaryWriter is never
        /// disposed here, so the caller's stream stays open.
        /// </summary>
        public void Export(Stream stream) {
            // Clearing first makes image ids start at 0 for every export, even if an earlier
            // export on this instance failed part-way.
            exportedImages.Clear();
            historyTargets.Clear();
            writtenObjects.Clear();
            RegisterHistory();
            // Encoding.Unicode makes any char or string written directly through this BinaryWriter
            // use UTF-16.
            writer = new BinaryWriter(stream, Encoding.Unicode);
            // While history is disabled, reads and helper calls made during export add no undo
            // entries to the model.
            model.History.DisableHistory();
            model.DataContext.SetImportExportSettings();
            try {
                WriteSignature();
                ExportDocumentCache();
                ExportDrawingCache();
                ExportPivotCaches();
                ExportStyleSheet();
                ExportSharedStrings();
                ExportWorkbookGlobals();
                ExportWorksheets();
                ExportSlicerCaches();
                ExportSlicers();
                ExportDocumentProperties();
                ExportVbaProject();
                ExportCustomXmlParts();
                ExportCustomUI();
                ExportCustomData();
                ExportDataModel();
                ExportCalculationChain();
                ExportDependenciesTree();
                ExportHistoryObjects();
                ExportHistory();
            }
            finally {
                model.DataContext.SetWorkbookDefinedSettings();
                model.History.EnableHistory();
                writer = null;
                exportedImages.Clear();
                historyTargets.Clear();
                writtenObjects.Clear();
            }
        }
        /// <summary>
        /// Writes the chain's cells as object ids in chain order, with no leading count; a reader
        /// keeps reading ids until it meets the int.MaxValue sentinel.
        /// </summary>
        void ExportCalculationChain() {
            WritePartHeader("CalculationChain", 1);
            CellsChain chain = model.CalculationChain.CellsChain;
            foreach (ICell cell in chain) {
                int cellId = HistoryWriter.GetObjectId(cell);
                writer.Write(cellId);
            }
            // Sentinel closing the id list; an empty chain writes only this value after the
            // header.
            writer.Write(int.MaxValue); 
        }
        /// <summary>
        /// Writes the number of precedent trees. When the calculation logic is not chain-based, or
        /// when it has no trees, only that count (0) is written and no calculation-state byte
        /// follows.
        /// </summary>
        void ExportDependenciesTree() {
            WritePartHeader("DependenciesTree", 1);
            ChainBasedCalculationLogic chainBasedLogic = model.CalculationChain.CalculationLogic as ChainBasedCalculationLogic;
            if (chainBasedLogic != null) {
                writer.Write(chainBasedLogic.PrecedentsTrees.Count);
                if (chainBasedLogic.PrecedentsTrees.Count > 0)
                    ExportDependenciesTreeCore(chainBasedLogic);
            } else
                writer.Write(0);
        }
        /// <summary>
        /// Each dictionary entry becomes its int key followed by its tree, in enumeration order; a
        /// single calculation-state byte closes the list.
        /// </summary>
        void ExportDependenciesTreeCore(ChainBasedCalculationLogic chainBasedLogic) {
            foreach (KeyValuePair<int, CellPrecedentsRTree> col in chainBasedLogic.PrecedentsTrees) {
                writer.Write(col.Key);
                WritePrecedentsTree(col.Value);
            }
            writer.Write((byte)chainBasedLogic.CalculationState);
        }
        /// <summary>
        /// Single-cell precedents come before the inner R-tree, and a reader must keep that order.
        /// </summary>
        void WritePrecedentsTree(CellPrecedentsRTree tree) {
            WriteCellSinglePrecedents(tree.CellSinglePrecedents);
            WriteRTree(tree.InnerTree);
        }
        #endregion

        #region Text

        /// <summary>
        /// Layout: persistent id, paragraph info index, exactly three spacing indexes, default
        /// character properties, then the four bullet slots in the fixed order common, color,
        /// typeface, size, and finally the tab stops.
        /// </summary>
        void WriteTextParagraphProperties(DrawingTextParagraphProperties properties) {
            WritePersistentId(properties);
            writer.Write(properties.TextParagraphInfoIndex);
            // The loop count is fixed at three, so the reader must read exactly three indexes
            // whatever the array holds.
            for (int i = 0; i < 3; i++)
                writer.Write(properties.TextSpacingInfoIndexes[i]);
            WriteTextCharacterProperties(properties.DefaultCharacterProperties);
            WriteBullet(properties.Bullets.Common);
            WriteBullet(properties.Bullets.Color);
            WriteBullet(properties.Bullets.Typeface);
            WriteBullet(properties.Bullets.Size);
            WriteTextTabStops(properties.TabStopList);
        }
        /// <summary>
        /// Fonts go in the fixed order latin, east Asian, symbol, complex script. Language and
        /// alternate language are stored by their Name strings, followed by the bookmark.
        /// </summary>
        void WriteTextCharacterProperties(DrawingTextCharacterProperties properties) {
            WritePersistentId(properties);
            writer.Write(properties.Index);
            WriteOutline(properties.Outline);
            WriteDrawingFill(properties.Fill);
            WriteContainerEffect(properties.Effects);
            WriteDrawingColor(properties.Highlight);
            WriteUnderlineFill(properties.UnderlineFill);
            WriteStrokeUnderline(properties.StrokeUnderline);
            WriteDrawingTextFont(properties.Latin);
            WriteDrawingTextFont(properties.EastAsian);
            WriteDrawingTextFont(properties.Symbol);
            WriteDrawingTextFont(properties.ComplexScript);
            WriteUnicodeString(properties.Language.Name);
            WriteUnicodeString(properties.AlternateLanguage.Name);
            WriteUnicodeString(properties.Bookmark);
        }
        /// <summary>
        /// The type byte goes first. For FillClone the underline fill object is itself written as a
        /// full drawing fill through the cast; every other type writes only a persistent id.
        /// </summary>
        void WriteUnderlineFill(IUnderlineFill fill) {
            writer.Write((byte)fill.Type);
            if (fill.Type == DrawingUnderlineFillType.FillClone) {
                // The cast throws InvalidCastException if a FillClone-typed object does not
                // implement IDrawingFill.
                WriteDrawingFill((IDrawingFill)fill);
                return;
            } else
                WritePersistentId(fill);
        }
        /// <summary>
        /// Same pattern as the underline fill: the Outline type serializes the object as a full
        /// outline, and any other type writes just its persistent id.
        /// </summary>
        void WriteStrokeUnderline(IStrokeUnderline underline) {
            writer.Write((byte)underline.Type);
            if (underline.Type == DrawingStrokeUnderlineType.Outline) {
                Outline outline = (Outline)underline;
                WriteOutline(outline);
            } else
                WritePersistentId(underline);
        }
        /// <summary>
        /// Typeface and panose are strings; charset and pitch family are written in the width of
        /// their property types.
        /// </summary>
        void WriteDrawingTextFont(DrawingTextFont font) {
            WritePersistentId(font);
            WriteUnicodeString(font.Typeface);
            WriteUnicodeString(font.Panose);
            writer.Write(font.Charset);
            writer.Write(font.PitchFamily);
        }
        /// <summary>
        /// After the id and the bullet's own type byte, Visit calls exactly one visitor method
        /// below, which adds a second tag byte (0 to 10) for the concrete variant and then its
        /// payload. For example, an auto-numbered bullet writes id, type byte, tag 6, a short
        /// scheme and StartAt.
        /// </summary>
        void WriteBullet(IDrawingBullet bullet) {
            WritePersistentId(bullet);
            writer.Write((byte)bullet.Type);
            bullet.Visit(this);
        }
        /// <summary>
        /// Points (tag 0) and percentage (tag 1) carry the same payload shape, so only the tag
        /// tells the reader which unit Value is in.
        /// </summary>
        void IDrawingBulletVisitor.Visit(DrawingBulletSizePoints bullet) {
            writer.Write((byte)0);
            writer.Write(bullet.Value);
        }
        void IDrawingBulletVisitor.Visit(DrawingBulletSizePercentage bullet) {
            writer.Write((byte)1);
            writer.Write(bullet.Value);
        }
        void IDrawingBulletVisitor.Visit(DrawingTextFont bullet) {
            writer.Write((byte)2);
            WriteDrawingTextFont(bullet);
        }
        void IDrawingBulletVisitor.Visit(DrawingColor bullet) {
            writer.Write((byte)3);
            WriteDrawingColor(bullet);
        }
        void IDrawingBulletVisitor.Visit(DrawingBlip bullet) {
            writer.Write((byte)4);
            WriteBlip(bullet);
        }
        void IDrawingBulletVisitor.Visit(DrawingBulletCharacter bullet) {
            writer.Write((byte)5);
            WriteUnicodeString(bullet.Character);
        }
        void IDrawingBulletVisitor.Visit(DrawingBulletAutoNumbered bullet) {
            writer.Write((byte)6);
            writer.Write((short)bullet.SchemeType);
            writer.Write(bullet.StartAt);
        }
        /// <summary>
        /// The follow-text variants (tags 7, 8, 9) and no-bullets (tag 10) carry no payload; the
        /// tag alone is the whole record.
        /// </summary>
        void IDrawingBulletVisitor.VisitBulletColorFollowText() {
            writer.Write((byte)7);
        }
        void IDrawingBulletVisitor.VisitBulletSizeFollowText() {
            writer.Write((byte)8);
        }
        void IDrawingBulletVisitor.VisitBulletTypefaceFollowText() {
            writer.Write((byte)9);
        }
        void IDrawingBulletVisitor.VisitNoBullets() {
            writer.Write((byte)10);
        }
        /// <summary>
        /// Count-prefixed list; an empty collection writes just its id and 0.
        /// </summary>
        void WriteTextTabStops(DrawingTextTabStopCollection collection) {
            WritePersistentId(collection);
            int count = collection.Count;
            writer.Write(count);
            for (int i = 0; i < count; i++) {
                DrawingTextTabStop item = collection[i];
                WriteTextTabStop(item);
            }
        }
        /// <summary>
        /// Position is written only when HasPosition is true, after the alignment byte, so a reader
        /// must check the flag before reading it.
        /// </summary>
        void WriteTextTabStop(DrawingTextTabStop item) {
            WritePersistentId(item);
            bool hasPosition = item.HasPosition;
            writer.Write(hasPosition);
            writer.Write((byte)item.Alignment);
            if (hasPosition)
                writer.Write(item.Position);
        }
        /// <summary>
        /// Count-prefixed; each run's visitor writes its own tag: 0 for a plain run, 1 for a field,
        /// 2 for a line break.
        /// </summary>
        void WriteTextRuns(DrawingTextRunCollection collection) {
            WritePersistentId(collection);
            int count = collection.Count;
            writer.Write(count);
            for (int i = 0; i < count; i++) {
                IDrawingTextRun item = collection[i];
                item.Visit(this);
            }
        }
        /// <summary>
        /// A line break writes no persistent id or text of its own, only its character properties.
        /// </summary>
        void IDrawingTextRunVisitor.Visit(DrawingTextLineBreak item) {
            writer.Write((byte)2);
            WriteTextCharacterProperties(item.RunProperties);
        }
        /// <summary>
        /// Text and run properties come first, then the field id as the 16 bytes from
        /// Guid.ToByteArray, the field type string and the paragraph properties.
        /// </summary>
        void IDrawingTextRunVisitor.Visit(DrawingTextField item) {
            writer.Write((byte)1);
            WritePersistentId(item);
            WriteUnicodeString(item.Text);
            WriteTextCharacterProperties(item.RunProperties);
            writer.Write(item.FieldId.ToByteArray());
            WriteUnicodeString(item.FieldType);
            WriteTextParagraphProperties(item.ParagraphProperties);
        }
        void IDrawingTextRunVisitor.Visit(DrawingTextRun item) {
            writer.Write((byte)0);
            WritePersistentId(item);
            WriteUnicodeString(item.Text);
            WriteTextCharacterProperties(item.RunProperties);
        }

        #endregion

        #region Path Geometry

        /// <summary>
        /// Path tags: 0 arc, 1 close, 2 cubic Bezier, 3 line, 4 move, 5 quadratic Bezier. Both
        /// Bezier kinds pass their point lists to WriteAdjustablePoints.
        /// </summary>
        void IPathInstructionWalker.Visit(PathQuadraticBezier value) {
            writer.Write((byte)5);
            WriteAdjustablePoints(value.Points);
        }

        /// <summary>
        /// Coordinates are written as their ToString() text instead of numbers, X before Y.
        /// </summary>
        void IPathInstructionWalker.Visit(PathMove pathMove) {
            writer.Write((byte)4);
            WriteUnicodeString(pathMove.Point.X.ToString());
            WriteUnicodeString(pathMove.Point.Y.ToString());
        }

        void IPathInstructionWalker.Visit(PathLine pathLine) {
            writer.Write((byte)3);
            WriteUnicodeString(pathLine.Point.X.ToString());
            WriteUnicodeString(pathLine.Point.Y.ToString());
        }

        void IPathInstructionWalker.Visit(PathCubicBezier value) {
            writer.Write((byte)2);
            WriteAdjustablePoints(value.Points);
        }

        /// <summary>
        /// Close carries no payload beyond its tag.
        /// </summary>
        void IPathInstructionWalker.Visit(PathClose value) {
            writer.Write((byte)1);
        }

        /// <summary>
        /// The four arc values go as ToString() text in the order width radius, height radius,
        /// start angle, swing angle.
        /// </summary>
        void IPathInstructionWalker.Visit(PathArc pathArc) {
            writer.Write((byte)0);
            WriteUnicodeString(pathArc.WidthRadius.ToString());
            WriteUnicodeString(pathArc.HeightRadius.ToString());
            WriteUnicodeString(pathArc.StartAngle.ToString());
            WriteUnicodeString(pathArc.SwingAngle.ToString());
        }

        #endregion

        #region XL Workbook Model

        /// <summary>
        /// Writes the object count, then for each object its index in the collection, the
        /// container's z-order for it, the drawing type as a short, and its visitor payload.
        /// GroupShape calls this again for its children, so the format nests. An empty container
        /// writes only 0.
        /// </summary>
        void WriteDrawingObjects(IDrawingObjectsContainer container) {
            DrawingObjectsCollection drawingObjects = container.DrawingObjects;
            int count = drawingObjects.Count;
            writer.Write(count);
            for (int i = 0; i < count; i++) {
                IDrawingObject drawingObject = drawingObjects[i];
                writer.Write(drawingObject.IndexInCollection);
                writer.Write(container.GetZOrder(drawingObject));
                writer.Write((short)drawingObject.DrawingType);
                drawingObject.Visit(this);
            }
        }
        /// <summary>
        /// Returns at once for children of a group (stack non-empty), so nested objects carry no
        /// anchor record. TwoCell writes resizing behavior and both points; OneCell writes the From
        /// point plus size; Absolute writes coordinates plus size. Any other anchor type writes
        /// only the id and the type short.
        /// </summary>
        void WriteAnchorData(IDrawingObject drawingObject) {
            if (groupShapes.Count > 0)
                return;
            WritePersistentId(drawingObject.DrawingObject.GetAnchorData());
            AnchorType anchorType = drawingObject.AnchorType;
            writer.Write((short)anchorType);
            switch (anchorType) {
                case AnchorType.TwoCell:
                    writer.Write((short)drawingObject.ResizingBehavior);
                    WriteAnchorPoint(drawingObject.From);
                    WriteAnchorPoint(drawingObject.To);
                    break;
                case AnchorType.OneCell:
                    WriteAnchorPoint(drawingObject.From);
                    writer.Write(drawingObject.Width);
                    writer.Write(drawingObject.Height);
                    break;
                case AnchorType.Absolute:
                    writer.Write(drawingObject.CoordinateX);
                    writer.Write(drawingObject.CoordinateY);
                    writer.Write(drawingObject.Width);
                    writer.Write(drawingObject.Height);
                    break;
            }
        }
        /// <summary>
        /// Column, row, then column offset and row offset; the reader must use the same order.
        /// </summary>
        void WriteAnchorPoint(AnchorPoint point) {
            writer.Write(point.Col);
            writer.Write(point.Row);
            writer.Write(point.ColOffset);
            writer.Write(point.RowOffset);
        }
        /// <summary>
        /// Common prefix shared by every drawing object: persistent id, property id and name,
        /// drawing info index, transform, and the locks as a persistent id plus an index.
        /// </summary>
        void WriteDrawingObject(DrawingObject drawingObject) {
            WritePersistentId(drawingObject);
            writer.Write(drawingObject.Properties.Id);
            WriteUnicodeString(drawingObject.Properties.Name);
            writer.Write(drawingObject.DrawingInfoIndex);
            WriteTransform2D(drawingObject.Transform2D);
            WritePersistentId(drawingObject.Locks);
            writer.Write(drawingObject.Locks.Index);
        }
        void WriteTransform2D(Transform2D transform) {
            WritePersistentId(transform);
            // The transform serializes its own fields through the shared writer.
            transform.Write(writer);
        }
        /// <summary>
        /// Deduplicates by RootImage: the first time a root appears it gets id = current table
        /// count and its bytes are written; later, only that id is written. For example, images A,
        /// B, A give 0 + bytes, 1 + bytes, then 0 alone, so a reader treats an unseen id as
        /// carrying data. The bytes come from the passed image in its RawFormat, not from the root.
        /// </summary>
        void WriteOfficeImage(OfficeImage image) {
            OfficeImage rootImage = image.RootImage;
            int imageIdCore;
            if (exportedImages.TryGetValue(rootImage, out imageIdCore)) {
                writer.Write(imageIdCore);
                return;
            }
            imageIdCore = exportedImages.Count;
            OfficeImageFormat imageFormat = image.RawFormat;
            byte[] imageBytes = image.GetImageBytesSafe(imageFormat);
            writer.Write(imageIdCore);
            writer.Write(imageBytes.Length);
            writer.Write(imageBytes);
            exportedImages.Add(rootImage, imageIdCore);
        }
        /// <summary>
        /// A bool flag comes first, so a null image costs one byte and writes nothing else.
        /// </summary>
        void WriteNullableOfficeImage(OfficeImage image) {
            bool hasImage = image != null;
            writer.Write(hasImage);
            if (hasImage)
                WriteOfficeImage(image);
        }
        /// <summary>
        /// Every visitor below starts with persistent id, anchor data, common drawing object and
        /// index. A picture then adds its blip fill, shape properties and style, plus an optional
        /// formula behind a bool flag.
        /// </summary>
        void IDrawingObjectVisitor.Visit(Picture picture) {
            WritePersistentId(picture);
            WriteAnchorData(picture);
            WriteDrawingObject(picture.DrawingObject);
            writer.Write(picture.Index);
            WriteBlipFill(picture.PictureFill);
            WriteShapeProperties(picture.ShapeProperties);
            WriteShapeStyle(picture.ShapeStyle);

            bool hasPictureFormula = picture.PictureFormula != null;
            writer.Write(hasPictureFormula);
            if (hasPictureFormula)
                WriteExpressionBinary(picture.PictureFormula);
        }
        /// <summary>
        /// Chart payload in fixed order: style, shape and text properties, print settings, color
        /// map override (written by itself), plot area, floor, side and back walls, 3-D view,
        /// title, legend, data table, primary then secondary axes, views, two enum bytes, pivot
        /// formats and pivot source.
        /// </summary>
        void IDrawingObjectVisitor.Visit(Chart chart) {
            WritePersistentId(chart);
            WriteAnchorData(chart);
            WriteDrawingObject(chart.DrawingObject);
            writer.Write(chart.Index);
            writer.Write(chart.Style);
            WriteShapeProperties(chart.ShapeProperties);
            WriteTextProperties(chart.TextProperties);
            WritePrintSettings(chart.PrintSettings);
            WritePersistentId(chart.ColorMapOverride);
            chart.ColorMapOverride.Write(writer);
            WritePlotArea(chart.PlotArea);
            WriteSurfaceOptions(chart.Floor);
            WriteSurfaceOptions(chart.SideWall);
            WriteSurfaceOptions(chart.BackWall);
            WriteView3DOptions(chart.View3D);
            WriteTitleOptions(chart.Title);
            WriteLegend(chart.Legend);
            WriteDataTableOptions(chart.DataTable);
            WriteAxisGroup(chart.PrimaryAxes);
            WriteAxisGroup(chart.SecondaryAxes);
            WriteChartViews(chart.Views);
            writer.Write((byte)chart.Antialiasing);
            writer.Write((byte)chart.SeriesDirection);
            WriteChartPivotFormats(chart.PivotFormats);
            WriteChartPivotSource(chart.PivotSource);
	    }
        void IDrawingObjectVisitor.Visit(ModelShape shape) {
            WritePersistentId(shape);
            WriteAnchorData(shape);
            WriteDrawingObject(shape.DrawingObject);
            writer.Write(shape.Index);
            WriteShapeProperties(shape.ShapeProperties);
            WriteShapeStyle(shape.ShapeStyle);
            // Text properties follow only when the flag written just before is true.
            writer.Write(shape.HasTextProperties);
            if (shape.HasTextProperties)
                WriteTextProperties(shape.TextProperties);
        }
        /// <summary>
        /// The group is pushed only after its own anchor data is written, so the group keeps its
        /// anchor while its children skip theirs. The finally pop runs even if a child throws, so
        /// the stack does not leave later top-level objects without anchors.
        /// </summary>
        void IDrawingObjectVisitor.Visit(GroupShape groupShape) {
            WritePersistentId(groupShape);
            WriteAnchorData(groupShape);
            WriteDrawingObject(groupShape.DrawingObject);
            writer.Write(groupShape.Index);
            WriteGroupShapeProperties(groupShape.GroupShapeProperties);
            groupShapes.Push(groupShape);
            try {
                WriteDrawingObjects(groupShape);
            }
            finally {
                groupShapes.Pop();
            }
        }
        void IDrawingObjectVisitor.Visit(ConnectionShape connectionShape) {
            WritePersistentId(connectionShape);
            // Unlike the other visitors, this one writes the persistent id of the drawing object's
            // container before the anchor data.
            WritePersistentId(connectionShape.DrawingObject.Container);
            WriteAnchorData(connectionShape);
            WriteDrawingObject(connectionShape.DrawingObject);
            writer.Write(connectionShape.Index);
            WriteConnectionShapeProperties(connectionShape.ShapeProperties);
            WriteShapeStyle(connectionShape.ShapeStyle);
            // Each end writes a connected flag, and its connection id and index only when the flag
            // is true.
            writer.Write(connectionShape.StartConnected);
            if (connectionShape.StartConnected) {
                writer.Write(connectionShape.StartConnectionId);
                writer.Write(connectionShape.StartConnectionIdx);
            }
            writer.Write(connectionShape.EndConnected);
            if (connectionShape.EndConnected) {
                writer.Write(connectionShape.EndConnectionId);
                writer.Write(connectionShape.EndConnectionIdx);
            }
        }
        /// <summary>
        /// The form control type byte goes right after the id, before anchor data, so a reader
        /// knows the variant early; ActiveX controls then append their control data after the
        /// common properties through the cast.
        /// </summary>
        void IDrawingObjectVisitor.Visit(FormControlBase formControl) {
            WritePersistentId(formControl);
            FormControlType formControlType = formControl.FormControlType;
            writer.Write((byte)formControlType);
            WriteAnchorData(formControl);
            WriteDrawingObject(formControl.DrawingObject);
            writer.Write(formControl.Index);
            WriteShapeProperties(formControl.ShapeProperties);
            writer.Write(formControl.HasTextProperties);
            if (formControl.HasTextProperties)
                WriteTextProperties(formControl.TextProperties);
            WriteFormControlProperties(formControl.Properties, formControl.Worksheet);
            if (formControlType == FormControlType.ActiveX)
                WriteActiveXFormControl((ActiveXFormControl)formControl);
        }
        /// <summary>
        /// Colors, layout and styles part names are strings. Data parts and images are
        /// count-prefixed key/value lists, and images pass through the shared deduplication in
        /// WriteOfficeImage.
        /// </summary>
        void IDrawingObjectVisitor.Visit(SmartArtDiagram smartArt) {
            WritePersistentId(smartArt);
            WriteAnchorData(smartArt);
            WriteDrawingObject(smartArt.DrawingObject);
            writer.Write(smartArt.Index);
            WriteUnicodeString(smartArt.ColorsPart);
            WriteUnicodeString(smartArt.LayoutPart);
            WriteUnicodeString(smartArt.StylesPart);
            writer.Write(smartArt.DataParts.Count);
            foreach (KeyValuePair<string, string> part in smartArt.DataParts) {
                WriteUnicodeString(part.Key);
                WriteUnicodeString(part.Value);
            }
            WriteUnicodeString(smartArt.DataModelExtensionMinVersion);
            WriteUnicodeString(smartArt.DataModelExtensionPart);
            writer.Write(smartArt.Images.Count);
            foreach (KeyValuePair<string, OfficeImage> image in smartArt.Images) {
                WriteUnicodeString(image.Key);
                WriteOfficeImage(image.Value);
            }
        }
        /// <summary>
        /// A slicer writes only the common drawing-object prefix.
        /// </summary>
        void IDrawingObjectVisitor.Visit(SlicerFloatingObject slicer) {
            WritePersistentId(slicer);
            WriteAnchorData(slicer);
            WriteDrawingObject(slicer.DrawingObject);
            writer.Write(slicer.Index);
        }
        /// <summary>
        /// After the common prefix come a bool flag, three part-name strings and a count-prefixed
        /// namespace table of string pairs.
        /// </summary>
        void IDrawingObjectVisitor.Visit(ChartEx chartEx) {
            WritePersistentId(chartEx);
            WriteAnchorData(chartEx);
            WriteDrawingObject(chartEx.DrawingObject);
            writer.Write(chartEx.Index);
            writer.Write(chartEx.ImportedFromOldVersion);
            WriteUnicodeString(chartEx.ChartPart);
            WriteUnicodeString(chartEx.StylesPart);
            WriteUnicodeString(chartEx.ColorsPart);
            writer.Write(chartEx.NamespaceTable.Count);
            foreach (KeyValuePair<string, string> part in chartEx.NamespaceTable) {
                WriteUnicodeString(part.Key);
                WriteUnicodeString(part.Value);
            }
        }
        void IDrawingObjectVisitor.Visit(SimpleTextBox simpleTextBox) {
            WritePersistentId(simpleTextBox);
            WriteAnchorData(simpleTextBox);
            WriteDrawingObject(simpleTextBox.DrawingObject);
            writer.Write(simpleTextBox.Index);
            writer.Write(simpleTextBox.HasTextProperties);
            if (simpleTextBox.HasTextProperties)
                WriteTextProperties(simpleTextBox.TextProperties);
        }
        /// <summary>
        /// Scalar properties go first in a fixed order, then the selected items, alt text, three
        /// nullable formulas and a nullable image. When a worksheet is given it is pushed as the
        /// current worksheet around the formula writes and popped in finally, even if a write
        /// throws; with null, formulas are written under whatever context is already current.
        /// </summary>
        void WriteFormControlProperties(FormControlProperties properties, Worksheet worksheet) {
            WritePersistentId(properties);
            writer.Write((byte)properties.ObjectType);
            writer.Write(properties.PackedValues);
            writer.Write((byte) properties.Checked);
            writer.Write(properties.DropLines);
            writer.Write((byte) properties.DropStyle);
            writer.Write(properties.DX);
            writer.Write(properties.Increment);
            writer.Write(properties.Min);
            writer.Write(properties.Max);
            writer.Write(properties.Value);
            writer.Write(properties.Page);
            writer.Write(properties.Selection);
            writer.Write((byte)properties.SelectionType);
            writer.Write((byte)properties.TextHAlign);
            writer.Write((byte)properties.TextVAlign);
            writer.Write((byte)properties.ClipboardFormat);
            WriteVmlMultiSelectedItems(properties.SelectedItems);
            WriteUnicodeString(properties.AltText);
            if (worksheet != null)
                worksheet.DataContext.PushCurrentWorksheet(worksheet);
            try {
                WriteNullableExpressionBinary(properties.FormulaMacro);
                WriteNullableExpressionBinary(properties.LinkedFormula);
                WriteNullableExpressionBinary(properties.ListItemsSourceRangeFormula);
            }
            finally {
                if (worksheet != null)
                    worksheet.DataContext.PopCurrentWorksheet();
            }
            WriteNullableOfficeImage(properties.Image);
        }
        /// <summary>
        /// Object id and three identifying strings come first, then a persistence byte, optional
        /// length-prefixed binary content behind a flag, and the property list.
        /// </summary>
        void WriteActiveXFormControl(ActiveXFormControl control) {
            writer.Write(control.ObjectId);
            ActiveXControlData controlData = control.ControlData;
            WriteUnicodeString(controlData.ClassId);
            WriteUnicodeString(controlData.ClassName);
            WriteUnicodeString(controlData.License);
            writer.Write((byte)controlData.Persistence);
            writer.Write(controlData.HasBinaryContent);
            if (controlData.HasBinaryContent) {
                writer.Write(controlData.BinaryContent.Length);
                writer.Write(controlData.BinaryContent);
            }
            WriteActiveXObjectProperties(controlData.ObjectProperties);
        }
        /// <summary>
        /// Count-prefixed list; each entry is name, value, then a flagged font and a flagged
        /// picture. A font carries its own property list, so this method and WriteActiveXFontObject
        /// recurse until a list is empty.
        /// </summary>
        void WriteActiveXObjectProperties(List<ActiveXObjectProperty> collection) {
            int count = collection.Count;
            writer.Write(count);
            for (int i = 0; i < count; i++) {
                ActiveXObjectProperty item = collection[i];
                WriteUnicodeString(item.Name);
                WriteUnicodeString(item.Value);
                writer.Write(item.HasFont);
                if (item.HasFont)
                    WriteActiveXFontObject(item.Font);
                writer.Write(item.HasPicture);
                if (item.HasPicture)
                    WriteActiveXPictureObject(item.Picture);
            }
        }
        /// <summary>
        /// Same flag-then-length-then-bytes pattern as the control data, followed by the font's
        /// nested property list.
        /// </summary>
        void WriteActiveXFontObject(ActiveXFontObject fontObject) {
            writer.Write((byte) fontObject.Persistence);
            writer.Write(fontObject.HasBinaryContent);
            if (fontObject.HasBinaryContent) {
                writer.Write(fontObject.BinaryContent.Length);
                writer.Write(fontObject.BinaryContent);
            }
            WriteActiveXObjectProperties(fontObject.ObjectProperties);
        }
        /// <summary>
        /// A picture object has only optional length-prefixed binary content behind its flag.
        /// </summary>
        void WriteActiveXPictureObject(ActiveXPictureObject pictureObject) {
            writer.Write(pictureObject.HasBinaryContent);
            if (pictureObject.HasBinaryContent) {
                writer.Write(pictureObject.BinaryContent.Length);
                writer.Write(pictureObject.BinaryContent);
            }
        }
        #endregion
    }
}
