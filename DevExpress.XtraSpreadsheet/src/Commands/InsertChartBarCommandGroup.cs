/*
 * Defines the commands that insert horizontal bar charts, plus five group commands that gather
 * them into menus. Each of the twelve leaf commands derives from InsertChartBar2DCommandBase or
 * InsertChartBar3DCommandBase. Each one overrides only properties that return constants: the
 * command id, the caption and description string ids, the icon name, the grouping and the bar
 * direction, and, for the 3D base, a bar shape. The chart is built by those base classes, which
 * take the protected values as its settings. No class here declares fields, so two instances of
 * one class differ only in the ISpreadsheetControl handed to their constructors.
 */
using DevExpress.Office.Utils;
using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.Commands {
	#region InsertChartBar2DCommandGroup (class)
	/// <summary>
	/// Submenu group for flat horizontal bar commands. Unlike InsertChartBarCommandGroup, it sets
	/// no ImageName and carries no SubstituteImageName attribute, so its icon is whatever the base
	/// group supplies.
	/// </summary>
	public class InsertChartBar2DCommandGroup : InsertChartCommandGroupBase {
		/// <summary>
		/// The constructor passes the control to InsertChartCommandGroupBase and adds no logic. The
		/// group is defined entirely by the three overrides below.
		/// </summary>
		public InsertChartBar2DCommandGroup(ISpreadsheetControl control) : base(control) {
		}
		/// <summary>
		/// Caption and description ids come in pairs in every class here: the description member is
		/// the caption member's name with Description appended. A new command therefore needs both
		/// entries in XtraSpreadsheetStringId.
		/// </summary>
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertChartBar2DCommandGroup; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertChartBar2DCommandGroupDescription; } }
		/// <summary>
		/// All seventeen classes in this file return distinct SpreadsheetCommandId members. A group
		/// and its commands never share one: compare InsertChartBar2DCommandGroup with
		/// InsertChartBarClustered2D.
		/// </summary>
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartBar2DCommandGroup; } }
	}
	#endregion
	#region InsertChartBar3DCommandGroup (class)
	/// <summary>
	/// Submenu group for 3D box-shaped horizontal bar commands. Like the 2D group, it sets no icon
	/// of its own.
	/// </summary>
	public class InsertChartBar3DCommandGroup : InsertChartCommandGroupBase {
		/// <summary>
		/// The class is built like the 2D group, and only its localized text ids and its command id
		/// differ.
		/// </summary>
		public InsertChartBar3DCommandGroup(ISpreadsheetControl control) : base(control) {
		}
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertChartBar3DCommandGroup; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertChartBar3DCommandGroupDescription; } }
		/// <summary>
		/// Only this id and the two string ids distinguish this group from
		/// InsertChartBar2DCommandGroup.
		/// </summary>
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartBar3DCommandGroup; } }
	}
	#endregion
	#region InsertChartBarClustered2DCommand (class)
	/// <summary>
	/// The substitute name and ImageName are separate literals: ClusteredBar and
	/// CreateRotatedBarChart for this command. Renaming an icon means checking both.
	/// </summary>
	[DevExpress.XtraSpreadsheet.Internal.SubstituteImageName("ClusteredBar")]
	public class InsertChartBarClustered2DCommand : InsertChartBar2DCommandBase {
		/// <summary>
		/// The 2D base receives the control. No Shape is supplied on this path, unlike the commands
		/// built on the 3D base.
		/// </summary>
		public InsertChartBarClustered2DCommand(ISpreadsheetControl control)
			: base(control) {
		}
		/// <summary>
		/// Both the command id and the string ids are named after the class, so the id members stay
		/// aligned when a command is copied to make a new variant.
		/// </summary>
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartBarClustered2D; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertChartBarClustered2D; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertChartBarClustered2DDescription; } }
		/// <summary>
		/// Every leaf command's image name begins with CreateRotated. The 2D names end in Chart,
		/// and the 3D, cone and cylinder names end in 3DChart.
		/// </summary>
		public override string ImageName { get { return "CreateRotatedBarChart"; } }
		/// <summary>
		/// Clustered places each series as its own bar beside the others in a category. Values 3
		/// and 5 give two bars of lengths 3 and 5, not one bar of 8.
		/// </summary>
		protected override BarChartGrouping Grouping { get { return BarChartGrouping.Clustered; } }
		/// <summary>
		/// Bar (not Column) makes the bars run horizontally. Every command in this file returns
		/// Bar, so a vertical variant would need a different value here.
		/// </summary>
		protected override BarChartDirection BarDirection { get { return BarChartDirection.Bar; } }
	}
	#endregion
	#region InsertChartBarClustered3DCommand (class)
	/// <summary>
	/// This command derives from the 3D base, which is why, unlike
	/// InsertChartBarClustered2DCommand, it also overrides Shape further down.
	/// </summary>
	[DevExpress.XtraSpreadsheet.Internal.SubstituteImageName("ClusteredBar3D")]
	public class InsertChartBarClustered3DCommand : InsertChartBar3DCommandBase {
		/// <summary>
		/// The control goes to InsertChartBar3DCommandBase unchanged.
		/// </summary>
		public InsertChartBarClustered3DCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartBarClustered3D; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertChartBarClustered3D; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertChartBarClustered3DDescription; } }
		/// <summary>
		/// The name matches the 2D clustered icon name with 3D inserted before Chart.
		/// </summary>
		public override string ImageName { get { return "CreateRotatedBar3DChart"; } }
		/// <summary>
		/// Grouping and direction are the same as in InsertChartBarClustered2DCommand. What
		/// separates the two is the base class and the Box shape.
		/// </summary>
		protected override BarChartGrouping Grouping { get { return BarChartGrouping.Clustered; } }
		protected override BarChartDirection BarDirection { get { return BarChartDirection.Bar; } }
		/// <summary>
		/// Box, Cone and Cylinder are the only shapes used here. The shape is the sole difference
		/// between the box, cone and cylinder commands that share a grouping.
		/// </summary>
		protected override BarShape Shape { get { return BarShape.Box; } }
	}
	#endregion
	#region InsertChartBarCommandGroup (class)
	/// <summary>
	/// The bar group and the area group both carry this attribute. The 2D, 3D, cone and cylinder
	/// subgroups do not.
	/// </summary>
	[DevExpress.XtraSpreadsheet.Internal.SubstituteImageName("Bar2")]
	public class InsertChartBarCommandGroup : InsertChartCommandGroupBase {
		/// <summary>
		/// Like every group here, it only forwards the control to InsertChartCommandGroupBase.
		/// </summary>
		public InsertChartBarCommandGroup(ISpreadsheetControl control) : base(control) {
		}
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertChartBarCommandGroup; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertChartBarCommandGroupDescription; } }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartBarCommandGroup; } }
		/// <summary>
		/// ChartGroupBar is the only ImageName any group in this file sets. The 2D, 3D, cone and
		/// cylinder groups take whatever InsertChartCommandGroupBase gives.
		/// </summary>
		public override string ImageName { get { return "ChartGroupBar"; } }
	}
	#endregion
	#region InsertChartBarPercentStacked2DCommand (class)
	/// <summary>
	/// FullStacked in both the attribute and the image name marks the PercentStacked grouping
	/// throughout this file.
	/// </summary>
	[DevExpress.XtraSpreadsheet.Internal.SubstituteImageName("FullStackedBar2")]
	public class InsertChartBarPercentStacked2DCommand : InsertChartBar2DCommandBase {
		public InsertChartBarPercentStacked2DCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartBarPercentStacked2D; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertChartBarPercentStacked2D; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertChartBarPercentStacked2DDescription; } }
		/// <summary>
		/// The image name inserts FullStacked after CreateRotated, matching the substitute name
		/// above.
		/// </summary>
		public override string ImageName { get { return "CreateRotatedFullStackedBarChart"; } }
		/// <summary>
		/// PercentStacked changes only the value scaling. Ids, captions and images must still be
		/// kept in step by hand with the matching stacked command.
		/// </summary>
		protected override BarChartGrouping Grouping { get { return BarChartGrouping.PercentStacked; } }
		/// <summary>
		/// Each of the twelve leaf commands restates Bar for itself. None of them gets the
		/// direction from a shared override in this file.
		/// </summary>
		protected override BarChartDirection BarDirection { get { return BarChartDirection.Bar; } }
	}
	#endregion
	#region InsertChartBarPercentStacked3DCommand (class)
	/// <summary>
	/// This is the 3D counterpart of InsertChartBarPercentStacked2DCommand. It keeps the same
	/// grouping and direction and adds the 3D base and a shape.
	/// </summary>
	[DevExpress.XtraSpreadsheet.Internal.SubstituteImageName("FullStackedBar3d")]
	public class InsertChartBarPercentStacked3DCommand : InsertChartBar3DCommandBase {
		public InsertChartBarPercentStacked3DCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartBarPercentStacked3D; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertChartBarPercentStacked3D; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertChartBarPercentStacked3DDescription; } }
		public override string ImageName { get { return "CreateRotatedFullStackedBar3DChart"; } }
		/// <summary>
		/// Values 3 and 5 in one category become segments of 37.5 and 62.5 percent, so every
		/// category's bar spans the same full length.
		/// </summary>
		protected override BarChartGrouping Grouping { get { return BarChartGrouping.PercentStacked; } }
		protected override BarChartDirection BarDirection { get { return BarChartDirection.Bar; } }
		/// <summary>
		/// Box makes this the plain rectangular 3D variant, in contrast with the cone and cylinder
		/// commands that share PercentStacked.
		/// </summary>
		protected override BarShape Shape { get { return BarShape.Box; } }
	}
	#endregion
	#region InsertChartBarStacked2DCommand (class)
	/// <summary>
	/// The stacked 2D command sits between the clustered and percent-stacked 2D commands and
	/// differs from them only in grouping and the names tied to it.
	/// </summary>
	[DevExpress.XtraSpreadsheet.Internal.SubstituteImageName("StackedBar2")]
	public class InsertChartBarStacked2DCommand : InsertChartBar2DCommandBase {
		public InsertChartBarStacked2DCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartBarStacked2D; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertChartBarStacked2D; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertChartBarStacked2DDescription; } }
		public override string ImageName { get { return "CreateRotatedStackedBarChart"; } }
		/// <summary>
		/// Stacked lays series end to end within a category. Values 3 and 5 form one bar reaching
		/// 8, with the boundary at 3.
		/// </summary>
		protected override BarChartGrouping Grouping { get { return BarChartGrouping.Stacked; } }
		protected override BarChartDirection BarDirection { get { return BarChartDirection.Bar; } }
	}
	#endregion
	#region InsertChartBarStacked3DCommand (class)
	/// <summary>
	/// This is the box-shaped 3D twin of InsertChartBarStacked2DCommand.
	/// </summary>
	[DevExpress.XtraSpreadsheet.Internal.SubstituteImageName("StackedBar3D")]
	public class InsertChartBarStacked3DCommand : InsertChartBar3DCommandBase {
		public InsertChartBarStacked3DCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartBarStacked3D; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertChartBarStacked3D; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertChartBarStacked3DDescription; } }
		public override string ImageName { get { return "CreateRotatedStackedBar3DChart"; } }
		protected override BarChartGrouping Grouping { get { return BarChartGrouping.Stacked; } }
		protected override BarChartDirection BarDirection { get { return BarChartDirection.Bar; } }
		/// <summary>
		/// A Box shape with Stacked grouping makes each category one rectangular 3D bar built from
		/// consecutive segments.
		/// </summary>
		protected override BarShape Shape { get { return BarShape.Box; } }
	}
	#endregion
	#region InsertChartHorizontalConeClusteredCommand (class)
	/// <summary>
	/// The cone, cylinder and box commands all derive from InsertChartBar3DCommandBase. Within one
	/// grouping, they differ only in Shape and the names that go with it.
	/// </summary>
	[DevExpress.XtraSpreadsheet.Internal.SubstituteImageName("ClusteredHorizontalCone")]
	public class InsertChartHorizontalConeClusteredCommand : InsertChartBar3DCommandBase {
		public InsertChartHorizontalConeClusteredCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartHorizontalConeClustered; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertChartHorizontalConeClustered; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertChartHorizontalConeClusteredDescription; } }
		/// <summary>
		/// Cone goes before Bar3DChart in the name, and the same pattern is used for Cylinder
		/// below.
		/// </summary>
		public override string ImageName { get { return "CreateRotatedConeBar3DChart"; } }
		protected override BarChartGrouping Grouping { get { return BarChartGrouping.Clustered; } }
		protected override BarChartDirection BarDirection { get { return BarChartDirection.Bar; } }
		/// <summary>
		/// Cone is the only setting that separates this command from
		/// InsertChartBarClustered3DCommand. Both use Clustered and Bar.
		/// </summary>
		protected override BarShape Shape { get { return BarShape.Cone; } }
	}
	#endregion
	#region InsertChartHorizontalConeCommandGroup (class)
	/// <summary>
	/// Submenu group for the three horizontal cone commands. It supplies no icon.
	/// </summary>
	public class InsertChartHorizontalConeCommandGroup : InsertChartCommandGroupBase {
		/// <summary>
		/// The group has no image override and no substitute attribute. Only its id and texts tell
		/// it apart from the cylinder group.
		/// </summary>
		public InsertChartHorizontalConeCommandGroup(ISpreadsheetControl control) : base(control) {
		}
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertChartHorizontalConeCommandGroup; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertChartHorizontalConeCommandGroupDescription; } }
		/// <summary>
		/// This group's id is separate from the ids of the three cone commands.
		/// </summary>
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartHorizontalConeCommandGroup; } }
	}
	#endregion
	#region InsertChartHorizontalConePercentStackedCommand (class)
	/// <summary>
	/// This is the cone form of percent stacking. Segments are rescaled per category as for the box
	/// variant, drawn as cones.
	/// </summary>
	[DevExpress.XtraSpreadsheet.Internal.SubstituteImageName("FullStackedHorizontalCone")]
	public class InsertChartHorizontalConePercentStackedCommand : InsertChartBar3DCommandBase {
		public InsertChartHorizontalConePercentStackedCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartHorizontalConePercentStacked; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertChartHorizontalConePercentStacked; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertChartHorizontalConePercentStackedDescription; } }
		public override string ImageName { get { return "CreateRotatedFullStackedConeBar3DChart"; } }
		protected override BarChartGrouping Grouping { get { return BarChartGrouping.PercentStacked; } }
		protected override BarChartDirection BarDirection { get { return BarChartDirection.Bar; } }
		/// <summary>
		/// Cone with PercentStacked matches InsertChartBarPercentStacked3DCommand in every setting
		/// except shape.
		/// </summary>
		protected override BarShape Shape { get { return BarShape.Cone; } }
	}
	#endregion
	#region InsertChartHorizontalConeStackedCommand (class)
	/// <summary>
	/// This is the stacked cone variant, paired with the clustered and percent-stacked cone
	/// commands above.
	/// </summary>
	[DevExpress.XtraSpreadsheet.Internal.SubstituteImageName("StackedHorizontalCone")]
	public class InsertChartHorizontalConeStackedCommand : InsertChartBar3DCommandBase {
		public InsertChartHorizontalConeStackedCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartHorizontalConeStacked; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertChartHorizontalConeStacked; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertChartHorizontalConeStackedDescription; } }
		public override string ImageName { get { return "CreateRotatedStackedConeBar3DChart"; } }
		protected override BarChartGrouping Grouping { get { return BarChartGrouping.Stacked; } }
		protected override BarChartDirection BarDirection { get { return BarChartDirection.Bar; } }
		/// <summary>
		/// Cone with Stacked grouping lays series end to end within each category, the same as the
		/// box stacked command.
		/// </summary>
		protected override BarShape Shape { get { return BarShape.Cone; } }
	}
	#endregion
	#region InsertChartHorizontalCylinderClusteredCommand (class)
	/// <summary>
	/// This begins the cylinder set. It mirrors the three cone commands, with Cylinder as the shape
	/// and in every name.
	/// </summary>
	[DevExpress.XtraSpreadsheet.Internal.SubstituteImageName("ClusteredHorizontalCylinder")]
	public class InsertChartHorizontalCylinderClusteredCommand : InsertChartBar3DCommandBase {
		public InsertChartHorizontalCylinderClusteredCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartHorizontalCylinderClustered; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertChartHorizontalCylinderClustered; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertChartHorizontalCylinderClusteredDescription; } }
		public override string ImageName { get { return "CreateRotatedCylinderBar3DChart"; } }
		protected override BarChartGrouping Grouping { get { return BarChartGrouping.Clustered; } }
		protected override BarChartDirection BarDirection { get { return BarChartDirection.Bar; } }
		/// <summary>
		/// Cylinder is the only value here that differs from
		/// InsertChartHorizontalConeClusteredCommand.
		/// </summary>
		protected override BarShape Shape { get { return BarShape.Cylinder; } }
	}
	#endregion
	#region InsertChartHorizontalCylinderCommandGroup (class)
	/// <summary>
	/// Submenu group for the three horizontal cylinder commands. Like the other subgroups, it sets
	/// no ImageName.
	/// </summary>
	public class InsertChartHorizontalCylinderCommandGroup : InsertChartCommandGroupBase {
		/// <summary>
		/// The constructor forwards the control with no added logic, like the other groups.
		/// </summary>
		public InsertChartHorizontalCylinderCommandGroup(ISpreadsheetControl control) : base(control) {
		}
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertChartHorizontalCylinderCommandGroup; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertChartHorizontalCylinderCommandGroupDescription; } }
		/// <summary>
		/// The id of the cylinder submenu group, kept separate from the ids of the commands it
		/// gathers.
		/// </summary>
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartHorizontalCylinderCommandGroup; } }
	}
	#endregion
	#region InsertChartHorizontalCylinderPercentStackedCommand (class)
	/// <summary>
	/// The percent-stacked cylinder command. The FullStacked naming follows the box and cone
	/// equivalents.
	/// </summary>
	[DevExpress.XtraSpreadsheet.Internal.SubstituteImageName("FullStackedHorizontalCylinder")]
	public class InsertChartHorizontalCylinderPercentStackedCommand : InsertChartBar3DCommandBase {
		public InsertChartHorizontalCylinderPercentStackedCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartHorizontalCylinderPercentStacked; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertChartHorizontalCylinderPercentStacked; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertChartHorizontalCylinderPercentStackedDescription; } }
		public override string ImageName { get { return "CreateRotatedFullStackedCylinderBar3DChart"; } }
		protected override BarChartGrouping Grouping { get { return BarChartGrouping.PercentStacked; } }
		protected override BarChartDirection BarDirection { get { return BarChartDirection.Bar; } }
		/// <summary>
		/// With PercentStacked and Cylinder, every category fills the full axis length with
		/// cylinder segments.
		/// </summary>
		protected override BarShape Shape { get { return BarShape.Cylinder; } }
	}
	#endregion
	#region InsertChartHorizontalCylinderStackedCommand (class)
	/// <summary>
	/// This is the last of the twelve leaf commands. It completes the stacked row for the box, cone
	/// and cylinder shapes.
	/// </summary>
	[DevExpress.XtraSpreadsheet.Internal.SubstituteImageName("StackedHorizontalCylinder")]
	public class InsertChartHorizontalCylinderStackedCommand : InsertChartBar3DCommandBase {
		public InsertChartHorizontalCylinderStackedCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartHorizontalCylinderStacked; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertChartHorizontalCylinderStacked; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertChartHorizontalCylinderStackedDescription; } }
		public override string ImageName { get { return "CreateRotatedStackedCylinderBar3DChart"; } }
		protected override BarChartGrouping Grouping { get { return BarChartGrouping.Stacked; } }
		protected override BarChartDirection BarDirection { get { return BarChartDirection.Bar; } }
		/// <summary>
		/// Cylinder with Stacked grouping. Adding a fourth shape would repeat this three-command
		/// pattern with a new BarShape value.
		/// </summary>
		protected override BarShape Shape { get { return BarShape.Cylinder; } }
	}
	#endregion
}
