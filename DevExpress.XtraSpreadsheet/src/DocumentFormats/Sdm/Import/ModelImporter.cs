/*
 * Rebuilds chart-related parts of a DocumentModel (print settings, plot area, legends, axes, chart
 * views and series) from a binary stream. Every Read method pulls fields from the shared
 * BinaryReader in a fixed order, so the reads in each method are the record layout, and any change
 * must be mirrored wherever that layout is written. Most records open with an Int32 that is
 * passed, together with the object being filled, to RegisterHistoryTarget before the object's own
 * fields are read. Parent records delegate nested records to other Read methods in sequence. Axis
 * crossing references need a second pass, which ReadAxisGroup and ReadAxisBase coordinate through
 * axisCrossTable.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DevExpress.Office.History;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Import {
	#region ModelImporter
	public partial class ModelImporter : IHistoryReader {
		#region History Reader
		HistoryItemFactory historyFactory;
		Dictionary<int, Action> objectReaders;
		readonly DocumentModel model;
		/// <summary>
		/// Shared by every Read method. Each call advances it, so a method that reads one field too
		/// many or too few shifts every later field of the document.
		/// </summary>
		BinaryReader reader;
		/// <summary>
		/// Layout: the header/footer record, then two Int32 pairs (history position, index), first
		/// for page margins and then for page setup. Margins and setup have no nested records of
		/// their own.
		/// </summary>
		void ReadPrintSettings(PrintSettings printSettings) {
			ReadHeaderFooterOptions(printSettings.HeaderFooter);
			RegisterHistoryTarget(reader.ReadInt32(), printSettings.PageMargins);
			printSettings.PageMargins.SetIndexInitial(reader.ReadInt32());
			RegisterHistoryTarget(reader.ReadInt32(), printSettings.PageSetup);
			printSettings.PageSetup.SetIndexInitial(reader.ReadInt32());
		}
		/// <summary>
		/// A plot area has no scalar fields. It is exactly a layout record followed by a
		/// shape-properties record.
		/// </summary>
		void ReadPlotArea(PlotArea plotArea) {
			ReadLayoutOptions(plotArea.Layout);
			ReadShapeProperties(plotArea.ShapeProperties);
		}
		/// <summary>
		/// Layout: Int32 history position, then left, top, width and height, each a double value
		/// followed by a LayoutMode byte, then one LayoutTarget byte. That is 4 + 4 × (8 + 1) + 1 =
		/// 41 bytes.
		/// </summary>
		void ReadLayoutOptions(LayoutOptions options) {
			RegisterHistoryTarget(reader.ReadInt32(), options);
			options.SetLeftCore(new ManualLayoutPosition(reader.ReadDouble(), (LayoutMode)reader.ReadByte()));
			options.SetTopCore(new ManualLayoutPosition(reader.ReadDouble(), (LayoutMode)reader.ReadByte()));
			options.SetWidthCore(new ManualLayoutPosition(reader.ReadDouble(), (LayoutMode)reader.ReadByte()));
			options.SetHeightCore(new ManualLayoutPosition(reader.ReadDouble(), (LayoutMode)reader.ReadByte()));
			options.SetTargetCore((LayoutTarget)reader.ReadByte());
		}
		/// <summary>
		/// The thickness Int32 comes after the nested picture and shape records, not next to the
		/// history position.
		/// </summary>
		void ReadSurfaceOptions(SurfaceOptions options) {
			RegisterHistoryTarget(reader.ReadInt32(), options);
			ReadPictureOptions(options.PictureOptions);
			ReadShapeProperties(options.ShapeProperties);
			options.SetThicknessCore(reader.ReadInt32());
		}
		/// <summary>
		/// View3D options carry only a history position and an index.
		/// </summary>
		void ReadView3DOptions(View3DOptions options) {
			RegisterHistoryTarget(reader.ReadInt32(), options);
			options.SetIndexInitial(reader.ReadInt32());
		}
		/// <summary>
		/// Layout: Int32 history position, Int32 index, then a double stack unit.
		/// </summary>
		void ReadPictureOptions(PictureOptions options) {
			RegisterHistoryTarget(reader.ReadInt32(), options);
			options.SetIndexInitial(reader.ReadInt32());
			options.SetPictureStackUnitCore(reader.ReadDouble());
		}
		/// <summary>
		/// The overlay flag is read before the chart text, and the chart text is read before the
		/// layout, shape and text property records. Swapping any of these would misread the rest of
		/// the title.
		/// </summary>
		void ReadTitleOptions(TitleOptions options) {
			RegisterHistoryTarget(reader.ReadInt32(), options);
			options.SetOverlayCore(reader.ReadBoolean());
			// The text record is built against the title's parent chart, not against the title
			// options.
			options.Text = ReadChartText(options.Parent);
			ReadLayoutOptions(options.Layout);
			ReadShapeProperties(options.ShapeProperties);
			ReadTextProperties(options.TextProperties);
		}
		/// <summary>
		/// Reads a type byte and an Int32 history position before branching, so every case consumes
		/// those 5 bytes. Only the Auto case reads one more byte, a subtype. Title auto text gets a
		/// new instance bound to the parent. Axis auto text reuses the shared
		/// AxisTitleAutoText.Instance. Any other subtype falls back to ChartText.Auto.
		/// </summary>
		IChartText ReadChartText(IChart parent) {
			ChartTextType textType = (ChartTextType)reader.ReadByte();
			int position = reader.ReadInt32();
			switch (textType) {
				case ChartTextType.None: {
						// The shared ChartText.Empty object is registered, so several positions in
						// one stream can be registered against the same object.
						RegisterHistoryTarget(position, ChartText.Empty);
						return ChartText.Empty;
					}
				case ChartTextType.Auto: {
						ChartAutoTextType autoTextType = (ChartAutoTextType)reader.ReadByte();
						if (autoTextType == ChartAutoTextType.Title) {
							ChartTitleAutoText text = new ChartTitleAutoText(parent);
							RegisterHistoryTarget(position, text);
							return text;
						}
						if (autoTextType == ChartAutoTextType.Axis) {
							RegisterHistoryTarget(position, AxisTitleAutoText.Instance);
							return AxisTitleAutoText.Instance;
						}
						RegisterHistoryTarget(position, ChartText.Auto);
						return ChartText.Auto;
					}
				case ChartTextType.Value: {
						ChartTextValue textValue = new ChartTextValue(parent);
						RegisterHistoryTarget(position, textValue);
						// Registration happens before the string is read, so the object is
						// registered even though its text is still unset at that point.
						textValue.SetPlainTextCore(ReadUnicodeString());
						return textValue;
					}
				case ChartTextType.Ref: {
						ChartTextRef textRef = new ChartTextRef(parent);
						RegisterHistoryTarget(position, textRef);
						ReadFormulaData(textRef.FormulaData);
						return textRef;
					}
				case ChartTextType.Rich: {
						ChartRichText text = new ChartRichText(parent);
						RegisterHistoryTarget(position, text);
						ReadTextProperties(text.TextProperties);
						return text;
					}
				// An unknown type byte returns null without registering anything and without
				// reading further.
				default:
					return null;
			}
		}
		/// <summary>
		/// Layout: history position, visible flag, overlay flag and position byte, then layout,
		/// shape properties, text properties and the entry collection.
		/// </summary>
		void ReadLegend(Legend legend) {
			RegisterHistoryTarget(reader.ReadInt32(), legend);
			legend.SetVisibleCore(reader.ReadBoolean());
			legend.SetOverlayCore(reader.ReadBoolean());
			legend.SetPositionCore((LegendPosition)reader.ReadByte());
			ReadLayoutOptions(legend.Layout);
			ReadShapeProperties(legend.ShapeProperties);
			ReadTextProperties(legend.TextProperties);
			ReadLegendEntries(legend.Entries);
		}
		/// <summary>
		/// Existing entries are cleared first, so the stream replaces the collection's contents
		/// instead of appending to them. A count of 0 leaves the collection empty.
		/// </summary>
		void ReadLegendEntries(LegendEntryCollection collection) {
			RegisterHistoryTarget(reader.ReadInt32(), collection);
			collection.ClearCore();
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				// Entries are built against the collection's parent chart, which is read before
				// any entry is added.
				LegendEntry entry = ReadLegendEntry(collection.Parent);
				collection.AddInternal(entry);
			}
		}
		/// <summary>
		/// Layout: history position, Int32 Index, delete flag, then a text-properties record.
		/// </summary>
		LegendEntry ReadLegendEntry(IChart parent) {
			LegendEntry entry = new LegendEntry(parent);
			RegisterHistoryTarget(reader.ReadInt32(), entry);
			entry.Index = reader.ReadInt32();
			entry.SetDeleteCore(reader.ReadBoolean());
			ReadTextProperties(entry.TextProperties);
			return entry;
		}
		/// <summary>
		/// Layout: history position, index, then shape and text property records.
		/// </summary>
		void ReadDataTableOptions(DataTableOptions options) {
			RegisterHistoryTarget(reader.ReadInt32(), options);
			options.SetIndexInitial(reader.ReadInt32());
			ReadShapeProperties(options.ShapeProperties);
			ReadTextProperties(options.TextProperties);
		}
		/// <summary>
		/// Works in two passes. The first pass reads count axes, each prefixed by a type byte, and
		/// ReadAxisBase stores each axis's crossing index in axisCrossTable. The second pass turns
		/// those indexes into references. An axis may cross one that appears later in the stream,
		/// which is why a single pass cannot do it.
		/// </summary>
		void ReadAxisGroup(AxisGroup group, IChart parent) {
			RegisterHistoryTarget(reader.ReadInt32(), group);
			// Clearing before the read keeps crossing indexes left from an earlier group from
			// being looked up against this group's axes.
			this.axisCrossTable.Clear();
			group.ClearCore();
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				byte element = reader.ReadByte();
				group.AddInternal(ReadAxis(element, parent));
			}
			for (int i = 0; i < count; i++) {
				AxisBase axis = group[i];
				// The stored index is a position within this group. For example, stored values 1
				// and 0 for axes 0 and 1 make each axis cross the other.
				int index = axisCrossTable[axis];
				// A negative stored index means the axis is left without a crossing axis.
				if (index >= 0)
					axis.CrossesAxis = group[index];
			}
			this.axisCrossTable.Clear();
		}
		/// <summary>
		/// Type codes: 0 category, 1 value, 2 date, 3 series. Category and series axes both end
		/// with two Int32 skip values. Value and date axes both end with two double units, and only
		/// value axes then add a display-unit record. An unknown code returns null and reads
		/// nothing more.
		/// </summary>
		AxisBase ReadAxis(byte typeCode, IChart parent) {
			switch (typeCode) {
				case 0: {
						CategoryAxis axis = new CategoryAxis(parent);
						ReadAxisBase(axis);
						axis.SetTickLabelSkipCore(reader.ReadInt32());
						axis.SetTickMarkSkipCore(reader.ReadInt32());
						return axis;
					}
				case 1: {
						ValueAxis axis = new ValueAxis(parent);
						ReadAxisBase(axis);
						axis.SetMajorUnitCore(reader.ReadDouble());
						axis.SetMinorUnitCore(reader.ReadDouble());
						ReadDisplayUnitOptions(axis.DisplayUnit);
						return axis;
					}
				case 2: {
						DateAxis axis = new DateAxis(parent);
						ReadAxisBase(axis);
						axis.SetMajorUnitCore(reader.ReadDouble());
						axis.SetMinorUnitCore(reader.ReadDouble());
						return axis;
					}
				case 3: {
						SeriesAxis axis = new SeriesAxis(parent);
						ReadAxisBase(axis);
						axis.SetTickLabelSkipCore(reader.ReadInt32());
						axis.SetTickMarkSkipCore(reader.ReadInt32());
						return axis;
					}
				default:
					return null;
			}
		}
		/// <summary>
		/// Shared prefix for all four axis kinds. It holds the history position, index, crossing
		/// axis index, crossing value and position byte, then shape, text, major and minor
		/// gridline, title, scaling (history position and index) and number format records.
		/// </summary>
		void ReadAxisBase(AxisBase axis) {
			RegisterHistoryTarget(reader.ReadInt32(), axis);
			axis.SetIndexInitial(reader.ReadInt32());
			// Only the index is kept here. ReadAxisGroup resolves it once every axis in the group
			// exists.
			axisCrossTable.Add(axis, reader.ReadInt32());
			axis.SetCrossesValueCore(reader.ReadDouble());
			axis.SetPositionCore((AxisPosition)reader.ReadByte());
			ReadShapeProperties(axis.ShapeProperties);
			ReadTextProperties(axis.TextProperties);
			// Gridlines are read with the same shape-properties reader as the axis body.
			ReadShapeProperties(axis.MajorGridlines);
			ReadShapeProperties(axis.MinorGridlines);
			ReadTitleOptions(axis.Title);
			RegisterHistoryTarget(reader.ReadInt32(), axis.Scaling);
			axis.Scaling.SetIndexInitial(reader.ReadInt32());
			ReadNumberFormatOptions(axis.NumberFormat);
		}
		/// <summary>
		/// Layout: history position, Int32 number format index, then the source-linked flag.
		/// </summary>
		void ReadNumberFormatOptions(NumberFormatOptions options) {
			RegisterHistoryTarget(reader.ReadInt32(), options);
			options.SetNumberFormatIndexCore(reader.ReadInt32());
			options.SetSourceLinkedCore(reader.ReadBoolean());
		}
		/// <summary>
		/// The display-unit text is read last, after layout, shape and text properties, and is
		/// built against the options' parent chart.
		/// </summary>
		void ReadDisplayUnitOptions(DisplayUnitOptions options) {
			RegisterHistoryTarget(reader.ReadInt32(), options);
			options.SetIndexInitial(reader.ReadInt32());
			ReadLayoutOptions(options.Layout);
			ReadShapeProperties(options.ShapeProperties);
			ReadTextProperties(options.TextProperties);
			options.SetTextCore(ReadChartText(options.Parent));
		}
		/// <summary>
		/// Clears the collection before reading, as the legend entries do. Each view is built
		/// against the collection's parent chart.
		/// </summary>
		void ReadChartViews(ChartViewCollection collection) {
			RegisterHistoryTarget(reader.ReadInt32(), collection);
			IChart parent = collection.Parent;
			collection.ClearCore();
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				IChartView element = ReadChartView(parent);
				collection.AddInternal(element);
			}
		}
		/// <summary>
		/// Layout: Int32 history position, view type byte, primary-axes flag, the type-specific
		/// payload, then the series collection. The position is read first but registered only
		/// after the view is built and its axes are assigned. The flag picks PrimaryAxes when true
		/// and SecondaryAxes when false.
		/// </summary>
		IChartView ReadChartView(IChart parent) {
			int position = reader.ReadInt32();
			ChartViewType viewType = (ChartViewType)reader.ReadByte();
			bool usePrimaryAxes = reader.ReadBoolean();
			IChartView view = ReadChartViewCore(parent, viewType);
			view.Axes = usePrimaryAxes ? parent.PrimaryAxes : parent.SecondaryAxes;
			RegisterHistoryTarget(position, view);
			ReadChartSeries(view);
			return view;
		}
		/// <summary>
		/// Dispatches over sixteen view types. Each view reader starts with an Int32 index. All
		/// views except the two surface views then read a data-labels record. An unrecognised type
		/// returns null without reading its payload.
		/// </summary>
		IChartView ReadChartViewCore(IChart parent, ChartViewType viewType) {
			switch (viewType) {
				case ChartViewType.Area: return ReadAreaChartView(parent);
				case ChartViewType.Area3D: return ReadArea3DChartView(parent);
				case ChartViewType.Bar: return ReadBarChartView(parent);
				case ChartViewType.Bar3D: return ReadBar3DChartView(parent);
				case ChartViewType.Bubble: return ReadBubbleChartView(parent);
				case ChartViewType.Doughnut: return ReadDoughnutChartView(parent);
				case ChartViewType.Line: return ReadLineChartView(parent);
				case ChartViewType.Line3D: return ReadLine3DChartView(parent);
				case ChartViewType.OfPie: return ReadOfPieChartView(parent);
				case ChartViewType.Pie: return ReadPieChartView(parent);
				case ChartViewType.Pie3D: return ReadPie3DChartView(parent);
				case ChartViewType.Radar: return ReadRadarChartView(parent);
				case ChartViewType.Scatter: return ReadScatterChartView(parent);
				case ChartViewType.Stock: return ReadStockChartView(parent);
				case ChartViewType.Surface: return ReadSurfaceChartView(parent);
				case ChartViewType.Surface3D: return ReadSurface3DChartView(parent);
				default:
					return null;
			}
		}
		/// <summary>
		/// Surface views, 3D and flat, carry only an index and band formats, with no data labels.
		/// </summary>
		IChartView ReadSurface3DChartView(IChart parent) {
			Surface3DChartView view = new Surface3DChartView(parent);
			view.SetIndexInitial(reader.ReadInt32());
			ReadBandFormats(view.BandFormats);
			return view;
		}
		IChartView ReadSurfaceChartView(IChart parent) {
			SurfaceChartView view = new SurfaceChartView(parent);
			view.SetIndexInitial(reader.ReadInt32());
			ReadBandFormats(view.BandFormats);
			return view;
		}
		/// <summary>
		/// Stock and line views share this layout: data labels, drop lines, high-low lines, up-down
		/// bars.
		/// </summary>
		IChartView ReadStockChartView(IChart parent) {
			StockChartView view = new StockChartView(parent);
			view.SetIndexInitial(reader.ReadInt32());
			ReadDataLabels(view.DataLabels);
			ReadShapeProperties(view.DropLinesProperties);
			ReadShapeProperties(view.HiLowLinesProperties);
			ReadUpDownBars(view.UpDownBars);
			return view;
		}
		/// <summary>
		/// The scatter style byte follows the data labels, and the radar style byte is placed the
		/// same way.
		/// </summary>
		IChartView ReadScatterChartView(IChart parent) {
			ScatterChartView view = new ScatterChartView(parent);
			view.SetIndexInitial(reader.ReadInt32());
			ReadDataLabels(view.DataLabels);
			view.SetScatterStyleCore((ScatterChartStyle)reader.ReadByte());
			return view;
		}
		IChartView ReadRadarChartView(IChart parent) {
			RadarChartView view = new RadarChartView(parent);
			view.SetIndexInitial(reader.ReadInt32());
			ReadDataLabels(view.DataLabels);
			view.SetRadarStyleCore((RadarChartStyle)reader.ReadByte());
			return view;
		}
		IChartView ReadPie3DChartView(IChart parent) {
			Pie3DChartView view = new Pie3DChartView(parent);
			view.SetIndexInitial(reader.ReadInt32());
			ReadDataLabels(view.DataLabels);
			return view;
		}
		IChartView ReadPieChartView(IChart parent) {
			PieChartView view = new PieChartView(parent);
			view.SetIndexInitial(reader.ReadInt32());
			ReadDataLabels(view.DataLabels);
			view.SetFirstSliceAngleCore(reader.ReadInt32());
			return view;
		}
		/// <summary>
		/// This view has the longest layout. After data labels come gap width, second pie size,
		/// series lines, a double split position, a split type byte and the second-pie points.
		/// </summary>
		IChartView ReadOfPieChartView(IChart parent) {
			OfPieChartView view = new OfPieChartView(parent);
			view.SetIndexInitial(reader.ReadInt32());
			ReadDataLabels(view.DataLabels);
			view.SetGapWidthCore(reader.ReadInt32());
			view.SetSecondPieSizeCore(reader.ReadInt32());
			ReadSeriesLines(view.SeriesLines);
			view.SetSplitPosCore(reader.ReadDouble());
			view.SetSplitTypeCore((OfPieSplitType)reader.ReadByte());
			ReadSecondPiePoints(view.SecondPiePoints);
			return view;
		}
		/// <summary>
		/// 3D line and 3D area views share this layout: data labels, drop lines, then an Int32 gap
		/// depth.
		/// </summary>
		IChartView ReadLine3DChartView(IChart parent) {
			Line3DChartView view = new Line3DChartView(parent);
			view.SetIndexInitial(reader.ReadInt32());
			ReadDataLabels(view.DataLabels);
			ReadShapeProperties(view.DropLinesProperties);
			view.SetGapDepthCore(reader.ReadInt32());
			return view;
		}
		IChartView ReadLineChartView(IChart parent) {
			LineChartView view = new LineChartView(parent);
			view.SetIndexInitial(reader.ReadInt32());
			ReadDataLabels(view.DataLabels);
			ReadShapeProperties(view.DropLinesProperties);
			ReadShapeProperties(view.HiLowLinesProperties);
			ReadUpDownBars(view.UpDownBars);
			return view;
		}
		/// <summary>
		/// Doughnut extends the pie layout: first slice angle, then hole size.
		/// </summary>
		IChartView ReadDoughnutChartView(IChart parent) {
			DoughnutChartView view = new DoughnutChartView(parent);
			view.SetIndexInitial(reader.ReadInt32());
			ReadDataLabels(view.DataLabels);
			view.SetFirstSliceAngleCore(reader.ReadInt32());
			view.SetHoleSizeCore(reader.ReadInt32());
			return view;
		}
		IChartView ReadBubbleChartView(IChart parent) {
			BubbleChartView view = new BubbleChartView(parent);
			view.SetIndexInitial(reader.ReadInt32());
			ReadDataLabels(view.DataLabels);
			view.SetBubbleScaleCore(reader.ReadInt32());
			return view;
		}
		/// <summary>
		/// The 3D bar view reads gap depth and a shape byte where the flat bar view reads overlap
		/// and series lines.
		/// </summary>
		IChartView ReadBar3DChartView(IChart parent) {
			Bar3DChartView view = new Bar3DChartView(parent);
			view.SetIndexInitial(reader.ReadInt32());
			ReadDataLabels(view.DataLabels);
			view.SetGapWidthCore(reader.ReadInt32());
			view.SetGapDepthCore(reader.ReadInt32());
			view.SetShapeCore((BarShape)reader.ReadByte());
			return view;
		}
		IChartView ReadBarChartView(IChart parent) {
			BarChartView view = new BarChartView(parent);
			view.SetIndexInitial(reader.ReadInt32());
			ReadDataLabels(view.DataLabels);
			view.SetGapWidthCore(reader.ReadInt32());
			view.SetOverlapCore(reader.ReadInt32());
			ReadSeriesLines(view.SeriesLines);
			return view;
		}
		IChartView ReadArea3DChartView(IChart parent) {
			Area3DChartView view = new Area3DChartView(parent);
			view.SetIndexInitial(reader.ReadInt32());
			ReadDataLabels(view.DataLabels);
			ReadShapeProperties(view.DropLinesProperties);
			view.SetGapDepthCore(reader.ReadInt32());
			return view;
		}
		/// <summary>
		/// The flat area view stops after drop lines and has no gap depth.
		/// </summary>
		IChartView ReadAreaChartView(IChart parent) {
			AreaChartView view = new AreaChartView(parent);
			view.SetIndexInitial(reader.ReadInt32());
			ReadDataLabels(view.DataLabels);
			ReadShapeProperties(view.DropLinesProperties);
			return view;
		}
		/// <summary>
		/// Clears the view's existing series, then reads a count. Each element is a type byte
		/// followed by that type's payload. New series are bound to the view, not to the chart.
		/// </summary>
		void ReadChartSeries(IChartView view) {
			SeriesCollection collection = view.Series;
			RegisterHistoryTarget(reader.ReadInt32(), collection);
			collection.ClearCore();
			int count = reader.ReadInt32();
			for (int i = 0; i < count; i++) {
				ChartSeriesType seriesType = (ChartSeriesType)reader.ReadByte();
				ISeries element = ReadSeries(view, seriesType);
				collection.AddInternal(element);
			}
		}
		/// <summary>
		/// Dispatches over eight series types. An unknown type returns null without reading its
		/// payload.
		/// </summary>
		ISeries ReadSeries(IChartView view, ChartSeriesType seriesType) {
			switch (seriesType) {
				case ChartSeriesType.Area: return ReadAreaSeries(view);
				case ChartSeriesType.Bar: return ReadBarSeries(view);
				case ChartSeriesType.Bubble: return ReadBubbleSeries(view);
				case ChartSeriesType.Line: return ReadLineSeries(view);
				case ChartSeriesType.Pie: return ReadPieSeries(view);
				case ChartSeriesType.Radar: return ReadRadarSeries(view);
				case ChartSeriesType.Scatter: return ReadScatterSeries(view);
				case ChartSeriesType.Surface: return ReadSurfaceSeries(view);
				default:
					return null;
			}
		}
		/// <summary>
		/// Surface series have nothing beyond the shared base record.
		/// </summary>
		ISeries ReadSurfaceSeries(IChartView view) {
			SurfaceSeries series = new SurfaceSeries(view);
			ReadSeriesBase(series);
			return series;
		}
		/// <summary>
		/// Scatter and line series share this layout: data labels, data points, error bars,
		/// trendlines, marker, then the smooth flag.
		/// </summary>
		ISeries ReadScatterSeries(IChartView view) {
			ScatterSeries series = new ScatterSeries(view);
			ReadSeriesBase(series);
			ReadDataLabels(series.DataLabels);
			ReadDataPoints(series.DataPoints);
			ReadErrorBars(series.ErrorBars);
			ReadTrendLines(series.Trendlines);
			ReadMarker(series.Marker);
			series.SetSmoothCore(reader.ReadBoolean());
			return series;
		}
		/// <summary>
		/// Radar series add a marker record but have no error bars or trendlines.
		/// </summary>
		ISeries ReadRadarSeries(IChartView view) {
			RadarSeries series = new RadarSeries(view);
			ReadSeriesBase(series);
			ReadDataLabels(series.DataLabels);
			ReadDataPoints(series.DataPoints);
			ReadMarker(series.Marker);
			return series;
		}
		/// <summary>
		/// Pie series end with an Int32 explosion value after data points.
		/// </summary>
		ISeries ReadPieSeries(IChartView view) {
			PieSeries series = new PieSeries(view);
			ReadSeriesBase(series);
			ReadDataLabels(series.DataLabels);
			ReadDataPoints(series.DataPoints);
			series.SetExplosionCore(reader.ReadInt32());
			return series;
		}
		ISeries ReadLineSeries(IChartView view) {
			LineSeries series = new LineSeries(view);
			ReadSeriesBase(series);
			ReadDataLabels(series.DataLabels);
			ReadDataPoints(series.DataPoints);
			ReadErrorBars(series.ErrorBars);
			ReadTrendLines(series.Trendlines);
			ReadMarker(series.Marker);
			series.SetSmoothCore(reader.ReadBoolean());
			return series;
		}
		/// <summary>
		/// The bubble-size data reference follows trendlines. Then come the invert-if-negative and
		/// 3D flags, and last the fill format used for inverted bubbles.
		/// </summary>
		ISeries ReadBubbleSeries(IChartView view) {
			BubbleSeries series = new BubbleSeries(view);
			ReadSeriesBase(series);
			ReadDataLabels(series.DataLabels);
			ReadDataPoints(series.DataPoints);
			ReadErrorBars(series.ErrorBars);
			ReadTrendLines(series.Trendlines);
			series.SetBubbleSizeCore(ReadChartDataReference());
			series.SetInvertIfNegativeCore(reader.ReadBoolean());
			series.SetBubble3DCore(reader.ReadBoolean());
			ReadShapeProperties(series.InvertSolidFillFormat);
			return series;
		}
		/// <summary>
		/// Bar series differ from area series by the trailing invert flag, shape byte and inverted
		/// fill format read after the picture options.
		/// </summary>
		ISeries ReadBarSeries(IChartView view) {
			BarSeries series = new BarSeries(view);
			ReadSeriesBase(series);
			ReadDataLabels(series.DataLabels);
			ReadDataPoints(series.DataPoints);
			ReadErrorBars(series.ErrorBars);
			ReadTrendLines(series.Trendlines);
			ReadPictureOptions(series.PictureOptions);
			series.SetInvertIfNegativeCore(reader.ReadBoolean());
			series.SetShapeCore((BarShape)reader.ReadByte());
			ReadShapeProperties(series.InvertSolidFillFormat);
			return series;
		}
		ISeries ReadAreaSeries(IChartView view) {
			AreaSeries series = new AreaSeries(view);
			ReadSeriesBase(series);
			ReadDataLabels(series.DataLabels);
			ReadDataPoints(series.DataPoints);
			ReadErrorBars(series.ErrorBars);
			ReadTrendLines(series.Trendlines);
			ReadPictureOptions(series.PictureOptions);
			return series;
		}
		/// <summary>
		/// Shared prefix for every series type: history position, index, order, chart text, shape
		/// properties, then argument and value data references in that order.
		/// </summary>
		void ReadSeriesBase(SeriesBase series) {
			RegisterHistoryTarget(reader.ReadInt32(), series);
			series.SetIndexCore(reader.ReadInt32());
			series.SetOrderCore(reader.ReadInt32());
			series.SetTextCore(ReadChartText(series.Parent));
			ReadShapeProperties(series.ShapeProperties);
			series.SetArgumentsCore(ReadChartDataReference());
			series.SetValuesCore(ReadChartDataReference());
		}
		#endregion
	}
	#endregion
}
