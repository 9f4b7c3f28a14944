/*
 * Defines spreadsheet commands that insert a chart, plus command groups that gather such commands
 * under one menu entry. Each leaf command derives from a chart-kind base class and supplies only
 * its identity (command id, caption and description string ids, image name) and the chart
 * parameters that base reads: bar grouping, direction and shape, or stock options.
 * InsertChartColumn2DCommandBase shows how those parameters are used. Its subclass's grouping and
 * direction go into a new BarChartView and into the check of whether an existing view matches, and
 * the grouping also picks the layout preset and whether the value axis gets a percent format. The
 * group classes hold no chart parameters, only captions, descriptions, ids and sometimes an image
 * name.
 */
namespace DevExpress.XtraSpreadsheet.Commands {
	using DevExpress.Office;
	using DevExpress.XtraSpreadsheet.Commands.Internal;
	using DevExpress.XtraSpreadsheet.Model;
	#region InsertChartHorizontalPyramidClusteredCommand
	/// <summary>
	/// Inserts a horizontal pyramid chart with clustered grouping. All chart building is done by
	/// InsertChartBar3DCommandBase; this class only fixes the grouping, direction and shape that
	/// base reads. The attribute carries a second image name next to the ImageName override below.
	/// </summary>
	[DevExpress.XtraSpreadsheet.Internal.SubstituteImageName("ClusteredHorizontalPyramid")]
	public class InsertChartHorizontalPyramidClusteredCommand : InsertChartBar3DCommandBase {
		/// <summary>
		/// Passes the control straight to the base; the command keeps no state of its own, so every
		/// instance of this class behaves the same.
		/// </summary>
		public InsertChartHorizontalPyramidClusteredCommand(ISpreadsheetControl control)
			: base(control) {
		}
		#region Properties
		/// <summary>
		/// Ties the class to its SpreadsheetCommandId entry; the two string ids that follow must
		/// name the caption and description for this same entry.
		/// </summary>
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartHorizontalPyramidClustered; } }
		public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartHorizontalPyramidClustered; } }
		public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartHorizontalPyramidClusteredDescription; } }
		/// <summary>
		/// Image name used for this command, separate from the name given in the
		/// SubstituteImageName attribute above.
		/// </summary>
		public override string ImageName { get { return "CreateRotatedPyramidBar3DChart"; } }
		/// <summary>
		/// Clustered is the only value that separates this class from the stacked and
		/// percent-stacked horizontal pyramid classes below, apart from ids and images.
		/// </summary>
		protected override BarChartGrouping Grouping { get { return BarChartGrouping.Clustered; } }
		/// <summary>
		/// Bar direction is what separates the three horizontal pyramid commands from
		/// InsertChartPyramidClusteredCommand at the end of the file, which uses Column with the
		/// same Clustered grouping and Pyramid shape.
		/// </summary>
		protected override BarChartDirection BarDirection { get { return BarChartDirection.Bar; } }
		/// <summary>
		/// Pyramid shape, shared by all four pyramid commands here; the 3D base class uses it.
		/// </summary>
		protected override BarShape Shape { get { return BarShape.Pyramid; } }
		#endregion
	}
	#endregion
	#region InsertChartHorizontalPyramidCommandGroup
	/// <summary>
	/// Menu group for the horizontal pyramid commands. It supplies only caption, description and
	/// id; with no ImageName override, its image comes from InsertChartCommandGroupBase.
	/// </summary>
	public class InsertChartHorizontalPyramidCommandGroup : InsertChartCommandGroupBase {
		public InsertChartHorizontalPyramidCommandGroup(ISpreadsheetControl control)
			: base(control) {
		}
		/// <summary>
		/// Caption and description ids follow the same MenuCmd_ naming pattern as the group's
		/// SpreadsheetCommandId.
		/// </summary>
		public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartHorizontalPyramidCommandGroup; } }
		public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartHorizontalPyramidCommandGroupDescription; } }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartHorizontalPyramidCommandGroup; } }
	}
	#endregion
	#region InsertChartHorizontalPyramidPercentStackedCommand
	/// <summary>
	/// Percent-stacked horizontal pyramid chart. It matches the clustered variant except for the
	/// grouping value, the ids and the two image names.
	/// </summary>
	[DevExpress.XtraSpreadsheet.Internal.SubstituteImageName("FullStackedHorizontalPyramid")]
	public class InsertChartHorizontalPyramidPercentStackedCommand : InsertChartBar3DCommandBase {
		public InsertChartHorizontalPyramidPercentStackedCommand(ISpreadsheetControl control)
			: base(control) {
		}
		#region Properties
		/// <summary>
		/// Command id matching the percent-stacked caption and description string ids below.
		/// </summary>
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartHorizontalPyramidPercentStacked; } }
		public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartHorizontalPyramidPercentStacked; } }
		public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartHorizontalPyramidPercentStackedDescription; } }
		/// <summary>
		/// Image name differs from the clustered variant only by the FullStacked part.
		/// </summary>
		public override string ImageName { get { return "CreateRotatedFullStackedPyramidBar3DChart"; } }
		/// <summary>
		/// PercentStacked grouping, passed to the 3D base the same way Clustered is in the class
		/// above.
		/// </summary>
		protected override BarChartGrouping Grouping { get { return BarChartGrouping.PercentStacked; } }
		protected override BarChartDirection BarDirection { get { return BarChartDirection.Bar; } }
		protected override BarShape Shape { get { return BarShape.Pyramid; } }
		#endregion
	}
	#endregion
	#region InsertChartHorizontalPyramidStackedCommand
	/// <summary>
	/// Stacked horizontal pyramid chart, the third of the three horizontal pyramid groupings; only
	/// the grouping, ids and images change.
	/// </summary>
	[DevExpress.XtraSpreadsheet.Internal.SubstituteImageName("StackedHorizontalPyramid")]
	public class InsertChartHorizontalPyramidStackedCommand : InsertChartBar3DCommandBase {
		public InsertChartHorizontalPyramidStackedCommand(ISpreadsheetControl control)
			: base(control) {
		}
		#region Properties
		/// <summary>
		/// Command id for the stacked variant, paired with its own caption and description strings.
		/// </summary>
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartHorizontalPyramidStacked; } }
		public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartHorizontalPyramidStacked; } }
		public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartHorizontalPyramidStackedDescription; } }
		public override string ImageName { get { return "CreateRotatedStackedPyramidBar3DChart"; } }
		/// <summary>
		/// Stacked grouping; with Bar direction and Pyramid shape below, this class is the
		/// horizontal stacked member of the set.
		/// </summary>
		protected override BarChartGrouping Grouping { get { return BarChartGrouping.Stacked; } }
		protected override BarChartDirection BarDirection { get { return BarChartDirection.Bar; } }
		protected override BarShape Shape { get { return BarShape.Pyramid; } }
		#endregion
	}
	#endregion
	#region InsertChartColumn2DCommandGroup
	/// <summary>
	/// Menu group for 2D column chart commands; it carries only localized text ids and its command
	/// id.
	/// </summary>
	public class InsertChartColumn2DCommandGroup : InsertChartCommandGroupBase {
		public InsertChartColumn2DCommandGroup(ISpreadsheetControl control)
			: base(control) {
		}
		public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartColumn2DCommandGroup; } }
		public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartColumn2DCommandGroupDescription; } }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartColumn2DCommandGroup; } }
	}
	#endregion
	#region InsertChartColumn3DCommandGroup
	/// <summary>
	/// Menu group for 3D column chart commands; same shape as the 2D group, with its own ids.
	/// </summary>
	public class InsertChartColumn3DCommandGroup : InsertChartCommandGroupBase {
		public InsertChartColumn3DCommandGroup(ISpreadsheetControl control)
			: base(control) {
		}
		public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartColumn3DCommandGroup; } }
		public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartColumn3DCommandGroupDescription; } }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartColumn3DCommandGroup; } }
	}
	#endregion
	#region InsertChartConeCommandGroup
	/// <summary>
	/// Menu group for cone chart commands, holding only identity and text ids.
	/// </summary>
	public class InsertChartConeCommandGroup : InsertChartCommandGroupBase {
		public InsertChartConeCommandGroup(ISpreadsheetControl control)
			: base(control) {
		}
		public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartConeCommandGroup; } }
		public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartConeCommandGroupDescription; } }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartConeCommandGroup; } }
	}
	#endregion
	#region InsertChartCylinderCommandGroup
	/// <summary>
	/// Menu group for cylinder chart commands, holding only identity and text ids.
	/// </summary>
	public class InsertChartCylinderCommandGroup : InsertChartCommandGroupBase {
		public InsertChartCylinderCommandGroup(ISpreadsheetControl control)
			: base(control) {
		}
		public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartCylinderCommandGroup; } }
		public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartCylinderCommandGroupDescription; } }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartCylinderCommandGroup; } }
	}
	#endregion
	#region InsertChartPyramidCommandGroup
	/// <summary>
	/// Menu group for the vertical pyramid commands, such as InsertChartPyramidClusteredCommand at
	/// the end of the file.
	/// </summary>
	public class InsertChartPyramidCommandGroup : InsertChartCommandGroupBase {
		public InsertChartPyramidCommandGroup(ISpreadsheetControl control)
			: base(control) {
		}
		public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartPyramidCommandGroup; } }
		public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartPyramidCommandGroupDescription; } }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartPyramidCommandGroup; } }
	}
	#endregion
	#region InsertChartColumn2DCommandBase (abstract class)
	/// <summary>
	/// Shared base for flat bar and column chart commands. A subclass supplies Grouping and
	/// BarDirection, and this class turns them into the layout preset, the axis format, the chart
	/// view and the view-compatibility test.
	/// </summary>
	public abstract class InsertChartColumn2DCommandBase : InsertChartCommandBase {
		/// <summary>
		/// Read by Preset, CreateAxes, CreateChartView and IsCompatibleView. A subclass should
		/// return a constant, otherwise the view it creates could later fail its own compatibility
		/// check.
		/// </summary>
		protected abstract BarChartGrouping Grouping { get; }
		/// <summary>
		/// Copied into the new view and compared in IsCompatibleView. It does not affect the preset
		/// or the axis format.
		/// </summary>
		protected abstract BarChartDirection BarDirection { get; }
		protected InsertChartColumn2DCommandBase(ISpreadsheetControl control)
			: base(control) {
		}
		#region Properties
		/// <summary>
		/// Picks the layout modifier by grouping only. Clustered and Standard use the clustered
		/// column presets. Every other grouping, such as Stacked or PercentStacked, uses the
		/// stacked presets. For example, a PercentStacked subclass gets
		/// ChartColumnStackedPresets.Instance.DefaultModifier.
		/// </summary>
		protected override ChartLayoutModifier Preset {
			get {
				if (Grouping == Model.BarChartGrouping.Clustered || Grouping == Model.BarChartGrouping.Standard)
					return ChartColumnClusteredPresets.Instance.DefaultModifier;
				else
					return ChartColumnStackedPresets.Instance.DefaultModifier;
			}
		}
		/// <summary>
		/// Always Bar, whether BarDirection is Bar or Column; direction is kept on the view object,
		/// not in the view type.
		/// </summary>
		protected override ChartViewType ViewType {
			get {
				return ChartViewType.Bar;
			}
		}
		#endregion
		/// <summary>
		/// Calls the base first so the axes exist before the percent format is applied to the value
		/// axis. The flag is true only for PercentStacked: a Stacked or Clustered subclass passes
		/// false.
		/// </summary>
		protected override void CreateAxes(Chart chart) {
			base.CreateAxes(chart);
			ApplyPercentFormatOnValueAxis(chart, Grouping == BarChartGrouping.PercentStacked);
		}
		#region CreateChartView
		/// <summary>
		/// Builds a fresh BarChartView under the given parent and copies this command's grouping
		/// and direction into it. No shape is set here, unlike the pyramid commands' 3D base.
		/// </summary>
		protected internal override IChartView CreateChartView(IChart parent) {
			BarChartView chartView = new BarChartView(parent);
			chartView.Grouping = Grouping;
			chartView.BarDirection = BarDirection;
			return chartView;
		}
		#endregion CreateChartView
		#region CreateSeriesCore
		/// <summary>
		/// Each series added for this command is a BarSeries bound to the view passed in, which is
		/// normally the one built by CreateChartView.
		/// </summary>
		protected internal override SeriesBase CreateSeriesCore(IChartView view) {
			return new BarSeries(view);
		}
		#endregion CreateSeriesCore
		/// <summary>
		/// The `as` cast yields null for any view that is not a BarChartView, so such views are
		/// never compatible. A bar view must match both grouping and direction. For example, a
		/// Stacked Column view does not match a command whose grouping is Clustered.
		/// </summary>
		protected internal override bool IsCompatibleView(IChartView chartView) {
			BarChartView barChartView = chartView as BarChartView;
			return barChartView != null && barChartView.Grouping == Grouping && barChartView.BarDirection == BarDirection;
		}
	}
	#endregion
	#region InsertChartLine2DCommandGroup
	/// <summary>
	/// Menu group for 2D line chart commands; only caption, description and id are set.
	/// </summary>
	public class InsertChartLine2DCommandGroup : InsertChartCommandGroupBase {
		public InsertChartLine2DCommandGroup(ISpreadsheetControl control)
			: base(control) {
		}
		public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartLine2DCommandGroup; } }
		public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartLine2DCommandGroupDescription; } }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartLine2DCommandGroup; } }
	}
	#endregion
	#region InsertChartLine3DCommandGroup
	/// <summary>
	/// Menu group for 3D line chart commands; only caption, description and id are set.
	/// </summary>
	public class InsertChartLine3DCommandGroup : InsertChartCommandGroupBase {
		public InsertChartLine3DCommandGroup(ISpreadsheetControl control)
			: base(control) {
		}
		public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartLine3DCommandGroup; } }
		public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartLine3DCommandGroupDescription; } }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartLine3DCommandGroup; } }
	}
	#endregion
	#region InsertChartLineCommandGroup
	/// <summary>
	/// Top-level line chart group. Unlike the 2D and 3D line groups, it also overrides ImageName
	/// and carries a SubstituteImageName attribute.
	/// </summary>
	[DevExpress.XtraSpreadsheet.Internal.SubstituteImageName("Line2")]
	public class InsertChartLineCommandGroup : InsertChartCommandGroupBase {
		public InsertChartLineCommandGroup(ISpreadsheetControl control)
			: base(control) {
		}
		public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartLineCommandGroup; } }
		public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartLineCommandGroupDescription; } }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartLineCommandGroup; } }
		/// <summary>
		/// Group image name, shown instead of whatever InsertChartCommandGroupBase would supply.
		/// </summary>
		public override string ImageName { get { return "ChartGroupLine"; } }
	}
	#endregion
	#region InsertChartOtherCommandGroup
	/// <summary>
	/// Group for chart kinds outside the other groups, with its own image name and attribute name.
	/// </summary>
	[DevExpress.XtraSpreadsheet.Internal.SubstituteImageName("OtherCharts")]
	public class InsertChartOtherCommandGroup : InsertChartCommandGroupBase {
		public InsertChartOtherCommandGroup(ISpreadsheetControl control)
			: base(control) {
		}
		public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartOtherCommandGroup; } }
		public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartOtherCommandGroupDescription; } }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartOtherCommandGroup; } }
		public override string ImageName { get { return "ChartGroupOther"; } }
	}
	#endregion
	#region InsertChartRadarCommandGroup
	/// <summary>
	/// Menu group for radar chart commands. It reuses the image name of a specific radar chart
	/// style as the group image.
	/// </summary>
	public class InsertChartRadarCommandGroup : InsertChartCommandGroupBase {
		public InsertChartRadarCommandGroup(ISpreadsheetControl control)
			: base(control) {
		}
		public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartRadarCommandGroup; } }
		public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartRadarCommandGroupDescription; } }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartRadarCommandGroup; } }
		/// <summary>
		/// Group image taken from a radar chart style, not a dedicated group image.
		/// </summary>
		public override string ImageName { get { return "CreateRadarLineChartNoMarkers"; } }
	}
	#endregion
	#region InsertChartStockCommandGroup
	/// <summary>
	/// Menu group for stock chart commands, shown with the open-high-low-close stock image.
	/// </summary>
	public class InsertChartStockCommandGroup : InsertChartCommandGroupBase {
		public InsertChartStockCommandGroup(ISpreadsheetControl control)
			: base(control) {
		}
		public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartStockCommandGroup; } }
		public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartStockCommandGroupDescription; } }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartStockCommandGroup; } }
		public override string ImageName { get { return "CreateStockChartOpenHighLowClose"; } }
	}
	#endregion
	#region InsertChartStockVolumeHighLowCloseCommand
	/// <summary>
	/// Stock chart command with a volume series and high-low-close data.
	/// InsertChartStockVolumeCommandBase does the work; this class sets only the display flags and
	/// target chart type.
	/// </summary>
	public class InsertChartStockVolumeHighLowCloseCommand : InsertChartStockVolumeCommandBase {
		public InsertChartStockVolumeHighLowCloseCommand(ISpreadsheetControl control)
			: base(control) {
		}
		#region Properties
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartStockVolumeHighLowClose; } }
		public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartStockVolumeHighLowClose; } }
		public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartStockVolumeHighLowCloseDescription; } }
		public override string ImageName { get { return "CreateStockChartVolumeHighLowClose"; } }
		/// <summary>
		/// No up/down bars. This flag is the only setting, apart from ids and images, that differs
		/// from the open-high-low-close variant below.
		/// </summary>
		protected override bool ShowUpDownBars { get { return false; } }
		/// <summary>
		/// High-low lines are on, as in the open-high-low-close variant.
		/// </summary>
		protected override bool ShowHiLowLines { get { return true; } }
		/// <summary>
		/// Chart type the base class builds toward; it must agree with the flags above for this
		/// variant.
		/// </summary>
		protected override ChartType TargetChartType { get { return ChartType.StockVolumeHighLowClose; } }
		#endregion
	}
	#endregion
	#region InsertChartStockVolumeOpenHighLowCloseCommand
	/// <summary>
	/// Stock chart command with a volume series and open-high-low-close data; its flags are set by
	/// the same base class properties as the high-low-close command.
	/// </summary>
	public class InsertChartStockVolumeOpenHighLowCloseCommand : InsertChartStockVolumeCommandBase {
		public InsertChartStockVolumeOpenHighLowCloseCommand(ISpreadsheetControl control)
			: base(control) {
		}
		#region Properties
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartStockVolumeOpenHighLowClose; } }
		public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartStockVolumeOpenHighLowClose; } }
		public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartStockVolumeOpenHighLowCloseDescription; } }
		public override string ImageName { get { return "CreateStockChartVolumeOpenHighLowClose"; } }
		/// <summary>
		/// Up/down bars are on here, unlike the high-low-close variant.
		/// </summary>
		protected override bool ShowUpDownBars { get { return true; } }
		protected override bool ShowHiLowLines { get { return true; } }
		/// <summary>
		/// Target chart type for the open-high-low-close form; it is paired with ShowUpDownBars
		/// true.
		/// </summary>
		protected override ChartType TargetChartType { get { return ChartType.StockVolumeOpenHighLowClose; } }
		#endregion
	}
	#endregion
	#region InsertChartDoughnut2DCommandGroup
	/// <summary>
	/// Menu group for 2D doughnut chart commands; it also sets its own group image name.
	/// </summary>
	public class InsertChartDoughnut2DCommandGroup : InsertChartCommandGroupBase {
		public InsertChartDoughnut2DCommandGroup(ISpreadsheetControl control)
			: base(control) {
		}
		public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartDoughnut2DCommandGroup; } }
		public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartDoughnut2DCommandGroupDescription; } }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartDoughnut2DCommandGroup; } }
		public override string ImageName { get { return "ChartGroupDoughnut"; } }
	}
	#endregion
	#region InsertChartPie2DCommandGroup
	/// <summary>
	/// Menu group for 2D pie chart commands; no image override, so the group base supplies the
	/// image.
	/// </summary>
	public class InsertChartPie2DCommandGroup : InsertChartCommandGroupBase {
		public InsertChartPie2DCommandGroup(ISpreadsheetControl control)
			: base(control) {
		}
		public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartPie2DCommandGroup; } }
		public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartPie2DCommandGroupDescription; } }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartPie2DCommandGroup; } }
	}
	#endregion
	#region InsertChartPie3DCommandGroup
	/// <summary>
	/// Menu group for 3D pie chart commands, holding only identity and text ids.
	/// </summary>
	public class InsertChartPie3DCommandGroup : InsertChartCommandGroupBase {
		public InsertChartPie3DCommandGroup(ISpreadsheetControl control)
			: base(control) {
		}
		public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartPie3DCommandGroup; } }
		public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartPie3DCommandGroupDescription; } }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartPie3DCommandGroup; } }
	}
	#endregion
	#region InsertChartPieCommandGroup
	/// <summary>
	/// Top-level pie chart group, with its own ImageName and a SubstituteImageName attribute, like
	/// the top-level line group.
	/// </summary>
	[DevExpress.XtraSpreadsheet.Internal.SubstituteImageName("Pie2")]
	public class InsertChartPieCommandGroup : InsertChartCommandGroupBase {
		public InsertChartPieCommandGroup(ISpreadsheetControl control)
			: base(control) {
		}
		public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartPieCommandGroup; } }
		public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartPieCommandGroupDescription; } }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartPieCommandGroup; } }
		/// <summary>
		/// Group image name for the pie group.
		/// </summary>
		public override string ImageName { get { return "ChartGroupPie"; } }
	}
	#endregion
	#region InsertChartColumnCommandGroup
	/// <summary>
	/// Top-level column chart group, shaped like the pie and line groups: text ids, command id,
	/// image name and attribute.
	/// </summary>
	[DevExpress.XtraSpreadsheet.Internal.SubstituteImageName("Column2")]
	public class InsertChartColumnCommandGroup : InsertChartCommandGroupBase {
		public InsertChartColumnCommandGroup(ISpreadsheetControl control)
			: base(control) {
		}
		public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartColumnCommandGroup; } }
		public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartColumnCommandGroupDescription; } }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartColumnCommandGroup; } }
		/// <summary>
		/// Group image name for the column group.
		/// </summary>
		public override string ImageName { get { return "ChartGroupColumn"; } }
	}
	#endregion
	#region InsertChartPyramidClusteredCommand
	/// <summary>
	/// Vertical clustered pyramid chart. It derives from InsertChartColumn3DCommandBase rather than
	/// the Bar3D base used by the horizontal pyramid commands, and sets the same grouping and shape
	/// with Column direction.
	/// </summary>
	[DevExpress.XtraSpreadsheet.Internal.SubstituteImageName("ClusteredPyramid")]
	public class InsertChartPyramidClusteredCommand : InsertChartColumn3DCommandBase {
		public InsertChartPyramidClusteredCommand(ISpreadsheetControl control)
			: base(control) {
		}
		#region Properties
		/// <summary>
		/// Command id paired with the vertical pyramid caption and description ids that follow.
		/// </summary>
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartPyramidClustered; } }
		public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartPyramidClustered; } }
		public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartPyramidClusteredDescription; } }
		public override string ImageName { get { return "CreatePyramidBar3DChart"; } }
		protected override BarChartGrouping Grouping { get { return BarChartGrouping.Clustered; } }
		/// <summary>
		/// Column direction, where the horizontal pyramid commands above use Bar.
		/// </summary>
		protected override BarChartDirection BarDirection { get { return BarChartDirection.Column; } }
		protected override BarShape Shape { get { return BarShape.Pyramid; } }
		#endregion
	}
	#endregion
}
