/*
 * Defines a command group for area charts and four commands that insert area charts, which differ
 * only in stacking and in 2D versus 3D. Each class overrides its command id, its localized caption
 * and description string ids, and an image name. Each insert command also picks a
 * Model.ChartGrouping value exposed to its base class. The two 2D commands derive from
 * InsertChartAreaCommandBase and return false from Is3D, while the two 3D commands derive from
 * InsertChartArea3DCommandBase and leave Is3D to that base. Constructors only pass the control on
 * to the base.
 */
using DevExpress.XtraSpreadsheet.Localization;

namespace DevExpress.XtraSpreadsheet.Commands {
	#region InsertChartAreaCommandGroup (class)
	[DevExpress.XtraSpreadsheet.Internal.SubstituteImageName("Area2")]
	public class InsertChartAreaCommandGroup : InsertChartCommandGroupBase {
		public InsertChartAreaCommandGroup(ISpreadsheetControl control) : base(control) {
		}
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertChartAreaCommandGroup; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertChartAreaCommandGroupDescription; } }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartAreaCommandGroup; } }
		public override string ImageName { get { return "ChartGroupArea"; } }
	}
	#endregion
	#region InsertChartPercentStackedArea3DCommand (class)
	[DevExpress.XtraSpreadsheet.Internal.SubstituteImageName("3DFullStackedArea")]
	public class InsertChartPercentStackedArea3DCommand : InsertChartArea3DCommandBase {
		public InsertChartPercentStackedArea3DCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartPercentStackedArea3D; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertChartPercentStackedArea3D; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertChartPercentStackedArea3DDescription; } }
		public override string ImageName { get { return "CreateFullStackedArea3DChart"; } }
		/// <summary>
		/// PercentStacked, not Stacked, is what separates this command's chart from
		/// InsertChartStackedArea3DCommand; the rest of the class only changes ids and the image.
		/// </summary>
		protected override Model.ChartGrouping Grouping { get { return Model.ChartGrouping.PercentStacked; } }
	}
	#endregion
	#region InsertChartPercentStackedAreaCommand (class)
	[DevExpress.XtraSpreadsheet.Internal.SubstituteImageName("FullStackedArea")]
	public class InsertChartPercentStackedAreaCommand : InsertChartAreaCommandBase {
		public InsertChartPercentStackedAreaCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartPercentStackedArea; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertChartPercentStackedArea; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertChartPercentStackedAreaDescription; } }
		public override string ImageName { get { return "CreateFullStackedAreaChart"; } }
		/// <summary>
		/// Same grouping as InsertChartPercentStackedArea3DCommand; only the base class and the
		/// Is3D override below differ between the two.
		/// </summary>
		protected override Model.ChartGrouping Grouping { get { return Model.ChartGrouping.PercentStacked; } }
		/// <summary>
		/// Returning false here, where the 3D commands override nothing, is what keeps this
		/// command's chart flat.
		/// </summary>
		protected override bool Is3D { get { return false; } }
	}
	#endregion
	#region InsertChartStackedArea3DCommand (class)
	[DevExpress.XtraSpreadsheet.Internal.SubstituteImageName("3DStackedArea")]
	public class InsertChartStackedArea3DCommand : InsertChartArea3DCommandBase {
		public InsertChartStackedArea3DCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartStackedArea3D; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertChartStackedArea3D; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertChartStackedArea3DDescription; } }
		public override string ImageName { get { return "CreateStackedArea3DChart"; } }
		/// <summary>
		/// Stacked grouping on the 3D base; Is3D is not overridden, so its value is whatever
		/// InsertChartArea3DCommandBase gives.
		/// </summary>
		protected override Model.ChartGrouping Grouping { get { return Model.ChartGrouping.Stacked; } }
	}
	#endregion
	#region InsertChartStackedAreaCommand (class)
	[DevExpress.XtraSpreadsheet.Internal.SubstituteImageName("StackedArea")]
	public class InsertChartStackedAreaCommand : InsertChartAreaCommandBase {
		public InsertChartStackedAreaCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartStackedArea; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertChartStackedArea; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertChartStackedAreaDescription; } }
		public override string ImageName { get { return "CreateStackedAreaChart"; } }
		protected override Model.ChartGrouping Grouping { get { return Model.ChartGrouping.Stacked; } }
		/// <summary>
		/// Stacked grouping with Is3D false makes this the flat counterpart of
		/// InsertChartStackedArea3DCommand, which shares the grouping but uses the 3D base.
		/// </summary>
		protected override bool Is3D { get { return false; } }
	}
	#endregion
}
