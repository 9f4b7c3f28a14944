/*
 * Serializes a spreadsheet document's chart-related objects, plus print settings, into a binary
 * stream through a shared BinaryWriter, with fields in a fixed order that a reader must consume in
 * the same order. Most objects start with their persistent id. Collections write their count and
 * then each item. Objects that come in several kinds (chart texts, axes, views, series, data
 * references) call back into the explicit visitor methods, which write the fields for their kind.
 * While an axis group is being written, a shared axis table maps each axis to its position, so an
 * axis that crosses another is stored as that position.
 */
#region #Using Directives
using System;
using System.IO;
using System.Collections.Generic;
using DevExpress.Office;
using DevExpress.Office.History;
using DevExpress.Office.Drawing;
using DevExpress.Office.DrawingML;
using DevExpress.XtraSpreadsheet.Model;
#endregion
namespace DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Export {
    #region ModelExporter
	public partial class ModelExporter : IChartTextVisitor, IAxisVisitor, IChartViewVisitor, ISeriesVisitor, IDataReferenceVisitor,
		IDrawingEffectVisitor, IColorTransformVisitor, IDrawingFillVisitor, IDrawingText3DVisitor, IDrawingTextAutoFitVisitor, IDrawingBulletVisitor, IDrawingTextRunVisitor, IPathInstructionWalker, 
		IDrawingObjectVisitor, IChainPrecedentVisitor, IHistoryWriter, IPivotCacheRecordValueVisitor, IPivotCellDataFieldCalculationInfoVisitor {
		/// <summary>
		/// Readonly, so it can only be assigned in a constructor or field initializer.
		/// </summary>
		readonly DocumentModel model;
		/// <summary>
		/// Each write in this part goes through this writer, so it must be set before any Write
		/// method here runs.
		/// </summary>
		BinaryWriter writer;
		Dictionary<Type, int> historyTypeCodes;
		Dictionary<Type, ObjectWriterInfo> objectWriters;
		#region WritePrintSettings
		/// <summary>
		/// Page margins and page setup are written only as their persistent id followed by their
		/// Index, not as their individual field values.
		/// </summary>
		void WritePrintSettings(PrintSettings printSettings) {
			WriteHeaderFooterOptions(printSettings.HeaderFooter);
			WritePersistentId(printSettings.PageMargins);
			writer.Write(printSettings.PageMargins.Index);
			WritePersistentId(printSettings.PageSetup);
			writer.Write(printSettings.PageSetup.Index);
		}
		#endregion
		#region WritePlotArea
		/// <summary>
		/// No persistent id is written for the plot area itself, only its layout and then its shape
		/// properties.
		/// </summary>
		void WritePlotArea(PlotArea plotArea) {
			WriteLayoutOptions(plotArea.Layout);
			WriteShapeProperties(plotArea.ShapeProperties);
		}
		#endregion
		#region WriteLayoutOptions
		/// <summary>
		/// The four positions always go in the order left, top, width, height, each as value then
		/// mode, and the target byte follows them.
		/// </summary>
		void WriteLayoutOptions(LayoutOptions options) {
			WritePersistentId(options);
			WriteLayoutPosition(options.Left);
			WriteLayoutPosition(options.Top);
			WriteLayoutPosition(options.Width);
			WriteLayoutPosition(options.Height);
			writer.Write((byte)options.Target);
		}
		/// <summary>
		/// The mode is narrowed to a byte, so its enum values must lie between 0 and 255 to be
		/// written unchanged.
		/// </summary>
		void WriteLayoutPosition(ManualLayoutPosition position) {
			writer.Write(position.Value);
			writer.Write((byte)position.Mode);
		}
		#endregion
		#region WriteSurfaceOptions
		/// <summary>
		/// Picture options are nested in full before the shape properties, and the thickness comes
		/// last.
		/// </summary>
		void WriteSurfaceOptions(SurfaceOptions options) {
			WritePersistentId(options);
			WritePictureOptions(options.PictureOptions);
			WriteShapeProperties(options.ShapeProperties);
			writer.Write(options.Thickness);
		}
		#endregion
		#region WriteView3DOptions
		void WriteView3DOptions(View3DOptions options) {
			WritePersistentId(options);
			writer.Write(options.Index);
		}
		#endregion
		#region WritePictureOptions
		void WritePictureOptions(PictureOptions options) {
			WritePersistentId(options);
			writer.Write(options.Index);
			writer.Write(options.PictureStackUnit);
		}
		#endregion
		#region WriteTitleOptions
		/// <summary>
		/// Overlay flag, text, layout, shape properties and then text properties. The text goes
		/// through WriteChartText, so its leading byte tells the reader which kind of text follows.
		/// </summary>
		void WriteTitleOptions(TitleOptions options) {
			WritePersistentId(options);
			writer.Write(options.Overlay);
			WriteChartText(options.Text);
			WriteLayoutOptions(options.Layout);
			WriteShapeProperties(options.ShapeProperties);
			WriteTextProperties(options.TextProperties);
		}
		/// <summary>
		/// The kind byte comes before the id, so a reader can pick the text class before reading
		/// anything else. The visitor then writes that kind's payload, and only Auto texts add a
		/// trailing byte. For example, a ChartTextValue produces its kind byte, its id and then its
		/// plain text string, with nothing after it.
		/// </summary>
		void WriteChartText(IChartText text) {
			writer.Write((byte)text.TextType);
			WritePersistentId(text);
			text.Visit(this);
			if (text.TextType == DevExpress.XtraSpreadsheet.Model.ChartTextType.Auto)
				writer.Write((byte)text.AutoTextType);
		}
		/// <summary>
		/// The base text kind has no payload, so only its kind byte and id (plus the auto-text byte
		/// when it is Auto) describe it.
		/// </summary>
		void IChartTextVisitor.Visit(ChartText value) {
		}
		void IChartTextVisitor.Visit(ChartTextValue value) {
			WriteUnicodeString(value.PlainText);
		}
		/// <summary>
		/// A referenced text stores its formula data rather than any evaluated text.
		/// </summary>
		void IChartTextVisitor.Visit(ChartTextRef value) {
			WriteFormulaData(value.FormulaData);
		}
		void IChartTextVisitor.Visit(ChartRichText value) {
			WriteTextProperties(value.TextProperties);
		}
		#endregion
		#region WriteLegend
		/// <summary>
		/// Visible and overlay flags, then the position byte, layout, shape and text properties,
		/// and finally the entries collection.
		/// </summary>
		void WriteLegend(Legend legend) {
			WritePersistentId(legend);
			writer.Write(legend.Visible);
			writer.Write(legend.Overlay);
			writer.Write((byte)legend.Position);
			WriteLayoutOptions(legend.Layout);
			WriteShapeProperties(legend.ShapeProperties);
			WriteTextProperties(legend.TextProperties);
			WriteLegendEntries(legend.Entries);
		}
		/// <summary>
		/// An empty collection writes its id and a count of 0 with no entries after them.
		/// </summary>
		void WriteLegendEntries(LegendEntryCollection collection) {
			WritePersistentId(collection);
			int count = collection.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++) {
				LegendEntry item = collection[i];
				WriteLegendEntry(item);
			}
		}
		/// <summary>
		/// Each entry carries its own Index and Delete flag, written before its text properties.
		/// </summary>
		void WriteLegendEntry(LegendEntry item) {
			WritePersistentId(item);
			writer.Write(item.Index);
			writer.Write(item.Delete);
			WriteTextProperties(item.TextProperties);
		}
		#endregion
		#region WriteDataTableOptions
		void WriteDataTableOptions(DataTableOptions options) {
			WritePersistentId(options);
			writer.Write(options.Index);
			WriteShapeProperties(options.ShapeProperties);
			WriteTextProperties(options.TextProperties);
		}
		#endregion
		#region AxisGroup
		/// <summary>
		/// The table is filled before any axis is written, so an axis can refer to an axis that
		/// comes later in the same group. It is cleared afterwards, so lookups made outside a group
		/// return -1. For example, in the group [category, value] where the category axis crosses
		/// the value axis, the category axis writes crossing id 1 and the value axis writes 0.
		/// </summary>
		void WriteAxisGroup(AxisGroup group) {
			WritePersistentId(group);
			PrepareAxisIdTable(group);
			int count = group.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++) {
				AxisBase axis = group[i];
				axis.Visit(this);
			}
			axisIdTable.Clear();
		}
		/// <summary>
		/// Clearing first keeps entries from an earlier group from leaking into this one. Positions
		/// follow the group's own indexing order.
		/// </summary>
		void PrepareAxisIdTable(AxisGroup group) {
			axisIdTable.Clear();
			int count = group.Count;
			for (int i = 0; i < count; i++)
				axisIdTable.Add(group[i], i);
		}
		/// <summary>
		/// Returns -1 for any axis not in the current table, such as a crossing axis from another
		/// group, or any lookup made while no group is being written.
		/// </summary>
		int GetAxisId(AxisBase axis) {
			int axisId;
			if (!axisIdTable.TryGetValue(axis, out axisId))
				return -1;
			else
				return axisId;
		}
		#endregion
		#region Axis
		/// <summary>
		/// Each axis kind writes its own tag (0 category, 1 value, 2 date, 3 series) before the
		/// shared base fields, so a reader can create the right axis class. Category and series
		/// axes have the same trailing fields and differ only in their tag.
		/// </summary>
		void IAxisVisitor.Visit(CategoryAxis axis) {
			writer.Write((byte)0);
			WriteAxisBase(axis);
			writer.Write(axis.TickLabelSkip);
			writer.Write(axis.TickMarkSkip);
		}
		/// <summary>
		/// Value axes add major and minor units and then their display-unit options after the base
		/// fields.
		/// </summary>
		void IAxisVisitor.Visit(ValueAxis axis) {
			writer.Write((byte)1);
			WriteAxisBase(axis);
			writer.Write(axis.MajorUnit);
			writer.Write(axis.MinorUnit);
			WriteDisplayUnitOptions(axis.DisplayUnit);
		}
		void IAxisVisitor.Visit(DateAxis axis) {
			writer.Write((byte)2);
			WriteAxisBase(axis);
			writer.Write(axis.MajorUnit);
			writer.Write(axis.MinorUnit);
		}
		void IAxisVisitor.Visit(SeriesAxis axis) {
			writer.Write((byte)3);
			WriteAxisBase(axis);
			writer.Write(axis.TickLabelSkip);
			writer.Write(axis.TickMarkSkip);
		}
		/// <summary>
		/// The crossing axis is written as its position in the current group (or -1), not as a
		/// persistent id. Gridlines are written as shape properties, and scaling is written only as
		/// its id and Index.
		/// </summary>
		void WriteAxisBase(AxisBase axis) {
			WritePersistentId(axis);
			writer.Write(axis.Index);
			writer.Write(GetAxisId(axis.CrossesAxis));
			writer.Write(axis.CrossesValue);
			writer.Write((byte)axis.Position);
			WriteShapeProperties(axis.ShapeProperties);
			WriteTextProperties(axis.TextProperties);
			WriteShapeProperties(axis.MajorGridlines);
			WriteShapeProperties(axis.MinorGridlines);
			WriteTitleOptions(axis.Title);
			WritePersistentId(axis.Scaling);
			writer.Write(axis.Scaling.Index);
			WriteNumberFormatOptions(axis.NumberFormat);
		}
		#endregion
		#region WriteNumberFormatOptions
		void WriteNumberFormatOptions(NumberFormatOptions options) {
			WritePersistentId(options);
			writer.Write(options.NumberFormatId);
			writer.Write(options.SourceLinked);
		}
		#endregion
		#region WriteDisplayUnitOptions
		/// <summary>
		/// The display-unit text is written last, after layout, shape and text properties.
		/// </summary>
		void WriteDisplayUnitOptions(DisplayUnitOptions options) {
			WritePersistentId(options);
			writer.Write(options.Index);
			WriteLayoutOptions(options.Layout);
			WriteShapeProperties(options.ShapeProperties);
			WriteTextProperties(options.TextProperties);
			WriteChartText(options.Text);
		}
		#endregion
		#region ChartViewCollection
		void WriteChartViews(ChartViewCollection collection) {
			WritePersistentId(collection);
			int count = collection.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++) {
				IChartView item = collection[i];
				WriteChartView(item);
			}
		}
		/// <summary>
		/// The view-type byte lets the reader choose the view class. The boolean is true only when
		/// this view's Axes is the same object as its parent's PrimaryAxes, since the comparison is
		/// by reference and not by value. Fields for the specific kind follow through the visitor,
		/// and the series collection is always written last.
		/// </summary>
		void WriteChartView(IChartView item) {
			WritePersistentId(item);
			writer.Write((byte)item.ViewType);
			writer.Write(object.ReferenceEquals(item.Parent.PrimaryAxes, item.Axes));
			item.Visit(this);
			WriteChartSeries(item.Series);
		}
		/// <summary>
		/// The non-surface views start with Index and data labels, and then add the fields for
		/// their kind.
		/// </summary>
		void IChartViewVisitor.Visit(Area3DChartView view) {
			writer.Write(view.Index);
			WriteDataLabels(view.DataLabels);
			WriteShapeProperties(view.DropLinesProperties);
			writer.Write(view.GapDepth);
		}
		void IChartViewVisitor.Visit(AreaChartView view) {
			writer.Write(view.Index);
			WriteDataLabels(view.DataLabels);
			WriteShapeProperties(view.DropLinesProperties);
		}
		void IChartViewVisitor.Visit(Bar3DChartView view) {
			writer.Write(view.Index);
			WriteDataLabels(view.DataLabels);
			writer.Write(view.GapWidth);
			writer.Write(view.GapDepth);
			writer.Write((byte)view.Shape);
		}
		void IChartViewVisitor.Visit(BarChartView view) {
			writer.Write(view.Index);
			WriteDataLabels(view.DataLabels);
			writer.Write(view.GapWidth);
			writer.Write(view.Overlap);
			WriteSeriesLines(view.SeriesLines);
		}
		void IChartViewVisitor.Visit(BubbleChartView view) {
			writer.Write(view.Index);
			WriteDataLabels(view.DataLabels);
			writer.Write(view.BubbleScale);
		}
		void IChartViewVisitor.Visit(DoughnutChartView view) {
			writer.Write(view.Index);
			WriteDataLabels(view.DataLabels);
			writer.Write(view.FirstSliceAngle);
			writer.Write(view.HoleSize);
		}
		void IChartViewVisitor.Visit(Line3DChartView view) {
			writer.Write(view.Index);
			WriteDataLabels(view.DataLabels);
			WriteShapeProperties(view.DropLinesProperties);
			writer.Write(view.GapDepth);
		}
		void IChartViewVisitor.Visit(LineChartView view) {
			writer.Write(view.Index);
			WriteDataLabels(view.DataLabels);
			WriteShapeProperties(view.DropLinesProperties);
			WriteShapeProperties(view.HiLowLinesProperties);
			WriteUpDownBars(view.UpDownBars);
		}
		/// <summary>
		/// Split position and split type are followed by the list of second-pie point values.
		/// </summary>
		void IChartViewVisitor.Visit(OfPieChartView view) {
			writer.Write(view.Index);
			WriteDataLabels(view.DataLabels);
			writer.Write(view.GapWidth);
			writer.Write(view.SecondPieSize);
			WriteSeriesLines(view.SeriesLines);
			writer.Write(view.SplitPos);
			writer.Write((byte)view.SplitType);
			WriteSecondPiePoints(view.SecondPiePoints);
		}
		void IChartViewVisitor.Visit(Pie3DChartView view) {
			writer.Write(view.Index);
			WriteDataLabels(view.DataLabels);
		}
		void IChartViewVisitor.Visit(PieChartView view) {
			writer.Write(view.Index);
			WriteDataLabels(view.DataLabels);
			writer.Write(view.FirstSliceAngle);
		}
		void IChartViewVisitor.Visit(RadarChartView view) {
			writer.Write(view.Index);
			WriteDataLabels(view.DataLabels);
			writer.Write((byte)view.RadarStyle);
		}
		void IChartViewVisitor.Visit(ScatterChartView view) {
			writer.Write(view.Index);
			WriteDataLabels(view.DataLabels);
			writer.Write((byte)view.ScatterStyle);
		}
		void IChartViewVisitor.Visit(StockChartView view) {
			writer.Write(view.Index);
			WriteDataLabels(view.DataLabels);
			WriteShapeProperties(view.DropLinesProperties);
			WriteShapeProperties(view.HiLowLinesProperties);
			WriteUpDownBars(view.UpDownBars);
		}
		/// <summary>
		/// Surface views write no data labels, only their Index and then their band formats.
		/// </summary>
		void IChartViewVisitor.Visit(Surface3DChartView view) {
			writer.Write(view.Index);
			WriteBandFormats(view.BandFormats);
		}
		void IChartViewVisitor.Visit(SurfaceChartView view) {
			writer.Write(view.Index);
			WriteBandFormats(view.BandFormats);
		}
		#endregion
		#region SeriesCollection
		/// <summary>
		/// Unlike axes, the series-type byte is written here by the collection loop and not inside
		/// the visitor, just before each series' own fields.
		/// </summary>
		void WriteChartSeries(SeriesCollection collection) {
			WritePersistentId(collection);
			int count = collection.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++) {
				ISeries item = collection[i];
				writer.Write((byte)item.SeriesType);
				item.Visit(this);
			}
		}
		/// <summary>
		/// Every non-surface series writes the base fields, data labels and data points, in that
		/// order, and then the fields for its kind.
		/// </summary>
		void ISeriesVisitor.Visit(AreaSeries series) {
			WriteSeriesBase(series);
			WriteDataLabels(series.DataLabels);
			WriteDataPoints(series.DataPoints);
			WriteErrorBars(series.ErrorBars);
			WriteTrendLines(series.Trendlines);
			WritePictureOptions(series.PictureOptions);
		}
		void ISeriesVisitor.Visit(BarSeries series) {
			WriteSeriesBase(series);
			WriteDataLabels(series.DataLabels);
			WriteDataPoints(series.DataPoints);
			WriteErrorBars(series.ErrorBars);
			WriteTrendLines(series.Trendlines);
			WritePictureOptions(series.PictureOptions);
			writer.Write(series.InvertIfNegative);
			writer.Write((byte)series.Shape);
			WriteShapeProperties(series.InvertSolidFillFormat);
		}
		void ISeriesVisitor.Visit(BubbleSeries series) {
			WriteSeriesBase(series);
			WriteDataLabels(series.DataLabels);
			WriteDataPoints(series.DataPoints);
			WriteErrorBars(series.ErrorBars);
			WriteTrendLines(series.Trendlines);
			// Bubble sizes are written as a full data reference between the trendlines and the
			// invert flag.
			WriteChartDataReference(series.BubbleSize);
			writer.Write(series.InvertIfNegative);
			writer.Write(series.Bubble3D);
			WriteShapeProperties(series.InvertSolidFillFormat);
		}
		void ISeriesVisitor.Visit(LineSeries series) {
			WriteSeriesBase(series);
			WriteDataLabels(series.DataLabels);
			WriteDataPoints(series.DataPoints);
			WriteErrorBars(series.ErrorBars);
			WriteTrendLines(series.Trendlines);
			WriteMarker(series.Marker);
			writer.Write(series.Smooth);
		}
		/// <summary>
		/// Pie series write no error bars or trendlines, only the explosion value after their data
		/// points.
		/// </summary>
		void ISeriesVisitor.Visit(PieSeries series) {
			WriteSeriesBase(series);
			WriteDataLabels(series.DataLabels);
			WriteDataPoints(series.DataPoints);
			writer.Write(series.Explosion);
		}
		/// <summary>
		/// Radar series write a marker but no error bars or trendlines.
		/// </summary>
		void ISeriesVisitor.Visit(RadarSeries series) {
			WriteSeriesBase(series);
			WriteDataLabels(series.DataLabels);
			WriteDataPoints(series.DataPoints);
			WriteMarker(series.Marker);
		}
		void ISeriesVisitor.Visit(ScatterSeries series) {
			WriteSeriesBase(series);
			WriteDataLabels(series.DataLabels);
			WriteDataPoints(series.DataPoints);
			WriteErrorBars(series.ErrorBars);
			WriteTrendLines(series.Trendlines);
			WriteMarker(series.Marker);
			writer.Write(series.Smooth);
		}
		/// <summary>
		/// Surface series write only the base fields.
		/// </summary>
		void ISeriesVisitor.Visit(SurfaceSeries series) {
			WriteSeriesBase(series);
		}
		/// <summary>
		/// Index and Order come first, then the series text, shape properties, and the argument
		/// reference before the value reference.
		/// </summary>
		void WriteSeriesBase(SeriesBase series) {
			WritePersistentId(series);
			writer.Write(series.Index);
			writer.Write(series.Order);
			WriteChartText(series.Text);
			WriteShapeProperties(series.ShapeProperties);
			WriteChartDataReference(series.Arguments);
			WriteChartDataReference(series.Values);
		}
		#endregion
		#region ErrorBars
		void WriteErrorBars(ErrorBarsCollection errorBars) {
			WritePersistentId(errorBars);
			int count = errorBars.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++) {
				ErrorBars item = errorBars[i];
				WriteErrorBarsItem(item);
			}
		}
		/// <summary>
		/// Minus comes before Plus. Both are full data references, each with its own id and tag
		/// byte.
		/// </summary>
		void WriteErrorBarsItem(ErrorBars item) {
			WritePersistentId(item);
			writer.Write(item.Index);
			writer.Write(item.Value);
			WriteChartDataReference(item.Minus);
			WriteChartDataReference(item.Plus);
			WriteShapeProperties(item.ShapeProperties);
		}
		#endregion
		#region Trendlines
		void WriteTrendLines(TrendlineCollection trendlines) {
			WritePersistentId(trendlines);
			int count = trendlines.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++) {
				Trendline item = trendlines[i];
				WriteTrendline(item);
			}
		}
		/// <summary>
		/// The trendline name is written first, then the label's layout, text, shape and text
		/// properties, and number format. The trendline's own shape properties come last.
		/// </summary>
		void WriteTrendline(Trendline item) {
			WritePersistentId(item);
			writer.Write(item.Index);
			WriteUnicodeString(item.Name);
			WriteLayoutOptions(item.Label.Layout);
			WriteChartText(item.Label.Text);
			WriteShapeProperties(item.Label.ShapeProperties);
			WriteTextProperties(item.Label.TextProperties);
			WriteNumberFormatOptions(item.Label.NumberFormat);
			WriteShapeProperties(item.ShapeProperties);
		}
		#endregion
		#region DataPoints
		void WriteDataPoints(DataPointCollection dataPoints) {
			WritePersistentId(dataPoints);
			int count = dataPoints.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++) {
				DataPoint item = dataPoints[i];
				WriteDataPoint(item);
			}
		}
		/// <summary>
		/// The invert, bubble and explosion fields are written for every data point whatever the
		/// series type, followed by the marker, picture options and shape properties.
		/// </summary>
		void WriteDataPoint(DataPoint item) {
			WritePersistentId(item);
			writer.Write(item.Index);
			writer.Write(item.InvertIfNegative);
			writer.Write(item.Bubble3D);
			writer.Write(item.Explosion);
			WriteMarker(item.Marker);
			WritePictureOptions(item.PictureOptions);
			WriteShapeProperties(item.ShapeProperties);
		}
		#endregion
		#region Marker
		void WriteMarker(Marker marker) {
			WritePersistentId(marker);
			writer.Write((byte)marker.Symbol);
			writer.Write(marker.Size);
			WriteShapeProperties(marker.ShapeProperties);
		}
		#endregion
		#region DataLabels
		/// <summary>
		/// Group-level settings come before the per-point label collection.
		/// </summary>
		void WriteDataLabels(DataLabels dataLabels) {
			WritePersistentId(dataLabels);
			writer.Write(dataLabels.Index);
			WriteUnicodeString(dataLabels.Separator);
			WriteShapeProperties(dataLabels.ShapeProperties);
			WriteTextProperties(dataLabels.TextProperties);
			WriteNumberFormatOptions(dataLabels.NumberFormat);
			WriteShapeProperties(dataLabels.LeaderLinesProperties);
			WriteDataLabelCollection(dataLabels.Labels);
		}
		void WriteDataLabelCollection(DataLabelCollection collection) {
			WritePersistentId(collection);
			int count = collection.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++) {
				DataLabel item = collection[i];
				WriteDataLabel(item);
			}
		}
		/// <summary>
		/// ItemIndex is written before Index, and the label's text comes last after its layout.
		/// </summary>
		void WriteDataLabel(DataLabel item) {
			WritePersistentId(item);
			writer.Write(item.ItemIndex);
			writer.Write(item.Index);
			WriteUnicodeString(item.Separator);
			WriteShapeProperties(item.ShapeProperties);
			WriteTextProperties(item.TextProperties);
			WriteNumberFormatOptions(item.NumberFormat);
			WriteLayoutOptions(item.Layout);
			WriteChartText(item.Text);
		}
		#endregion
		#region SeriesLines
		/// <summary>
		/// Each entry is only a set of shape properties, with no per-entry id apart from whatever
		/// WriteShapeProperties writes.
		/// </summary>
		void WriteSeriesLines(SeriesLinesCollection collection) {
			WritePersistentId(collection);
			int count = collection.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++)
				WriteShapeProperties(collection[i]);
		}
		#endregion
		#region UpDownBars
		void WriteUpDownBars(ChartUpDownBars upDownBars) {
			WritePersistentId(upDownBars);
			writer.Write(upDownBars.GapWidth);
			WriteShapeProperties(upDownBars.UpBarsProperties);
			WriteShapeProperties(upDownBars.DownBarsProperties);
		}
		#endregion
		#region SecondPiePoints
		/// <summary>
		/// Each element is passed straight to writer.Write, so the overload used depends on the
		/// collection's element type.
		/// </summary>
		void WriteSecondPiePoints(SecondPiePointCollection collecton) {
			WritePersistentId(collecton);
			int count = collecton.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++)
				writer.Write(collecton[i]);
		}
		#endregion
		#region BandFormats
		void WriteBandFormats(BandFormatCollection collection) {
			WritePersistentId(collection);
			int count = collection.Count;
			writer.Write(count);
			for (int i = 0; i < count; i++) {
				BandFormat item = collection[i];
				WriteBandFormat(item);
			}
		}
		/// <summary>
		/// The band id is written before its shape properties.
		/// </summary>
		void WriteBandFormat(BandFormat item) {
			WritePersistentId(item);
			writer.Write(item.BandId);
			WriteShapeProperties(item.ShapeProperties);
		}
		#endregion
		#region WriteChartDataReference
		/// <summary>
		/// The id is followed by the visitor's tag byte. A ChartDataReference writes 1 and its full
		/// payload, and a plain DataReference writes 0 and nothing else, so the tag tells the
		/// reader whether more fields follow.
		/// </summary>
		void WriteChartDataReference(IDataReference reference) {
			WritePersistentId(reference);
			reference.Visit(this);
		}
		/// <summary>
		/// Direction byte, number flag, formula data, value-type byte, format code, and then the
		/// two trailing flags.
		/// </summary>
		void IDataReferenceVisitor.Visit(ChartDataReference item) {
			writer.Write((byte)1);
			writer.Write((byte)item.SeriesDirection);
			writer.Write(item.IsNumber);
			WriteFormulaData(item.FormulaData);
			writer.Write((byte)item.ValueType);
			WriteUnicodeString(item.FormatCode);
			writer.Write(item.PlotVisibleOnly);
			writer.Write(item.FakeNotAllowed);
		}
		void IDataReferenceVisitor.Visit(DataReference item) {
			writer.Write((byte)0);
		}
		#endregion
		#region WriteChartPivotFormats
		/// <summary>
		/// Only the collection's id is written: no count and no items.
		/// </summary>
		void WriteChartPivotFormats(ChartPivotFormatCollection collection) {
			WritePersistentId(collection);
		}
		void WriteChartPivotFormat(ChartPivotFormat format) {
			WritePersistentId(format);
		}
		#endregion
		#region WriteChartPivotSource
		/// <summary>
		/// Writes no bytes for the pivot source.
		/// </summary>
		void WriteChartPivotSource(ChartPivotSource source) {
		}
		#endregion
	}
	#endregion
}
