/*
 * Defines ribbon commands that each insert one kind of column, pyramid, cylinder or cone chart
 * into a spreadsheet. Each concrete class is configured only by constant overrides: a command Id,
 * caption and description string IDs, an image name, a substitute image name in its attribute, and
 * the chart's Grouping, BarDirection and Shape. The commands hold no state of their own; every
 * override returns a fixed value. Two abstract bases serve the bar family. They pick a layout
 * preset from Grouping and, when building axes, switch on percent formatting of the value axis for
 * PercentStacked.
 */
using System.Drawing.Drawing2D;
using DevExpress.Office.Drawing;
using DevExpress.Office.Layout;
using DevExpress.Office.Model;
using DevExpress.Office.Utils;
using DevExpress.XtraSpreadsheet.Commands.Internal;
using DevExpress.XtraSpreadsheet.Internal;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Model.History;
using DevExpress.XtraSpreadsheet.Printing;
using DevExpress.XtraSpreadsheet.Services.Implementation;
namespace DevExpress.XtraSpreadsheet.Commands {
	#region InsertChartColumnClustered2DCommand (Column category)
	/// <summary>
	/// Clustered 2D column chart: Grouping Clustered with BarDirection Column. None of the 2D
	/// commands in this file override Shape. The attribute and ImageName give two separate image
	/// names for one command, so changing its icon can mean editing both.
	/// </summary>
	[DevExpress.XtraSpreadsheet.Internal.SubstituteImageNameAttribute("ClusteredColumn")]
	public class InsertChartColumnClustered2DCommand : InsertChartColumn2DCommandBase {
		public InsertChartColumnClustered2DCommand(ISpreadsheetControl control)
			: base(control) {
		}
		/// <summary>
		/// Id, caption and description all use the same InsertChartColumnClustered2D stem. A new
		/// variant needs a matching new member in SpreadsheetCommandId and in
		/// XtraSpreadsheetStringId for all three.
		/// </summary>
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartColumnClustered2D; } }
		public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartColumnClustered2D; } }
		public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartColumnClustered2DDescription; } }
		public override string ImageName { get { return "CreateBarChart"; } }
		/// <summary>
		/// The three 2D column commands differ only in this Grouping value, their IDs and their
		/// image names. Their BarDirection is Column in each case.
		/// </summary>
		protected override BarChartGrouping Grouping { get { return BarChartGrouping.Clustered; } }
		protected override BarChartDirection BarDirection { get { return BarChartDirection.Column; } }
	}
	#endregion
	#region InsertChartColumnStacked2DCommand
	/// <summary>
	/// Stacked 2D column variant. The attribute is written without its Attribute suffix. C#
	/// resolves that to the same SubstituteImageNameAttribute type the other commands name in full.
	/// </summary>
	[DevExpress.XtraSpreadsheet.Internal.SubstituteImageName("StackedColumn")]
	public class InsertChartColumnStacked2DCommand : InsertChartColumn2DCommandBase {
		public InsertChartColumnStacked2DCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartColumnStacked2D; } }
		public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartColumnStacked2D; } }
		public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartColumnStacked2DDescription; } }
		public override string ImageName { get { return "CreateStackedBarChart"; } }
		protected override BarChartGrouping Grouping { get { return BarChartGrouping.Stacked; } }
		protected override BarChartDirection BarDirection { get { return BarChartDirection.Column; } }
	}
	#endregion
	#region InsertChartColumnPercentStacked2DCommand
	/// <summary>
	/// Percent-stacked 2D column variant. It derives directly from the 2D column base, not from
	/// InsertChartBar2DCommandBase, so the percent-format switch in that bar base's CreateAxes does
	/// not apply to this class.
	/// </summary>
	[DevExpress.XtraSpreadsheet.Internal.SubstituteImageName("FullStackedColumn")]
	public class InsertChartColumnPercentStacked2DCommand : InsertChartColumn2DCommandBase {
		public InsertChartColumnPercentStacked2DCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartColumnPercentStacked2D; } }
		public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartColumnPercentStacked2D; } }
		public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartColumnPercentStacked2DDescription; } }
		public override string ImageName { get { return "CreateFullStackedBarChart"; } }
		protected override BarChartGrouping Grouping { get { return BarChartGrouping.PercentStacked; } }
		protected override BarChartDirection BarDirection { get { return BarChartDirection.Column; } }
	}
	#endregion
	#region InsertChartColumnClustered3DCommand
	/// <summary>
	/// Clustered 3D column variant. It has the same Grouping and BarDirection as the 2D clustered
	/// command, but sits on the 3D column base and adds a Shape.
	/// </summary>
	[DevExpress.XtraSpreadsheet.Internal.SubstituteImageNameAttribute("3DClusteredColumn")]
	public class InsertChartColumnClustered3DCommand : InsertChartColumn3DCommandBase {
		public InsertChartColumnClustered3DCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartColumnClustered3D; } }
		public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartColumnClustered3D; } }
		public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartColumnClustered3DDescription; } }
		public override string ImageName { get { return "CreateBar3DChart"; } }
		protected override BarChartGrouping Grouping { get { return BarChartGrouping.Clustered; } }
		protected override BarChartDirection BarDirection { get { return BarChartDirection.Column; } }
		/// <summary>
		/// Box gives the plain column look. Several pyramid, cylinder and cone commands below use
		/// this same base and differ from this class mainly in the Shape they return.
		/// </summary>
		protected override BarShape Shape { get { return BarShape.Box; } }
	}
	#endregion
	#region InsertChartColumnStacked3DCommand
	/// <summary>
	/// Stacked 3D column with Box shape. It pairs with the stacked 2D command the way the clustered
	/// 3D command pairs with the clustered 2D one.
	/// </summary>
	[DevExpress.XtraSpreadsheet.Internal.SubstituteImageNameAttribute("StackedColumn3D")]
	public class InsertChartColumnStacked3DCommand : InsertChartColumn3DCommandBase {
		public InsertChartColumnStacked3DCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartColumnStacked3D; } }
		public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartColumnStacked3D; } }
		public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartColumnStacked3DDescription; } }
		public override string ImageName { get { return "CreateStackedBar3DChart"; } }
		protected override BarChartGrouping Grouping { get { return BarChartGrouping.Stacked; } }
		protected override BarChartDirection BarDirection { get { return BarChartDirection.Column; } }
		protected override BarShape Shape { get { return BarShape.Box; } }
	}
	#endregion
	#region InsertChartColumnPercentStacked3DCommand
	/// <summary>
	/// Percent-stacked 3D column with Box shape. Its Shape and BarDirection overrides appear in the
	/// opposite order to its siblings, which does not change behavior because each is an
	/// independent property.
	/// </summary>
	[DevExpress.XtraSpreadsheet.Internal.SubstituteImageNameAttribute("FullStackedColumn3D")]
	public class InsertChartColumnPercentStacked3DCommand : InsertChartColumn3DCommandBase {
		public InsertChartColumnPercentStacked3DCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartColumnPercentStacked3D; } }
		public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartColumnPercentStacked3D; } }
		public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartColumnPercentStacked3DDescription; } }
		public override string ImageName { get { return "CreateFullStackedBar3DChart"; } }
		protected override BarChartGrouping Grouping { get { return BarChartGrouping.PercentStacked; } }
		protected override BarShape Shape { get { return BarShape.Box; } }
		protected override BarChartDirection BarDirection { get { return BarChartDirection.Column; } }
	}
	#endregion
	#region InsertChartColumn3DCommand
	/// <summary>
	/// Plain 3D column command built on InsertChartBarStandard3DCommandBase. It overrides only
	/// Shape, so its Grouping and BarDirection are whatever that base supplies rather than being
	/// fixed here.
	/// </summary>
	[DevExpress.XtraSpreadsheet.Internal.SubstituteImageNameAttribute("3DColumn")]
	public class InsertChartColumn3DCommand : InsertChartBarStandard3DCommandBase {
		public InsertChartColumn3DCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartColumn3D; } }
		public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartColumn3D; } }
		public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartColumn3DDescription; } }
		/// <summary>
		/// This is the plain member of a naming pattern: the Pyramid, Cylinder and Cone commands on
		/// the same standard 3D base use CreatePyramidManhattanBarChart,
		/// CreateCylinderManhattanBarChart and CreateConeManhattanBarChart.
		/// </summary>
		public override string ImageName { get { return "CreateManhattanBarChart"; } }
		protected override BarShape Shape { get { return BarShape.Box; } }
	}
	#endregion
	#region InsertChartBar2DCommandBase base for 2D Bar category
	/// <summary>
	/// Abstract base for the 2D bar family, placed between the 2D column base and its subclasses.
	/// It sets neither Grouping nor BarDirection itself, but both of its overrides read Grouping,
	/// so a subclass's choice drives the preset and the axis formatting.
	/// </summary>
	public abstract class InsertChartBar2DCommandBase : InsertChartColumn2DCommandBase {
		protected InsertChartBar2DCommandBase(ISpreadsheetControl control)
			: base(control) {
		}
		/// <summary>
		/// The preset is derived from Grouping on each read. A new grouping value would fall into
		/// the stacked branch unless this condition is extended.
		/// </summary>
		protected override ChartLayoutModifier Preset {
			get {
				// Worked example: Clustered or Standard returns the clustered default modifier.
				// Stacked and PercentStacked skip this test and get ChartBarStackedPresets'
				// default instead.
				if (Grouping == BarChartGrouping.Clustered || Grouping == BarChartGrouping.Standard)
					return ChartBarClusteredPresets.Instance.DefaultModifier;
				return ChartBarStackedPresets.Instance.DefaultModifier;
			}
		}
		/// <summary>
		/// Replaces the inherited axis setup for every 2D bar subclass. The Left and Bottom
		/// positions are fixed here and do not depend on BarDirection.
		/// </summary>
		protected override void CreateAxes(Chart chart) {
			CreateTwoPrimaryAxes(chart, false, true, AxisPosition.Left, AxisPosition.Bottom);
			// The flag is true only for PercentStacked; Clustered, Standard and Stacked subclasses
			// pass false. The call itself happens in every case, after the axes exist, so the
			// value axis is already present when the format is decided.
			ApplyPercentFormatOnValueAxis(chart, Grouping == BarChartGrouping.PercentStacked);
		}
	}
	#endregion
	#region InsertChartPyramidCommand (Manhattan 3D Bar category)
	/// <summary>
	/// Pyramid version of the standard 3D command. Its only chart-shaping override is Shape, so
	/// apart from IDs and images it is configured the same as InsertChartColumn3DCommand.
	/// </summary>
	[DevExpress.XtraSpreadsheet.Internal.SubstituteImageNameAttribute("Pyramid")]
	public class InsertChartPyramidCommand : InsertChartBarStandard3DCommandBase {
		public InsertChartPyramidCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartPyramid; } }
		public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartPyramid; } }
		public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartPyramidDescription; } }
		public override string ImageName { get { return "CreatePyramidManhattanBarChart"; } }
		protected override BarShape Shape { get { return BarShape.Pyramid; } }
	}
	#endregion
	#region InsertChartPyramidStackedCommand (3D Bar category)
	/// <summary>
	/// Stacked pyramid. Unlike InsertChartPyramidCommand, it derives from the 3D column base and
	/// fixes Grouping and BarDirection itself instead of inheriting them.
	/// </summary>
	[DevExpress.XtraSpreadsheet.Internal.SubstituteImageNameAttribute("StackedPyramid")]
	public class InsertChartPyramidStackedCommand : InsertChartColumn3DCommandBase {
		public InsertChartPyramidStackedCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartPyramidStacked; } }
		public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartPyramidStacked; } }
		public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartPyramidStackedDescription; } }
		public override string ImageName { get { return "CreatePyramidStackedBar3DChart"; } }
		protected override BarChartGrouping Grouping { get { return BarChartGrouping.Stacked; } }
		protected override BarChartDirection BarDirection { get { return BarChartDirection.Column; } }
		protected override BarShape Shape { get { return BarShape.Pyramid; } }
	}
	#endregion
	#region InsertChartPyramidPercentStackedCommand (3D Bar category)
	/// <summary>
	/// Percent-stacked pyramid. It matches the stacked pyramid except for Grouping, IDs and image
	/// names.
	/// </summary>
	[DevExpress.XtraSpreadsheet.Internal.SubstituteImageNameAttribute("FullStackedPyramid")]
	public class InsertChartPyramidPercentStackedCommand : InsertChartColumn3DCommandBase {
		public InsertChartPyramidPercentStackedCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartPyramidPercentStacked; } }
		public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartPyramidPercentStacked; } }
		public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartPyramidPercentStackedDescription; } }
		public override string ImageName { get { return "CreatePyramidFullStackedBar3DChart"; } }
		protected override BarChartGrouping Grouping { get { return BarChartGrouping.PercentStacked; } }
		protected override BarChartDirection BarDirection { get { return BarChartDirection.Column; } }
		protected override BarShape Shape { get { return BarShape.Pyramid; } }
	}
	#endregion
	#region InsertChartBar3DCommandBase base for 3D Bar category
	/// <summary>
	/// Base for the 3D bar family. It picks presets the same way as the 2D bar base, and it sets up
	/// the axes and the percent format the same way too.
	/// </summary>
	public abstract class InsertChartBar3DCommandBase : InsertChartColumn3DCommandBase {
		protected InsertChartBar3DCommandBase(ISpreadsheetControl control)
			: base(control) {
		}
		protected override ChartLayoutModifier Preset {
			get {
				// Worked example: a subclass returning Stacked misses this branch and receives
				// ChartBarStackedPresets, while one returning Standard takes the clustered preset.
				if (Grouping == BarChartGrouping.Clustered || Grouping == BarChartGrouping.Standard)
					return ChartBarClusteredPresets.Instance.DefaultModifier;
				return ChartBarStackedPresets.Instance.DefaultModifier;
			}
		}
		/// <summary>
		/// As in the 2D bar base, a PercentStacked subclass gets the percent format on the value
		/// axis after the axes are made.
		/// </summary>
		protected override void CreateAxes(Chart chart) {
			// As in the 2D base, the axes go to Left and Bottom without looking at BarDirection.
			// The percent decision below depends only on Grouping.
			CreateTwoPrimaryAxes(chart, false, true, AxisPosition.Left, AxisPosition.Bottom);
			ApplyPercentFormatOnValueAxis(chart, Grouping == BarChartGrouping.PercentStacked);
		}
	}
	#endregion
	#region InsertChartCylinderCommand
	/// <summary>
	/// Cylinder version of the standard 3D command. It changes only Shape, so grouping and
	/// direction come from InsertChartBarStandard3DCommandBase.
	/// </summary>
	[DevExpress.XtraSpreadsheet.Internal.SubstituteImageNameAttribute("3DCylinder")]
	public class InsertChartCylinderCommand : InsertChartBarStandard3DCommandBase {
		public InsertChartCylinderCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartCylinder; } }
		public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartCylinder; } }
		public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartCylinderDescription; } }
		public override string ImageName { get { return "CreateCylinderManhattanBarChart"; } }
		protected override BarShape Shape { get { return BarShape.Cylinder; } }
	}
	#endregion
	#region InsertChartCylinderClusteredCommand
	/// <summary>
	/// Clustered cylinder on the 3D column base. It fixes Clustered grouping and Column direction
	/// here rather than inheriting them like InsertChartCylinderCommand.
	/// </summary>
	[DevExpress.XtraSpreadsheet.Internal.SubstituteImageNameAttribute("ClusteredCylinder")]
	public class InsertChartCylinderClusteredCommand : InsertChartColumn3DCommandBase {
		public InsertChartCylinderClusteredCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartCylinderClustered; } }
		public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartCylinderClustered; } }
		public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartCylinderClusteredDescription; } }
		public override string ImageName { get { return "CreateCylinderBar3DChart"; } }
		protected override BarChartGrouping Grouping { get { return BarChartGrouping.Clustered; } }
		protected override BarChartDirection BarDirection { get { return BarChartDirection.Column; } }
		protected override BarShape Shape { get { return BarShape.Cylinder; } }
	}
	#endregion
	#region InsertChartCylinderStackedCommand
	/// <summary>
	/// Stacked cylinder. It differs from the clustered cylinder only in Grouping, IDs and image
	/// names.
	/// </summary>
	[DevExpress.XtraSpreadsheet.Internal.SubstituteImageNameAttribute("StackedCylinder")]
	public class InsertChartCylinderStackedCommand : InsertChartColumn3DCommandBase {
		public InsertChartCylinderStackedCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartCylinderStacked; } }
		public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartCylinderStacked; } }
		public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartCylinderStackedDescription; } }
		public override string ImageName { get { return "CreateCylinderStackedBar3DChart"; } }
		protected override BarChartGrouping Grouping { get { return BarChartGrouping.Stacked; } }
		protected override BarChartDirection BarDirection { get { return BarChartDirection.Column; } }
		protected override BarShape Shape { get { return BarShape.Cylinder; } }
	}
	#endregion
	#region InsertChartConeCommand
	/// <summary>
	/// Cone version of the standard 3D command. Like the plain column, pyramid and cylinder
	/// commands on that base, it overrides Shape and nothing else that shapes the chart.
	/// </summary>
	[DevExpress.XtraSpreadsheet.Internal.SubstituteImageNameAttribute("Cone")]
	public class InsertChartConeCommand : InsertChartBarStandard3DCommandBase {
		public InsertChartConeCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartCone; } }
		public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartCone; } }
		public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartConeDescription; } }
		public override string ImageName { get { return "CreateConeManhattanBarChart"; } }
		protected override BarShape Shape { get { return BarShape.Cone; } }
	}
	#endregion
	#region InsertChartConeClusteredCommand
	/// <summary>
	/// Clustered cone on the 3D column base, with Grouping and BarDirection set explicitly. It
	/// pairs with the clustered cylinder command in structure.
	/// </summary>
	[DevExpress.XtraSpreadsheet.Internal.SubstituteImageNameAttribute("ClusteredCone")]
	public class InsertChartConeClusteredCommand : InsertChartColumn3DCommandBase {
		public InsertChartConeClusteredCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartConeClustered; } }
		public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartConeClustered; } }
		public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartConeClusteredDescription; } }
		public override string ImageName { get { return "CreateConeBar3DChart"; } }
		protected override BarChartGrouping Grouping { get { return BarChartGrouping.Clustered; } }
		protected override BarChartDirection BarDirection { get { return BarChartDirection.Column; } }
		protected override BarShape Shape { get { return BarShape.Cone; } }
	}
	#endregion
	#region InsertChartConeStackedCommand
	/// <summary>
	/// Stacked cone. It is the same as the clustered cone except for Grouping, IDs and image names.
	/// </summary>
	[DevExpress.XtraSpreadsheet.Internal.SubstituteImageNameAttribute("StackedCone")]
	public class InsertChartConeStackedCommand : InsertChartColumn3DCommandBase {
		public InsertChartConeStackedCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartConeStacked; } }
		public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartConeStacked; } }
		public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartConeStackedDescription; } }
		public override string ImageName { get { return "CreateConeStackedBar3DChart"; } }
		protected override BarChartGrouping Grouping { get { return BarChartGrouping.Stacked; } }
		protected override BarChartDirection BarDirection { get { return BarChartDirection.Column; } }
		protected override BarShape Shape { get { return BarShape.Cone; } }
	}
	#endregion
	#region InsertChartConePercentStackedCommand
	/// <summary>
	/// Percent-stacked cone, the cone counterpart of the percent-stacked pyramid. Because it
	/// derives from the 3D column base rather than InsertChartBar3DCommandBase, that base's
	/// percent-format override does not apply to it.
	/// </summary>
	[DevExpress.XtraSpreadsheet.Internal.SubstituteImageNameAttribute("FullStackedCone")]
	public class InsertChartConePercentStackedCommand : InsertChartColumn3DCommandBase {
		public InsertChartConePercentStackedCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartConePercentStacked; } }
		public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartConePercentStacked; } }
		public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_InsertChartConePercentStackedDescription; } }
		public override string ImageName { get { return "CreateConeFullStackedBar3DChart"; } }
		protected override BarChartGrouping Grouping { get { return BarChartGrouping.PercentStacked; } }
		protected override BarChartDirection BarDirection { get { return BarChartDirection.Column; } }
		protected override BarShape Shape { get { return BarShape.Cone; } }
	}
	#endregion
}
