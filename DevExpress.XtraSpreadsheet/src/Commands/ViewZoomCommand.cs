/*
 * Opens a zoom dialog and converts between the control's float zoom factor and the whole-number
 * percentage the dialog edits. ExecuteCore builds a ViewZoomViewModel from the current ZoomFactor.
 * Validate checks the edited percentage against the behavior options' minimum and maximum zoom and
 * reports violations through ErrorHandler. ApplyChanges writes the percentage back as a factor.
 */
#region Using Directive
using System;
using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet.Forms;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;
using Commands = System.Collections.Generic.IEnumerable<DevExpress.XtraSpreadsheet.Commands.SpreadsheetCommand>;
#endregion
namespace DevExpress.XtraSpreadsheet.Commands {
	#region ViewZoomCommand
	public class ViewZoomCommand : ChangeZoomCommandBase {
		public ViewZoomCommand(ISpreadsheetControl control) : base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.ViewZoom; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_ViewZoom; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_ViewZoomDescription; } }
		public override string ImageName { get { return "Zoom"; } }
		protected internal override void ExecuteCore() {
			// When forms are not allowed, the command does nothing.
			if (InnerControl.AllowShowingForms)
				Control.ShowViewZoomForm(CreateViewModel(ZoomFactor));
		}
		ViewZoomViewModel CreateViewModel(float zoomFactor) {
			ViewZoomViewModel viewModel = new ViewZoomViewModel(Control);
			viewModel.ZoomFactor = ConvertZoomFactorToPercent(zoomFactor);
			return viewModel;
		}
		/// <summary>
		/// Convert.ToInt32 rounds to the nearest whole number rather than truncating, so a factor
		/// of 1.256 gives 126.
		/// </summary>
		int ConvertZoomFactorToPercent(float zoomFactor) {
			return Convert.ToInt32(zoomFactor * 100f);
		}
		/// <summary>
		/// This is the inverse conversion: 150 gives 1.5. A factor with finer precision than a
		/// whole percent does not survive the round trip.
		/// </summary>
		float ConvertZoomFactorToFloat(int zoomFactor) {
			return Convert.ToSingle(zoomFactor) / 100f;
		}
		/// <summary>
		/// Returns false only when an error is given and the handler answers Abort; a null error or
		/// any other answer lets the caller continue.
		/// </summary>
		protected bool HandleError(IModelErrorInfo error) {
			if (error != null && ErrorHandler.HandleError(error) == ErrorHandlingResult.Abort)
				return false;
			return true;
		}
		protected internal virtual bool Validate(ViewZoomViewModel viewModel) {
			float zoomFactor = ConvertZoomFactorToFloat(viewModel.ZoomFactor);
			SpreadsheetBehaviorOptions innerBehavior = Options.InnerBehavior;
			// The bounds are scaled to percent only for the error message, while the comparison
			// below stays in factor units. If MinZoomFactor were 0.1, the message would show 10.
			float minValue = innerBehavior.MinZoomFactor * 100f;
			float maxValue = innerBehavior.MaxZoomFactor * 100f;
			// An out-of-range value still validates as true when the handler's answer is anything
			// other than Abort.
			if (zoomFactor < innerBehavior.MinZoomFactor || zoomFactor > innerBehavior.MaxZoomFactor) {
				if (!HandleError(new ModelErrorInfoWithArgs(ModelErrorType.IncorrectNumberRange, minValue, maxValue)))
					return false;
			}
			return true;
		}
		protected internal virtual void ApplyChanges(ViewZoomViewModel viewModel) {
			// No range check is made here; the bounds are tested only in Validate.
			ZoomFactor = ConvertZoomFactorToFloat(viewModel.ZoomFactor);
		}
	}
	#endregion
}
