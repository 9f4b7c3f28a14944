/*
 * Holds the shared setup for 3-D area chart commands and the 3-D area command group.
 * InsertChartArea3DCommandBase fixes Is3D to true and the view type to Area3D, and gives every
 * chart a fixed starting view in SetupView3D, so subclasses only choose a grouping and identity.
 */
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.Commands {
	public abstract class InsertChartArea3DCommandBase : InsertChartAreaCommandBase {
		protected InsertChartArea3DCommandBase(ISpreadsheetControl control) : base(control) { }
		protected override bool Is3D { get { return true; } }
		protected override ChartViewType ViewType { get { return ChartViewType.Area3D; } }
		/// <summary>
		/// Applies fixed starting values: right-angle axes off, XRotation 15, YRotation 20,
		/// Perspective 30.
		/// </summary>
		protected override void SetupView3D(View3DOptions view3D) {
			// BeginUpdate and EndUpdate bracket the four assignments so they are applied together;
			// the finally block keeps the pair balanced even if a setter throws.
			view3D.BeginUpdate();
			try {
				view3D.RightAngleAxes = false;
				view3D.XRotation = 15;
				view3D.YRotation = 20;
				view3D.Perspective = 30;
			}
			finally {
				view3D.EndUpdate();
			}
		}
	}
	/// <summary>
	/// Command group for the 3-D area chart commands, defined beside their shared base and adding
	/// nothing beyond its id and captions.
	/// </summary>
	public class InsertChartArea3DCommandGroup : InsertChartCommandGroupBase {
		public InsertChartArea3DCommandGroup(ISpreadsheetControl control) : base(control) { }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertChartArea3DCommandGroup; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertChartArea3DCommandGroupDescription; } }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartArea3DCommandGroup; } }
	}
}
