/*
 * Zoom commands change the active view's zoom factor: ExecuteCore reads ActiveView.ZoomFactor
 * through the ZoomFactor property, passes it to CalculateNewZoomFactor and writes the result back.
 * The zoom-in and zoom-out commands differ only in that calculation. Each steps by 0.15, up or
 * down, against limits taken from Options.InnerBehavior. Whether the commands are available is
 * decided once in the shared base, from the Zooming behavior option and from whether an in-place
 * editor is active.
 */
using System;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Utils;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.Utils.Commands;
namespace DevExpress.XtraSpreadsheet.Commands {
	#region ChangeZoomCommandBase
	public abstract class ChangeZoomCommandBase : SpreadsheetMenuItemSimpleCommand {
		protected ChangeZoomCommandBase(ISpreadsheetControl control)
			: base(control) {
		}
		#region Properties
		/// <summary>
		/// Reads and writes go straight to ActiveView, so the command holds no zoom state of its
		/// own.
		/// </summary>
		protected internal float ZoomFactor { get { return ActiveView.ZoomFactor; } set { ActiveView.ZoomFactor = value; } }
		#endregion
		protected override void UpdateUIStateCore(ICommandUIState state) {
			CheckExecutedAtUIThread();
			// The state is decided by the Zooming option together with a condition that is false
			// while any in-place editor is active.
			ApplyCommandsRestriction(state, Options.InnerBehavior.Zooming, !InnerControl.IsAnyInplaceEditorActive);
		}
	}
	#endregion
	#region ChangeZoomCommand
	public abstract class ChangeZoomCommand : ChangeZoomCommandBase {
		protected ChangeZoomCommand(ISpreadsheetControl control)
			: base(control) {
		}
		protected internal override void ExecuteCore() {
			CheckExecutedAtUIThread();
			ZoomFactor = CalculateNewZoomFactor(ZoomFactor);
		}
		protected internal abstract float CalculateNewZoomFactor(float oldZoomFactor);
	}
	#endregion
	#region ViewZoomInCommand
	public class ViewZoomInCommand : ChangeZoomCommand {
		public ViewZoomInCommand(ISpreadsheetControl control) : base(control) { }
		[System.ComponentModel.Description("")]
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.ViewZoomIn; } }
		public override DevExpress.Office.Localization.OfficeStringId OfficeMenuCaptionStringId { get { return DevExpress.Office.Localization.OfficeStringId.MenuCmd_ModifyZoomIn; } }
		public override DevExpress.Office.Localization.OfficeStringId OfficeDescriptionStringId { get { return DevExpress.Office.Localization.OfficeStringId.MenuCmd_ModifyZoomInDescription; } }
		protected override bool UseOfficeTextsAndImage { get { return true; } }
		public override string ImageName { get { return "ZoomIn"; } }
		protected internal override float CalculateNewZoomFactor(float oldZoomFactor) {
			SpreadsheetBehaviorOptions innerBehavior = Options.InnerBehavior;
			// While MaxZoomFactor still equals DefaultMaxZoomFactor, the sum is returned without
			// clamping here: 1.0 becomes 1.15. With a custom maximum of 1.2, an old factor of 1.1
			// gives Math.Min(1.2, 1.25) = 1.2.
			if (innerBehavior.MaxZoomFactor == innerBehavior.DefaultMaxZoomFactor)
				return oldZoomFactor + 0.15f;
			return Math.Min(innerBehavior.MaxZoomFactor, oldZoomFactor + 0.15f);
		}
	}
	#endregion
	#region ViewZoomOutCommand
	public class ViewZoomOutCommand : ChangeZoomCommand {
		public ViewZoomOutCommand(ISpreadsheetControl control) : base(control) { }
		[System.ComponentModel.Description("")]
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.ViewZoomOut; } }
		public override DevExpress.Office.Localization.OfficeStringId OfficeMenuCaptionStringId { get { return DevExpress.Office.Localization.OfficeStringId.MenuCmd_ModifyZoomOut; } }
		public override DevExpress.Office.Localization.OfficeStringId OfficeDescriptionStringId { get { return DevExpress.Office.Localization.OfficeStringId.MenuCmd_ModifyZoomOutDescription; } }
		protected override bool UseOfficeTextsAndImage { get { return true; } }
		public override string ImageName { get { return "ZoomOut"; } }
		protected internal override float CalculateNewZoomFactor(float oldZoomFactor) {
			// The result is clamped from below. With MinZoomFactor 0.4, an old factor of 0.5 gives
			// Math.Max(0.4, 0.35) = 0.4.
			return Math.Max(Options.InnerBehavior.MinZoomFactor, oldZoomFactor - 0.15f);
		}
	}
	#endregion
}
