/*
 * Builds the lookup table that ModelExporter uses to pick, for each kind of spreadsheet model
 * object, an integer object id and the method that writes that object. CreateObjectWriters
 * replaces the objectWriters field with a new Dictionary keyed by System.Type, and each value is
 * an ObjectWriterInfo that pairs an id, cast from CacheObjectIdTable or given as a literal, with a
 * writer method group. Many related types share both id and writer: conditional formatting
 * variants, floating objects and form controls, axes, chart views, series, fills, color
 * transforms, effects, path instructions and pivot cache record values. In those cases the id
 * alone does not say which concrete type was written, so the shared writer must tell them apart.
 * The table has to be built before any export step reads objectWriters.
 */
using System;
using System.Collections.Generic;
using DevExpress.Office.Drawing;
using DevExpress.Office.DrawingML;
using DevExpress.Office.History;
using DevExpress.Office.Utils;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Model.External;

namespace DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Export {
	#region ModelExporter
	public partial class ModelExporter : IChartTextVisitor, IAxisVisitor, IChartViewVisitor, ISeriesVisitor, IDataReferenceVisitor, IDrawingEffectVisitor, IDrawingFillVisitor, IDrawingText3DVisitor, IDrawingTextAutoFitVisitor, IDrawingBulletVisitor, IColorTransformVisitor, IDrawingTextRunVisitor, IPathInstructionWalker, IDrawingObjectVisitor, IChainPrecedentVisitor, IHistoryWriter, IPivotCacheRecordValueVisitor, IPivotCellDataFieldCalculationInfoVisitor {
		#region CreateObjectWriters
		/// <summary>
		/// Fills objectWriters with one entry per concrete model type. Dictionary&lt;Type, ...&gt;
		/// compares Type keys by identity, so an entry for a base type does not match a derived
		/// type. A type that is looked up by its own runtime type therefore needs its own line,
		/// even when it only repeats a sibling's id and writer. This is why, for example,
		/// DrawingFill and each of its fill kinds are listed separately.
		/// </summary>
		void CreateObjectWriters() {
			// A fresh dictionary is assigned on every call, so calling the method again rebuilds
			// the table from scratch instead of adding to an old one. Adding the same Type twice
			// within one call makes Dictionary.Add throw ArgumentException, so every key below
			// must be unique.
			objectWriters = new Dictionary<Type, ObjectWriterInfo>();
			// Each entry casts the CacheObjectIdTable member to int because ObjectWriterInfo takes
			// a plain integer id. The writer is passed as a method group, so its signature must
			// fit whatever delegate ObjectWriterInfo expects. Example: an object whose type is
			// Cell resolves to CellObjectId and WriteCellObject.
			objectWriters.Add(typeof(Cell), new ObjectWriterInfo((int)CacheObjectIdTable.CellObjectId, WriteCellObject));
			objectWriters.Add(typeof(Row), new ObjectWriterInfo((int)CacheObjectIdTable.RowObjectId, WriteRowObject));
			objectWriters.Add(typeof(Column), new ObjectWriterInfo((int)CacheObjectIdTable.ColumnObjectId, WriteColumnObject));
			// The order of Add calls has no effect on lookups. TableColumn can be registered
			// before Table, and each keeps its own id.
			objectWriters.Add(typeof(TableColumn), new ObjectWriterInfo((int)CacheObjectIdTable.TableColumnObjectId, WriteTableColumnObject));
			objectWriters.Add(typeof(Table), new ObjectWriterInfo((int)CacheObjectIdTable.TableObjectId, WriteTableObject));
			objectWriters.Add(typeof(TableStyle), new ObjectWriterInfo((int)CacheObjectIdTable.TableStyleObjectId, WriteTableStyleObject));
			objectWriters.Add(typeof(ModelHyperlink), new ObjectWriterInfo((int)CacheObjectIdTable.HyperlinkObjectId, WriteHyperlinkObject));
			// Comment and CommentRun have separate ids and separate writers, so a comment and each
			// of its runs are written as distinct objects.
			objectWriters.Add(typeof(Comment), new ObjectWriterInfo((int)CacheObjectIdTable.CommentObjectId, WriteCommentObject));
			objectWriters.Add(typeof(CommentRun), new ObjectWriterInfo((int)CacheObjectIdTable.CommentRunObjectId, WriteCommentRunObject));
			// DataValidation and IgnoredError each map one type to one id. Any new sheet-level
			// object type follows this same one-to-one pattern.
			objectWriters.Add(typeof(DataValidation), new ObjectWriterInfo((int)CacheObjectIdTable.DataValidationObjectId, WriteDataValidationObject));
			objectWriters.Add(typeof(IgnoredError), new ObjectWriterInfo((int)CacheObjectIdTable.IgnoredErrorObjectId, WriteIgnoredErrorObject));
			// This block and the nine lines after it register ten conditional formatting classes
			// against the same ConditionalFormattingObjectId and WriteConditionalFormattingObject.
			// For example, a DataBarConditionalFormatting and a TextFormulaConditionalFormatting
			// produce the same id, and WriteConditionalFormattingObject has to distinguish them
			// itself.
			objectWriters.Add(typeof(ColorScaleConditionalFormatting), new ObjectWriterInfo((int)CacheObjectIdTable.ConditionalFormattingObjectId, WriteConditionalFormattingObject));
			objectWriters.Add(typeof(DataBarConditionalFormatting), new ObjectWriterInfo((int)CacheObjectIdTable.ConditionalFormattingObjectId, WriteConditionalFormattingObject));
			objectWriters.Add(typeof(IconSetConditionalFormatting), new ObjectWriterInfo((int)CacheObjectIdTable.ConditionalFormattingObjectId, WriteConditionalFormattingObject));
			objectWriters.Add(typeof(AverageFormulaConditionalFormatting), new ObjectWriterInfo((int)CacheObjectIdTable.ConditionalFormattingObjectId, WriteConditionalFormattingObject));
			objectWriters.Add(typeof(RankFormulaConditionalFormatting), new ObjectWriterInfo((int)CacheObjectIdTable.ConditionalFormattingObjectId, WriteConditionalFormattingObject));
			objectWriters.Add(typeof(SpecialFormulaConditionalFormatting), new ObjectWriterInfo((int)CacheObjectIdTable.ConditionalFormattingObjectId, WriteConditionalFormattingObject));
			objectWriters.Add(typeof(TimePeriodFormulaConditionalFormatting), new ObjectWriterInfo((int)CacheObjectIdTable.ConditionalFormattingObjectId, WriteConditionalFormattingObject));
			objectWriters.Add(typeof(TextFormulaConditionalFormatting), new ObjectWriterInfo((int)CacheObjectIdTable.ConditionalFormattingObjectId, WriteConditionalFormattingObject));
			objectWriters.Add(typeof(ExpressionFormulaConditionalFormatting), new ObjectWriterInfo((int)CacheObjectIdTable.ConditionalFormattingObjectId, WriteConditionalFormattingObject));
			objectWriters.Add(typeof(RangeFormulaConditionalFormatting), new ObjectWriterInfo((int)CacheObjectIdTable.ConditionalFormattingObjectId, WriteConditionalFormattingObject));
			// Scenario and InputCell get distinct ids and writers, so an input cell is written as
			// its own object and not inline in its scenario.
			objectWriters.Add(typeof(Scenario), new ObjectWriterInfo((int)CacheObjectIdTable.ScenarioObjectId, WriteScenarioObject));
			objectWriters.Add(typeof(InputCell), new ObjectWriterInfo((int)CacheObjectIdTable.InputCellObjectId, WriteInputCellObject));
			// SparklineGroup and ModelSparkline use separate ids, which lets a group and each
			// sparkline inside it be written independently.
			objectWriters.Add(typeof(SparklineGroup), new ObjectWriterInfo((int)CacheObjectIdTable.SparklineGroupObjectId, WriteSparklineGroupObject));
			objectWriters.Add(typeof(ModelSparkline), new ObjectWriterInfo((int)CacheObjectIdTable.SparklineObjectId, WriteSparklineObject));
			objectWriters.Add(typeof(HFPicture), new ObjectWriterInfo((int)CacheObjectIdTable.HFPictureObjectId, WriteHFPictureObject));
			// CellRange and SharedFormula are registered as objects in their own right, each with
			// a dedicated id.
			objectWriters.Add(typeof(CellRange), new ObjectWriterInfo((int)CacheObjectIdTable.CellRangeObjectId, WriteCellRangeObject));
			objectWriters.Add(typeof(SharedFormula), new ObjectWriterInfo((int)CacheObjectIdTable.SharedFormulaObjectId, WriteSharedFormulaObject));
			// ExternalLink comes from the DevExpress.XtraSpreadsheet.Model.External namespace
			// imported at the top. This line is the reason for that using directive.
			objectWriters.Add(typeof(ExternalLink), new ObjectWriterInfo((int)CacheObjectIdTable.ExternalLinkObjectId, WriteExternalLinkObject));
			// The auto-filter and sorting types AutoFilterColumn, SortCondition and CustomFilter
			// each have their own id and writer.
			objectWriters.Add(typeof(AutoFilterColumn), new ObjectWriterInfo((int)CacheObjectIdTable.AutoFilterColumnObjectId, WriteAutoFilterColumnObject));
			objectWriters.Add(typeof(SortCondition), new ObjectWriterInfo((int)CacheObjectIdTable.SortConditionObjectId, WriteSortConditionObject));
			objectWriters.Add(typeof(CustomFilter), new ObjectWriterInfo((int)CacheObjectIdTable.CustomFilterObjectId, WriteCustomFilterObject));

			// From here to the blank line, every drawing object class (pictures, charts, shapes,
			// group and connection shapes, form controls, SmartArt, slicer objects, ChartEx and
			// text boxes) uses FloatingObjectBaseObjectId with WriteFloatingObject. A Picture and
			// a Chart therefore produce the same id, and WriteFloatingObject has to tell them
			// apart.
			objectWriters.Add(typeof(Picture), new ObjectWriterInfo((int)CacheObjectIdTable.FloatingObjectBaseObjectId, WriteFloatingObject));
			objectWriters.Add(typeof(Chart), new ObjectWriterInfo((int)CacheObjectIdTable.FloatingObjectBaseObjectId, WriteFloatingObject));
			objectWriters.Add(typeof(ModelShape), new ObjectWriterInfo((int)CacheObjectIdTable.FloatingObjectBaseObjectId, WriteFloatingObject));
			objectWriters.Add(typeof(GroupShape), new ObjectWriterInfo((int)CacheObjectIdTable.FloatingObjectBaseObjectId, WriteFloatingObject));
			objectWriters.Add(typeof(ConnectionShape), new ObjectWriterInfo((int)CacheObjectIdTable.FloatingObjectBaseObjectId, WriteFloatingObject));
			// The nine form control classes from ButtonFormControl through ActiveXFormControl
			// share the floating-object id and writer with plain shapes. Adding a new control type
			// needs a line here; otherwise the table has no entry for it.
			objectWriters.Add(typeof(ButtonFormControl), new ObjectWriterInfo((int)CacheObjectIdTable.FloatingObjectBaseObjectId, WriteFloatingObject));
			objectWriters.Add(typeof(CheckBoxFormControl), new ObjectWriterInfo((int)CacheObjectIdTable.FloatingObjectBaseObjectId, WriteFloatingObject));
			objectWriters.Add(typeof(SpinButtonFormControl), new ObjectWriterInfo((int)CacheObjectIdTable.FloatingObjectBaseObjectId, WriteFloatingObject));
			objectWriters.Add(typeof(ListBoxFormControl), new ObjectWriterInfo((int)CacheObjectIdTable.FloatingObjectBaseObjectId, WriteFloatingObject));
			objectWriters.Add(typeof(OptionButtonFormControl), new ObjectWriterInfo((int)CacheObjectIdTable.FloatingObjectBaseObjectId, WriteFloatingObject));
			objectWriters.Add(typeof(GroupBoxFormControl), new ObjectWriterInfo((int)CacheObjectIdTable.FloatingObjectBaseObjectId, WriteFloatingObject));
			objectWriters.Add(typeof(LabelFormControl), new ObjectWriterInfo((int)CacheObjectIdTable.FloatingObjectBaseObjectId, WriteFloatingObject));
			objectWriters.Add(typeof(ScrollBarFormControl), new ObjectWriterInfo((int)CacheObjectIdTable.FloatingObjectBaseObjectId, WriteFloatingObject));
			objectWriters.Add(typeof(ActiveXFormControl), new ObjectWriterInfo((int)CacheObjectIdTable.FloatingObjectBaseObjectId, WriteFloatingObject));
			// SmartArtDiagram, SlicerFloatingObject, ChartEx and SimpleTextBox end the
			// floating-object group and use the same id and writer as Picture above.
			objectWriters.Add(typeof(SmartArtDiagram), new ObjectWriterInfo((int)CacheObjectIdTable.FloatingObjectBaseObjectId, WriteFloatingObject));
			objectWriters.Add(typeof(SlicerFloatingObject), new ObjectWriterInfo((int)CacheObjectIdTable.FloatingObjectBaseObjectId, WriteFloatingObject));
			objectWriters.Add(typeof(ChartEx), new ObjectWriterInfo((int)CacheObjectIdTable.FloatingObjectBaseObjectId, WriteFloatingObject));
			objectWriters.Add(typeof(SimpleTextBox), new ObjectWriterInfo((int)CacheObjectIdTable.FloatingObjectBaseObjectId, WriteFloatingObject));

			// Unlike every other entry, the id here is an integer literal rather than a
			// CacheObjectIdTable member, so renumbering or extending that enum leaves this value
			// unchanged. VmlShape also has its own writer, WriteVmlShape, not WriteFloatingObject.
			objectWriters.Add(typeof(VmlShape), new ObjectWriterInfo(1002, WriteVmlShape));

			// CategoryAxis, DateAxis, ValueAxis and SeriesAxis all use AxisObjectId and
			// WriteAxisObject. The class implements IAxisVisitor, whose name matches this family.
			objectWriters.Add(typeof(CategoryAxis), new ObjectWriterInfo((int)CacheObjectIdTable.AxisObjectId, WriteAxisObject));
			objectWriters.Add(typeof(DateAxis), new ObjectWriterInfo((int)CacheObjectIdTable.AxisObjectId, WriteAxisObject));
			objectWriters.Add(typeof(ValueAxis), new ObjectWriterInfo((int)CacheObjectIdTable.AxisObjectId, WriteAxisObject));
			objectWriters.Add(typeof(SeriesAxis), new ObjectWriterInfo((int)CacheObjectIdTable.AxisObjectId, WriteAxisObject));

			// Each chart view class, 2D and 3D alike, maps to ChartViewObjectId and
			// WriteChartViewObject. For example, Bar3DChartView and BarChartView produce the same
			// id, and the writer must tell them apart.
			objectWriters.Add(typeof(Area3DChartView), new ObjectWriterInfo((int)CacheObjectIdTable.ChartViewObjectId, WriteChartViewObject));
			objectWriters.Add(typeof(AreaChartView), new ObjectWriterInfo((int)CacheObjectIdTable.ChartViewObjectId, WriteChartViewObject));
			objectWriters.Add(typeof(Bar3DChartView), new ObjectWriterInfo((int)CacheObjectIdTable.ChartViewObjectId, WriteChartViewObject));
			objectWriters.Add(typeof(BarChartView), new ObjectWriterInfo((int)CacheObjectIdTable.ChartViewObjectId, WriteChartViewObject));
			objectWriters.Add(typeof(BubbleChartView), new ObjectWriterInfo((int)CacheObjectIdTable.ChartViewObjectId, WriteChartViewObject));
			objectWriters.Add(typeof(DoughnutChartView), new ObjectWriterInfo((int)CacheObjectIdTable.ChartViewObjectId, WriteChartViewObject));
			objectWriters.Add(typeof(Line3DChartView), new ObjectWriterInfo((int)CacheObjectIdTable.ChartViewObjectId, WriteChartViewObject));
			objectWriters.Add(typeof(LineChartView), new ObjectWriterInfo((int)CacheObjectIdTable.ChartViewObjectId, WriteChartViewObject));
			objectWriters.Add(typeof(OfPieChartView), new ObjectWriterInfo((int)CacheObjectIdTable.ChartViewObjectId, WriteChartViewObject));
			objectWriters.Add(typeof(Pie3DChartView), new ObjectWriterInfo((int)CacheObjectIdTable.ChartViewObjectId, WriteChartViewObject));
			objectWriters.Add(typeof(PieChartView), new ObjectWriterInfo((int)CacheObjectIdTable.ChartViewObjectId, WriteChartViewObject));
			objectWriters.Add(typeof(RadarChartView), new ObjectWriterInfo((int)CacheObjectIdTable.ChartViewObjectId, WriteChartViewObject));
			objectWriters.Add(typeof(ScatterChartView), new ObjectWriterInfo((int)CacheObjectIdTable.ChartViewObjectId, WriteChartViewObject));
			objectWriters.Add(typeof(StockChartView), new ObjectWriterInfo((int)CacheObjectIdTable.ChartViewObjectId, WriteChartViewObject));
			objectWriters.Add(typeof(Surface3DChartView), new ObjectWriterInfo((int)CacheObjectIdTable.ChartViewObjectId, WriteChartViewObject));
			objectWriters.Add(typeof(SurfaceChartView), new ObjectWriterInfo((int)CacheObjectIdTable.ChartViewObjectId, WriteChartViewObject));
			// The eight series classes share SeriesObjectId and WriteSeriesObject. The class
			// implements ISeriesVisitor, whose name matches this family.
			objectWriters.Add(typeof(AreaSeries), new ObjectWriterInfo((int)CacheObjectIdTable.SeriesObjectId, WriteSeriesObject));
			objectWriters.Add(typeof(BarSeries), new ObjectWriterInfo((int)CacheObjectIdTable.SeriesObjectId, WriteSeriesObject));
			objectWriters.Add(typeof(BubbleSeries), new ObjectWriterInfo((int)CacheObjectIdTable.SeriesObjectId, WriteSeriesObject));
			objectWriters.Add(typeof(LineSeries), new ObjectWriterInfo((int)CacheObjectIdTable.SeriesObjectId, WriteSeriesObject));
			objectWriters.Add(typeof(PieSeries), new ObjectWriterInfo((int)CacheObjectIdTable.SeriesObjectId, WriteSeriesObject));
			objectWriters.Add(typeof(RadarSeries), new ObjectWriterInfo((int)CacheObjectIdTable.SeriesObjectId, WriteSeriesObject));
			objectWriters.Add(typeof(ScatterSeries), new ObjectWriterInfo((int)CacheObjectIdTable.SeriesObjectId, WriteSeriesObject));
			objectWriters.Add(typeof(SurfaceSeries), new ObjectWriterInfo((int)CacheObjectIdTable.SeriesObjectId, WriteSeriesObject));

			// The chart sub-elements in this run (legend entry, data label, data point, error
			// bars, trendline and band format) each get their own id and writer, one type per id.
			objectWriters.Add(typeof(LegendEntry), new ObjectWriterInfo((int)CacheObjectIdTable.LegendEntryObjectId, WriteLegendEntryObject));
			objectWriters.Add(typeof(DataLabel), new ObjectWriterInfo((int)CacheObjectIdTable.DataLabelObjectId, WriteDataLabelObject));
			objectWriters.Add(typeof(DataPoint), new ObjectWriterInfo((int)CacheObjectIdTable.DataPointObjectId, WriteDataPointObject));
			objectWriters.Add(typeof(ErrorBars), new ObjectWriterInfo((int)CacheObjectIdTable.ErrorBarsObjectId, WriteErrorBarsObject));
			objectWriters.Add(typeof(Trendline), new ObjectWriterInfo((int)CacheObjectIdTable.TrendlineObjectId, WriteTrendlineObject));
			objectWriters.Add(typeof(BandFormat), new ObjectWriterInfo((int)CacheObjectIdTable.BandFormatObjectId, WriteBandFormatObject));
			// ChartDataReference and DataReference are two key types mapped to the same
			// ReferenceObjectId and WriteChartDataReferenceObject. A DataReference is written
			// through the same chart data reference writer.
			objectWriters.Add(typeof(ChartDataReference), new ObjectWriterInfo((int)CacheObjectIdTable.ReferenceObjectId, WriteChartDataReferenceObject));
			objectWriters.Add(typeof(DataReference), new ObjectWriterInfo((int)CacheObjectIdTable.ReferenceObjectId, WriteChartDataReferenceObject));
			// Six chart text classes, from ChartText through ChartRichText, share
			// ChartTextObjectId and WriteChartTextObject. The class implements IChartTextVisitor,
			// whose name matches this family.
			objectWriters.Add(typeof(ChartText), new ObjectWriterInfo((int)CacheObjectIdTable.ChartTextObjectId, WriteChartTextObject));
			objectWriters.Add(typeof(ChartTitleAutoText), new ObjectWriterInfo((int)CacheObjectIdTable.ChartTextObjectId, WriteChartTextObject));
			objectWriters.Add(typeof(AxisTitleAutoText), new ObjectWriterInfo((int)CacheObjectIdTable.ChartTextObjectId, WriteChartTextObject));
			objectWriters.Add(typeof(ChartTextValue), new ObjectWriterInfo((int)CacheObjectIdTable.ChartTextObjectId, WriteChartTextObject));
			objectWriters.Add(typeof(ChartTextRef), new ObjectWriterInfo((int)CacheObjectIdTable.ChartTextObjectId, WriteChartTextObject));
			objectWriters.Add(typeof(ChartRichText), new ObjectWriterInfo((int)CacheObjectIdTable.ChartTextObjectId, WriteChartTextObject));
			// ShapeProperties has a single entry with its own id and writer.
			objectWriters.Add(typeof(ShapeProperties), new ObjectWriterInfo((int)CacheObjectIdTable.ShapePropertiesObjectId, WriteShapePropertiesObject));
			// DrawingTextParagraph is registered with
			// CacheObjectIdTable.ChartTextParagraphTableId, a member whose name ends in TableId
			// rather than ObjectId like its neighbours. This is still the id that
			// WriteTextParagraphObject is paired with.
			objectWriters.Add(typeof(DrawingTextParagraph), new ObjectWriterInfo((int)CacheObjectIdTable.ChartTextParagraphTableId, WriteTextParagraphObject));
			// DrawingTextRun, DrawingTextLineBreak and DrawingTextField all go through
			// WriteTextRunObject with DrawingTextRunObjectId. Line breaks and fields are written
			// as run objects, and the class implements IDrawingTextRunVisitor, whose name matches
			// this family.
			objectWriters.Add(typeof(DrawingTextRun), new ObjectWriterInfo((int)CacheObjectIdTable.DrawingTextRunObjectId, WriteTextRunObject));
			objectWriters.Add(typeof(DrawingTextLineBreak), new ObjectWriterInfo((int)CacheObjectIdTable.DrawingTextRunObjectId, WriteTextRunObject));
			objectWriters.Add(typeof(DrawingTextField), new ObjectWriterInfo((int)CacheObjectIdTable.DrawingTextRunObjectId, WriteTextRunObject));
			// DrawingGradientStop has its own id, separate from the fill that contains it, so
			// gradient stops are written as distinct objects.
			objectWriters.Add(typeof(DrawingGradientStop), new ObjectWriterInfo((int)CacheObjectIdTable.GradientStopObjectId, WriteDrawingGradientStopObject));
			// The shape geometry types AdjustablePoint, ModelShapeConnection, ModelShapePath and
			// ModelShapeGuide each use their own id and writer.
			objectWriters.Add(typeof(AdjustablePoint), new ObjectWriterInfo((int)CacheObjectIdTable.AdjustablePointObjectId, WriteAdjustablePointObject));
			objectWriters.Add(typeof(ModelShapeConnection), new ObjectWriterInfo((int)CacheObjectIdTable.ConnectionObjectId, WriteShapeConnectionObject));
			objectWriters.Add(typeof(ModelShapePath), new ObjectWriterInfo((int)CacheObjectIdTable.PathObjectId, WriteShapePathObject));
			objectWriters.Add(typeof(ModelShapeGuide), new ObjectWriterInfo((int)CacheObjectIdTable.GuideObjectId, WriteShapeGuideObject));

			// The base DrawingFill is registered next to its four fill kinds, all mapping to
			// DrawingFillObjectId and WriteDrawingFillObject. Because Type keys match exactly, an
			// object whose runtime type is DrawingFill itself needs this line as well.
			objectWriters.Add(typeof(DrawingFill), new ObjectWriterInfo((int)CacheObjectIdTable.DrawingFillObjectId, WriteDrawingFillObject));
			objectWriters.Add(typeof(DrawingSolidFill), new ObjectWriterInfo((int)CacheObjectIdTable.DrawingFillObjectId, WriteDrawingFillObject));
			objectWriters.Add(typeof(DrawingPatternFill), new ObjectWriterInfo((int)CacheObjectIdTable.DrawingFillObjectId, WriteDrawingFillObject));
			objectWriters.Add(typeof(DrawingGradientFill), new ObjectWriterInfo((int)CacheObjectIdTable.DrawingFillObjectId, WriteDrawingFillObject));
			objectWriters.Add(typeof(DrawingBlipFill), new ObjectWriterInfo((int)CacheObjectIdTable.DrawingFillObjectId, WriteDrawingFillObject));

			// OfficeReferenceImage and OfficeImageWin share ImageObjectId and
			// WriteOfficeImageObject, so both image kinds produce the same id.
			objectWriters.Add(typeof(OfficeReferenceImage), new ObjectWriterInfo((int)CacheObjectIdTable.ImageObjectId, WriteOfficeImageObject));
			objectWriters.Add(typeof(OfficeImageWin), new ObjectWriterInfo((int)CacheObjectIdTable.ImageObjectId, WriteOfficeImageObject));
			// Shape3DProperties is grouped with DrawingText3D and DrawingText3DFlatText under
			// DrawingText3DObjectId and WriteDrawingText3DObject. It is written by the same writer
			// as the text 3D types, not by the shape properties writer.
			objectWriters.Add(typeof(DrawingText3D), new ObjectWriterInfo((int)CacheObjectIdTable.DrawingText3DObjectId, WriteDrawingText3DObject));
			objectWriters.Add(typeof(DrawingText3DFlatText), new ObjectWriterInfo((int)CacheObjectIdTable.DrawingText3DObjectId, WriteDrawingText3DObject));
			objectWriters.Add(typeof(Shape3DProperties), new ObjectWriterInfo((int)CacheObjectIdTable.DrawingText3DObjectId, WriteDrawingText3DObject));
			// DrawingTextAutoFit and DrawingTextNormalAutoFit share one id and writer. The class
			// implements IDrawingTextAutoFitVisitor, whose name matches this pair.
			objectWriters.Add(typeof(DrawingTextAutoFit), new ObjectWriterInfo((int)CacheObjectIdTable.DrawingTextAutoFitObjectId, WriteDrawingTextAutoFitObject));
			objectWriters.Add(typeof(DrawingTextNormalAutoFit), new ObjectWriterInfo((int)CacheObjectIdTable.DrawingTextAutoFitObjectId, WriteDrawingTextAutoFitObject));
			// Underline fill and stroke underline have different ids and different writers, unlike
			// most drawing families here.
			objectWriters.Add(typeof(DrawingUnderlineFill), new ObjectWriterInfo((int)CacheObjectIdTable.DrawingUnderlineFillObjectId, WriteDrawingUnderlineFillObject));
			objectWriters.Add(typeof(DrawingStrokeUnderline), new ObjectWriterInfo((int)CacheObjectIdTable.DrawingStrokeUnderlineObjectId, WriteDrawingStrokeUnderlineObject));
			// DrawingBullet and four bullet variants share DrawingBulletObjectId and
			// WriteDrawingBulletObject, matching the IDrawingBulletVisitor interface on the class.
			objectWriters.Add(typeof(DrawingBullet), new ObjectWriterInfo((int)CacheObjectIdTable.DrawingBulletObjectId, WriteDrawingBulletObject));
			objectWriters.Add(typeof(DrawingBulletAutoNumbered), new ObjectWriterInfo((int)CacheObjectIdTable.DrawingBulletObjectId, WriteDrawingBulletObject));
			objectWriters.Add(typeof(DrawingBulletCharacter), new ObjectWriterInfo((int)CacheObjectIdTable.DrawingBulletObjectId, WriteDrawingBulletObject));
			objectWriters.Add(typeof(DrawingBulletSizePercentage), new ObjectWriterInfo((int)CacheObjectIdTable.DrawingBulletObjectId, WriteDrawingBulletObject));
			objectWriters.Add(typeof(DrawingBulletSizePoints), new ObjectWriterInfo((int)CacheObjectIdTable.DrawingBulletObjectId, WriteDrawingBulletObject));
			// DrawingTextTabStop is registered on its own with a dedicated id and writer.
			objectWriters.Add(typeof(DrawingTextTabStop), new ObjectWriterInfo((int)CacheObjectIdTable.DrawingTextTabStopObjectId, WriteDrawingTextTabStopObject));
			// From here through TintColorTransform, every color transform class uses
			// ColorTransformObjectId and WriteColorTransformObject, so the id alone does not
			// identify the transform. Adding a new transform class needs a line here; without it
			// the type has no entry in the table.
			objectWriters.Add(typeof(InverseGammaColorTransform), new ObjectWriterInfo((int)CacheObjectIdTable.ColorTransformObjectId, WriteColorTransformObject));
			objectWriters.Add(typeof(GammaColorTransform), new ObjectWriterInfo((int)CacheObjectIdTable.ColorTransformObjectId, WriteColorTransformObject));
			objectWriters.Add(typeof(BlueModulationColorTransform), new ObjectWriterInfo((int)CacheObjectIdTable.ColorTransformObjectId, WriteColorTransformObject));
			objectWriters.Add(typeof(BlueOffsetColorTransform), new ObjectWriterInfo((int)CacheObjectIdTable.ColorTransformObjectId, WriteColorTransformObject));
			objectWriters.Add(typeof(BlueColorTransform), new ObjectWriterInfo((int)CacheObjectIdTable.ColorTransformObjectId, WriteColorTransformObject));
			objectWriters.Add(typeof(GreenModulationColorTransform), new ObjectWriterInfo((int)CacheObjectIdTable.ColorTransformObjectId, WriteColorTransformObject));
			objectWriters.Add(typeof(GreenOffsetColorTransform), new ObjectWriterInfo((int)CacheObjectIdTable.ColorTransformObjectId, WriteColorTransformObject));
			objectWriters.Add(typeof(GreenColorTransform), new ObjectWriterInfo((int)CacheObjectIdTable.ColorTransformObjectId, WriteColorTransformObject));
			objectWriters.Add(typeof(RedModulationColorTransform), new ObjectWriterInfo((int)CacheObjectIdTable.ColorTransformObjectId, WriteColorTransformObject));
			objectWriters.Add(typeof(RedOffsetColorTransform), new ObjectWriterInfo((int)CacheObjectIdTable.ColorTransformObjectId, WriteColorTransformObject));
			objectWriters.Add(typeof(RedColorTransform), new ObjectWriterInfo((int)CacheObjectIdTable.ColorTransformObjectId, WriteColorTransformObject));
			objectWriters.Add(typeof(SaturationModulationColorTransform), new ObjectWriterInfo((int)CacheObjectIdTable.ColorTransformObjectId, WriteColorTransformObject));
			objectWriters.Add(typeof(SaturationOffsetColorTransform), new ObjectWriterInfo((int)CacheObjectIdTable.ColorTransformObjectId, WriteColorTransformObject));
			objectWriters.Add(typeof(SaturationColorTransform), new ObjectWriterInfo((int)CacheObjectIdTable.ColorTransformObjectId, WriteColorTransformObject));
			objectWriters.Add(typeof(LuminanceModulationColorTransform), new ObjectWriterInfo((int)CacheObjectIdTable.ColorTransformObjectId, WriteColorTransformObject));
			objectWriters.Add(typeof(LuminanceOffsetColorTransform), new ObjectWriterInfo((int)CacheObjectIdTable.ColorTransformObjectId, WriteColorTransformObject));
			objectWriters.Add(typeof(LuminanceColorTransform), new ObjectWriterInfo((int)CacheObjectIdTable.ColorTransformObjectId, WriteColorTransformObject));
			objectWriters.Add(typeof(HueModulationColorTransform), new ObjectWriterInfo((int)CacheObjectIdTable.ColorTransformObjectId, WriteColorTransformObject));
			objectWriters.Add(typeof(HueOffsetColorTransform), new ObjectWriterInfo((int)CacheObjectIdTable.ColorTransformObjectId, WriteColorTransformObject));
			objectWriters.Add(typeof(HueColorTransform), new ObjectWriterInfo((int)CacheObjectIdTable.ColorTransformObjectId, WriteColorTransformObject));
			objectWriters.Add(typeof(AlphaModulationColorTransform), new ObjectWriterInfo((int)CacheObjectIdTable.ColorTransformObjectId, WriteColorTransformObject));
			objectWriters.Add(typeof(AlphaOffsetColorTransform), new ObjectWriterInfo((int)CacheObjectIdTable.ColorTransformObjectId, WriteColorTransformObject));
			objectWriters.Add(typeof(AlphaColorTransform), new ObjectWriterInfo((int)CacheObjectIdTable.ColorTransformObjectId, WriteColorTransformObject));
			objectWriters.Add(typeof(GrayscaleColorTransform), new ObjectWriterInfo((int)CacheObjectIdTable.ColorTransformObjectId, WriteColorTransformObject));
			objectWriters.Add(typeof(InverseColorTransform), new ObjectWriterInfo((int)CacheObjectIdTable.ColorTransformObjectId, WriteColorTransformObject));
			objectWriters.Add(typeof(ComplementColorTransform), new ObjectWriterInfo((int)CacheObjectIdTable.ColorTransformObjectId, WriteColorTransformObject));
			objectWriters.Add(typeof(ShadeColorTransform), new ObjectWriterInfo((int)CacheObjectIdTable.ColorTransformObjectId, WriteColorTransformObject));
			objectWriters.Add(typeof(TintColorTransform), new ObjectWriterInfo((int)CacheObjectIdTable.ColorTransformObjectId, WriteColorTransformObject));
			// From here through AlphaBiLevelEffect, every effect class, including the base
			// DrawingEffect, Effect and ContainerEffect, uses DrawingEffectObjectId with
			// WriteDrawingEffectObject. For example, GlowEffect and BlurEffect produce the same
			// id, and the writer must distinguish them.
			objectWriters.Add(typeof(DrawingEffect), new ObjectWriterInfo((int)CacheObjectIdTable.DrawingEffectObjectId, WriteDrawingEffectObject));
			objectWriters.Add(typeof(TransformEffect), new ObjectWriterInfo((int)CacheObjectIdTable.DrawingEffectObjectId, WriteDrawingEffectObject));
			objectWriters.Add(typeof(TintEffect), new ObjectWriterInfo((int)CacheObjectIdTable.DrawingEffectObjectId, WriteDrawingEffectObject));
			objectWriters.Add(typeof(SolidColorReplacementEffect), new ObjectWriterInfo((int)CacheObjectIdTable.DrawingEffectObjectId, WriteDrawingEffectObject));
			objectWriters.Add(typeof(SoftEdgeEffect), new ObjectWriterInfo((int)CacheObjectIdTable.DrawingEffectObjectId, WriteDrawingEffectObject));
			objectWriters.Add(typeof(RelativeOffsetEffect), new ObjectWriterInfo((int)CacheObjectIdTable.DrawingEffectObjectId, WriteDrawingEffectObject));
			objectWriters.Add(typeof(ReflectionEffect), new ObjectWriterInfo((int)CacheObjectIdTable.DrawingEffectObjectId, WriteDrawingEffectObject));
			objectWriters.Add(typeof(PresetShadowEffect), new ObjectWriterInfo((int)CacheObjectIdTable.DrawingEffectObjectId, WriteDrawingEffectObject));
			objectWriters.Add(typeof(OuterShadowEffect), new ObjectWriterInfo((int)CacheObjectIdTable.DrawingEffectObjectId, WriteDrawingEffectObject));
			objectWriters.Add(typeof(LuminanceEffect), new ObjectWriterInfo((int)CacheObjectIdTable.DrawingEffectObjectId, WriteDrawingEffectObject));
			objectWriters.Add(typeof(InnerShadowEffect), new ObjectWriterInfo((int)CacheObjectIdTable.DrawingEffectObjectId, WriteDrawingEffectObject));
			objectWriters.Add(typeof(HSLEffect), new ObjectWriterInfo((int)CacheObjectIdTable.DrawingEffectObjectId, WriteDrawingEffectObject));
			objectWriters.Add(typeof(GlowEffect), new ObjectWriterInfo((int)CacheObjectIdTable.DrawingEffectObjectId, WriteDrawingEffectObject));
			objectWriters.Add(typeof(FillOverlayEffect), new ObjectWriterInfo((int)CacheObjectIdTable.DrawingEffectObjectId, WriteDrawingEffectObject));
			objectWriters.Add(typeof(FillEffect), new ObjectWriterInfo((int)CacheObjectIdTable.DrawingEffectObjectId, WriteDrawingEffectObject));
			objectWriters.Add(typeof(Effect), new ObjectWriterInfo((int)CacheObjectIdTable.DrawingEffectObjectId, WriteDrawingEffectObject));
			objectWriters.Add(typeof(DuotoneEffect), new ObjectWriterInfo((int)CacheObjectIdTable.DrawingEffectObjectId, WriteDrawingEffectObject));
			objectWriters.Add(typeof(ContainerEffect), new ObjectWriterInfo((int)CacheObjectIdTable.DrawingEffectObjectId, WriteDrawingEffectObject));
			objectWriters.Add(typeof(ColorChangeEffect), new ObjectWriterInfo((int)CacheObjectIdTable.DrawingEffectObjectId, WriteDrawingEffectObject));
			objectWriters.Add(typeof(BlurEffect), new ObjectWriterInfo((int)CacheObjectIdTable.DrawingEffectObjectId, WriteDrawingEffectObject));
			objectWriters.Add(typeof(BlendEffect), new ObjectWriterInfo((int)CacheObjectIdTable.DrawingEffectObjectId, WriteDrawingEffectObject));
			objectWriters.Add(typeof(BiLevelEffect), new ObjectWriterInfo((int)CacheObjectIdTable.DrawingEffectObjectId, WriteDrawingEffectObject));
			objectWriters.Add(typeof(AlphaReplaceEffect), new ObjectWriterInfo((int)CacheObjectIdTable.DrawingEffectObjectId, WriteDrawingEffectObject));
			objectWriters.Add(typeof(AlphaOutsetEffect), new ObjectWriterInfo((int)CacheObjectIdTable.DrawingEffectObjectId, WriteDrawingEffectObject));
			objectWriters.Add(typeof(AlphaModulateFixedEffect), new ObjectWriterInfo((int)CacheObjectIdTable.DrawingEffectObjectId, WriteDrawingEffectObject));
			objectWriters.Add(typeof(AlphaModulateEffect), new ObjectWriterInfo((int)CacheObjectIdTable.DrawingEffectObjectId, WriteDrawingEffectObject));
			objectWriters.Add(typeof(AlphaInverseEffect), new ObjectWriterInfo((int)CacheObjectIdTable.DrawingEffectObjectId, WriteDrawingEffectObject));
			objectWriters.Add(typeof(AlphaBiLevelEffect), new ObjectWriterInfo((int)CacheObjectIdTable.DrawingEffectObjectId, WriteDrawingEffectObject));
			// The six path instruction types (quadratic and cubic Bezier, move, line, close and
			// arc) share PathInstructionObjectId and WritePathInstructionObject. The class
			// implements IPathInstructionWalker, whose name matches this family.
			objectWriters.Add(typeof(PathQuadraticBezier), new ObjectWriterInfo((int)CacheObjectIdTable.PathInstructionObjectId, WritePathInstructionObject));
			objectWriters.Add(typeof(PathMove), new ObjectWriterInfo((int)CacheObjectIdTable.PathInstructionObjectId, WritePathInstructionObject));
			objectWriters.Add(typeof(PathLine), new ObjectWriterInfo((int)CacheObjectIdTable.PathInstructionObjectId, WritePathInstructionObject));
			objectWriters.Add(typeof(PathCubicBezier), new ObjectWriterInfo((int)CacheObjectIdTable.PathInstructionObjectId, WritePathInstructionObject));
			objectWriters.Add(typeof(PathClose), new ObjectWriterInfo((int)CacheObjectIdTable.PathInstructionObjectId, WritePathInstructionObject));
			objectWriters.Add(typeof(PathArc), new ObjectWriterInfo((int)CacheObjectIdTable.PathInstructionObjectId, WritePathInstructionObject));

			// The pivot cache and pivot table each get their own id. Pivot sub-objects registered
			// below also have their own ids, which lets them be written separately.
			objectWriters.Add(typeof(PivotCache), new ObjectWriterInfo((int)CacheObjectIdTable.PivotCacheObjectId, WritePivotCacheObject));
			objectWriters.Add(typeof(PivotTable), new ObjectWriterInfo((int)CacheObjectIdTable.PivotTableObjectId, WritePivotTableObject));
			// PivotCacheCalculatedItem uses CacheObjectIdTable.PivotCacheCalculatedItemId, whose
			// name lacks the ObjectId ending used by its neighbours. It is still the id paired
			// with WritePivotCacheCalculatedItemObject.
			objectWriters.Add(typeof(PivotCacheCalculatedItem), new ObjectWriterInfo((int)CacheObjectIdTable.PivotCacheCalculatedItemId, WritePivotCacheCalculatedItemObject));
			objectWriters.Add(typeof(PivotCacheField), new ObjectWriterInfo((int)CacheObjectIdTable.PivotCacheFieldObjectId, WritePivotCacheFieldObject));
			objectWriters.Add(typeof(PivotDataField), new ObjectWriterInfo((int)CacheObjectIdTable.PivotDataFieldObjectId, WritePivotDataFieldObject));
			objectWriters.Add(typeof(PivotField), new ObjectWriterInfo((int)CacheObjectIdTable.PivotFieldObjectId, WritePivotFieldObject));
			objectWriters.Add(typeof(PivotItem), new ObjectWriterInfo((int)CacheObjectIdTable.PivotItemObjectId, WritePivotItemObject));
			// PivotFilter is paired with PivotTableFilterObjectId, not with a member named after
			// PivotFilter itself.
			objectWriters.Add(typeof(PivotFilter), new ObjectWriterInfo((int)CacheObjectIdTable.PivotTableFilterObjectId, WritePivotFilterObject));
			objectWriters.Add(typeof(PivotAreaReference), new ObjectWriterInfo((int)CacheObjectIdTable.PivotAreaReferenceObjectId, WritePivotAreaReferenceObject));
			// PivotFormat and PivotConditionalFormat are separate types with separate ids and
			// writers, even though both relate to pivot formatting.
			objectWriters.Add(typeof(PivotFormat), new ObjectWriterInfo((int)CacheObjectIdTable.PivotFormatObjectId, WritePivotFormatObject));
			objectWriters.Add(typeof(PivotConditionalFormat), new ObjectWriterInfo((int)CacheObjectIdTable.PivotConditionalFormatObjectId, WritePivotConditionalFormatObject));
			objectWriters.Add(typeof(PivotArea), new ObjectWriterInfo((int)CacheObjectIdTable.PivotAreaObjectId, WritePivotAreaObject));
			objectWriters.Add(typeof(PivotChartFormat), new ObjectWriterInfo((int)CacheObjectIdTable.PivotChartFormatObjectId, WritePivotChartFormatObject));
			objectWriters.Add(typeof(PivotHierarchy), new ObjectWriterInfo((int)CacheObjectIdTable.PivotHierarchyObjectId, WritePivotHierarchyObject));
			objectWriters.Add(typeof(MemberProperty), new ObjectWriterInfo((int)CacheObjectIdTable.MemberPropertyObjectId, WriteMemberPropertyObject));
			objectWriters.Add(typeof(ChartPivotFormat), new ObjectWriterInfo((int)CacheObjectIdTable.ChartPivotFormatId, WriteChartPivotFormatObject));
			objectWriters.Add(typeof(PivotFieldReference), new ObjectWriterInfo((int)CacheObjectIdTable.PivotFieldReferenceObjectId, WritePivotFieldReferenceObject));
			objectWriters.Add(typeof(PivotPageField), new ObjectWriterInfo((int)CacheObjectIdTable.PivotPageFieldObjectId, WritePivotPageFieldObject));
			// Slicer is registered with its own SlicerObjectId, separate from
			// SlicerFloatingObject, which is written as a floating object above.
			objectWriters.Add(typeof(Slicer), new ObjectWriterInfo((int)CacheObjectIdTable.SlicerObjectId, WriteSlicerObject));
			// PivotSlicerCache and TableSlicerCache share SlicerCacheObjectId and
			// WriteSlicerCacheObject, so the cache writer must tell a pivot-based cache from a
			// table-based one.
			objectWriters.Add(typeof(PivotSlicerCache), new ObjectWriterInfo((int)CacheObjectIdTable.SlicerCacheObjectId, WriteSlicerCacheObject));
			objectWriters.Add(typeof(TableSlicerCache), new ObjectWriterInfo((int)CacheObjectIdTable.SlicerCacheObjectId, WriteSlicerCacheObject));
			// SlicerCacheItem has its own id, so cache items are written as objects separate from
			// their slicer cache.
			objectWriters.Add(typeof(SlicerCacheItem), new ObjectWriterInfo((int)CacheObjectIdTable.SlicerCacheItemObjectId, WriteSlicerCacheItemObject));
			// All fourteen pivot cache record value classes, both the plain ones and the Ordinal
			// variants, share PivotCacheRecordObjectId and WritePivotCacheRecordValueObject. The
			// class implements IPivotCacheRecordValueVisitor, whose name matches this family.
			objectWriters.Add(typeof(PivotCacheRecordSharedItemsIndexValue), new ObjectWriterInfo((int)CacheObjectIdTable.PivotCacheRecordObjectId, WritePivotCacheRecordValueObject));
			objectWriters.Add(typeof(PivotCacheRecordBooleanValue), new ObjectWriterInfo((int)CacheObjectIdTable.PivotCacheRecordObjectId, WritePivotCacheRecordValueObject));
			objectWriters.Add(typeof(PivotCacheRecordDateTimeValue), new ObjectWriterInfo((int)CacheObjectIdTable.PivotCacheRecordObjectId, WritePivotCacheRecordValueObject));
			objectWriters.Add(typeof(PivotCacheRecordEmptyValue), new ObjectWriterInfo((int)CacheObjectIdTable.PivotCacheRecordObjectId, WritePivotCacheRecordValueObject));
			objectWriters.Add(typeof(PivotCacheRecordNumericValue), new ObjectWriterInfo((int)CacheObjectIdTable.PivotCacheRecordObjectId, WritePivotCacheRecordValueObject));
			objectWriters.Add(typeof(PivotCacheRecordErrorValue), new ObjectWriterInfo((int)CacheObjectIdTable.PivotCacheRecordObjectId, WritePivotCacheRecordValueObject));
			objectWriters.Add(typeof(PivotCacheRecordCharacterValue), new ObjectWriterInfo((int)CacheObjectIdTable.PivotCacheRecordObjectId, WritePivotCacheRecordValueObject));
			objectWriters.Add(typeof(PivotCacheRecordOrdinalBooleanValue), new ObjectWriterInfo((int)CacheObjectIdTable.PivotCacheRecordObjectId, WritePivotCacheRecordValueObject));
			objectWriters.Add(typeof(PivotCacheRecordOrdinalDateTimeValue), new ObjectWriterInfo((int)CacheObjectIdTable.PivotCacheRecordObjectId, WritePivotCacheRecordValueObject));
			objectWriters.Add(typeof(PivotCacheRecordOrdinalEmptyValue), new ObjectWriterInfo((int)CacheObjectIdTable.PivotCacheRecordObjectId, WritePivotCacheRecordValueObject));
			objectWriters.Add(typeof(PivotCacheRecordOrdinalNumericValue), new ObjectWriterInfo((int)CacheObjectIdTable.PivotCacheRecordObjectId, WritePivotCacheRecordValueObject));
			objectWriters.Add(typeof(PivotCacheRecordOrdinalErrorValue), new ObjectWriterInfo((int)CacheObjectIdTable.PivotCacheRecordObjectId, WritePivotCacheRecordValueObject));
			objectWriters.Add(typeof(PivotCacheRecordOrdinalCharacterValue), new ObjectWriterInfo((int)CacheObjectIdTable.PivotCacheRecordObjectId, WritePivotCacheRecordValueObject));
		}
		#endregion
	}
	#endregion
}
