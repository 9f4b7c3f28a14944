/*
 * Keyboard and menu commands that resize, move, rotate and select drawing objects on the active
 * sheet. The resize, move and rotate classes each override only ModifyDrawing(int drawingIndex),
 * which changes the one drawing at that index. Resize and rotate commands look the drawing up
 * through GetDrawingObject and call its own method, while move commands pass the index straight to
 * ActiveSheet.MoveDrawingInPixels. The selection commands override ExecuteCore and
 * UpdateUIStateCore and act on the active sheet as a whole. The only state of their own is
 * ShapeRotateCommand's angle, which must be set before that command runs.
 */
using DevExpress.Utils.Commands;
using DevExpress.XtraSpreadsheet.Commands;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.Commands {
	#region ShapeBitEnlargeHeightCommand
	/// <summary>
	/// "Bit" resize commands step by SmallScale. The plain Enlarge and Reduce commands step by
	/// LargeScale. Both values come from the base class.
	/// </summary>
	public class ShapeBitEnlargeHeightCommand : SpreadsheetDrawingResizeCommandBase {
		public ShapeBitEnlargeHeightCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.ShapeBitEnlargeHeight; } }
		/// <summary>
		/// Only height changes here: the drawing grows by SmallScale and its width is left as it
		/// is.
		/// </summary>
		protected internal override void ModifyDrawing(int drawingIndex) {
			// GetDrawingObject turns the index into the drawing object whose size is changed,
			// which the move commands never need because the sheet takes the index itself.
			IDrawingObject drawing = GetDrawingObject(drawingIndex);
			drawing.EnlargeHeight(SmallScale);
		}
	}
	#endregion
	#region ShapeBitReduceHeightCommand
	public class ShapeBitReduceHeightCommand : SpreadsheetDrawingResizeCommandBase {
		public ShapeBitReduceHeightCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.ShapeBitReduceHeight; } }
		/// <summary>
		/// Same SmallScale step as ShapeBitEnlargeHeightCommand, passed to ReduceHeight instead, so
		/// the bit enlarge and bit reduce commands use one step amount in both directions.
		/// </summary>
		protected internal override void ModifyDrawing(int drawingIndex) {
			IDrawingObject drawing = GetDrawingObject(drawingIndex);
			drawing.ReduceHeight(SmallScale);
		}
	}
	#endregion
	#region ShapeDeselectAllCommand
	/// <summary>
	/// Always enabled and visible, even without an active sheet. The select-all, next and previous
	/// commands require one.
	/// </summary>
	public class ShapeDeselectAllCommand : SpreadsheetMenuItemSimpleCommand {
		public ShapeDeselectAllCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.ShapeDeselectAll; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_None; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_None; } }
		/// <summary>
		/// The null check lets this command run in the always-enabled state set below even when no
		/// sheet is active.
		/// </summary>
		protected internal override void ExecuteCore() {
			if (ActiveSheet != null)
				ActiveSheet.DeselectAllShapes();
		}
		/// <summary>
		/// This override applies no editability or protection restriction; all three flags are
		/// assigned outright rather than combined with earlier values.
		/// </summary>
		protected override void UpdateUIStateCore(ICommandUIState state) {
			state.Enabled = true;
			state.Visible = true;
			state.Checked = false;
		}
	}
	#endregion
	#region ShapeBitEnlargeWidthCommand
	public class ShapeBitEnlargeWidthCommand : SpreadsheetDrawingResizeCommandBase {
		public ShapeBitEnlargeWidthCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.ShapeBitEnlargeWidth; } }
		/// <summary>
		/// Width counterpart of the bit height commands: SmallScale through EnlargeWidth, height
		/// untouched.
		/// </summary>
		protected internal override void ModifyDrawing(int drawingIndex) {
			IDrawingObject drawing = GetDrawingObject(drawingIndex);
			drawing.EnlargeWidth(SmallScale);
		}
	}
	#endregion
	#region ShapeEnlargeHeightCommand
	public class ShapeEnlargeHeightCommand : SpreadsheetDrawingResizeCommandBase {
		public ShapeEnlargeHeightCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.ShapeEnlargeHeight; } }
		/// <summary>
		/// Uses LargeScale, the same step ShapeReduceHeightCommand hands to ReduceHeight.
		/// </summary>
		protected internal override void ModifyDrawing(int drawingIndex) {
			IDrawingObject drawing = GetDrawingObject(drawingIndex);
			drawing.EnlargeHeight(LargeScale);
		}
	}
	#endregion
	#region ShapeEnlargeWidthCommand
	public class ShapeEnlargeWidthCommand : SpreadsheetDrawingResizeCommandBase {
		public ShapeEnlargeWidthCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.ShapeEnlargeWidth; } }
		/// <summary>
		/// LargeScale through EnlargeWidth; ShapeReduceWidthCommand applies the same amount through
		/// ReduceWidth.
		/// </summary>
		protected internal override void ModifyDrawing(int drawingIndex) {
			IDrawingObject drawing = GetDrawingObject(drawingIndex);
			drawing.EnlargeWidth(LargeScale);
		}
	}
	#endregion
	#region ShapeMoveDownCommand
	/// <summary>
	/// Each move command in this file passes the drawing index directly to the sheet with a
	/// one-pixel offset on one axis and true as the last argument.
	/// </summary>
	public class ShapeMoveDownCommand : SpreadsheetDrawingMoveCommandBase {
		public ShapeMoveDownCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.ShapeMoveDown; } }
		protected internal override void ModifyDrawing(int drawingIndex) {
			// Offsets are in pixels, one per step: (dx, dy) = (0, 1). Y grows downward, so a
			// positive dy moves the shape down and a negative dy moves it up.
			ActiveSheet.MoveDrawingInPixels(drawingIndex, 0, 1, true);
		}
	}
	#endregion
	#region ShapeMoveLeftCommand
	public class ShapeMoveLeftCommand : SpreadsheetDrawingMoveCommandBase {
		public ShapeMoveLeftCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.ShapeMoveLeft; } }
		protected internal override void ModifyDrawing(int drawingIndex) {
			// dx = -1 moves the shape one pixel to the left. The right-move command uses +1.
			ActiveSheet.MoveDrawingInPixels(drawingIndex, -1, 0, true);
		}
	}
	#endregion
	#region ShapeMoveRightCommand
	public class ShapeMoveRightCommand : SpreadsheetDrawingMoveCommandBase {
		public ShapeMoveRightCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.ShapeMoveRight; } }
		/// <summary>
		/// dx = +1, dy = 0, so three runs in a row move the shape three pixels to the right.
		/// </summary>
		protected internal override void ModifyDrawing(int drawingIndex) {
			ActiveSheet.MoveDrawingInPixels(drawingIndex, 1, 0, true);
		}
	}
	#endregion
	#region ShapeMoveUpCommand
	public class ShapeMoveUpCommand : SpreadsheetDrawingMoveCommandBase {
		public ShapeMoveUpCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.ShapeMoveUp; } }
		protected internal override void ModifyDrawing(int drawingIndex) {
			// dy = -1 is one pixel up, the opposite of ShapeMoveDownCommand's +1; one up and one
			// down pass offsets that sum to zero.
			ActiveSheet.MoveDrawingInPixels(drawingIndex, 0, -1, true);
		}
	}
	#endregion
	#region ShapeBitReduceWidthCommand
	public class ShapeBitReduceWidthCommand : SpreadsheetDrawingResizeCommandBase {
		public ShapeBitReduceWidthCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.ShapeBitReduceWidth; } }
		/// <summary>
		/// SmallScale through ReduceWidth, the reverse of ShapeBitEnlargeWidthCommand's
		/// EnlargeWidth.
		/// </summary>
		protected internal override void ModifyDrawing(int drawingIndex) {
			IDrawingObject drawing = GetDrawingObject(drawingIndex);
			drawing.ReduceWidth(SmallScale);
		}
	}
	#endregion
	#region ShapeReduceHeightCommand
	public class ShapeReduceHeightCommand : SpreadsheetDrawingResizeCommandBase {
		public ShapeReduceHeightCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.ShapeReduceHeight; } }
		protected internal override void ModifyDrawing(int drawingIndex) {
			IDrawingObject drawing = GetDrawingObject(drawingIndex);
			// LargeScale through ReduceHeight, matching ShapeEnlargeHeightCommand's step.
			drawing.ReduceHeight(LargeScale);
		}
	}
	#endregion
	#region ShapeReduceWidthCommand
	public class ShapeReduceWidthCommand : SpreadsheetDrawingResizeCommandBase {
		public ShapeReduceWidthCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.ShapeReduceWidth; } }
		protected internal override void ModifyDrawing(int drawingIndex) {
			IDrawingObject drawing = GetDrawingObject(drawingIndex);
			// LargeScale through ReduceWidth, matching ShapeEnlargeWidthCommand's step.
			drawing.ReduceWidth(LargeScale);
		}
	}
	#endregion
	#region ShapeRotateCommand
	/// <summary>
	/// Rotates by a caller-supplied angle in degrees instead of a fixed step. No command Id is
	/// overridden here.
	/// </summary>
	public class ShapeRotateCommand : SpreadsheetDrawingRotateCommandBase {
		#region Fields
		/// <summary>
		/// Stays at the float default of 0 until RotationAngle is set, so an unset command passes 0
		/// degrees to the converter.
		/// </summary>
		float rotationAngle;
		#endregion
		public ShapeRotateCommand(ISpreadsheetControl control)
			: base(control) {
		}
		#region Properties
		/// <summary>
		/// Read on every ModifyDrawing call, so it has to be set before the command runs. It is a
		/// float in degrees and is converted on each use.
		/// </summary>
		public float RotationAngle {
			get { return rotationAngle; }
			set {
				// Stored with no range check or normalization, so negative values and values above
				// 360 reach DegreeToModelUnits as given.
				rotationAngle = value;
			}
		}
		#endregion
		protected internal override void ModifyDrawing(int drawingIndex) {
			// Drawing.Rotate takes model units, so the degree value is converted first through the
			// document's unit converter.
			int angleInModelUnits = DocumentModel.UnitConverter.DegreeToModelUnits(RotationAngle);
			IDrawingObject drawing = GetDrawingObject(drawingIndex);
			// The converted angle is passed without changing its sign, so a negative RotationAngle
			// turns the drawing the same way as the left commands, which negate their angle.
			drawing.Rotate(angleInModelUnits);
		}
	}
	#endregion
	#region ShapeRotateLeftByDegreeCommand
	/// <summary>
	/// "ByDegree" commands use the small angle from the base class. The plain left and right
	/// commands use the large angle.
	/// </summary>
	public class ShapeRotateLeftByDegreeCommand : SpreadsheetDrawingRotateCommandBase {
		public ShapeRotateLeftByDegreeCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.ShapeRotateLeftByDegree; } }
		protected internal override void ModifyDrawing(int drawingIndex) {
			// GetSmallAngleInModelUnits already returns model units, so no DegreeToModelUnits call
			// is made here, unlike in ShapeRotateCommand.
			int angleInModelUnits = GetSmallAngleInModelUnits();
			IDrawingObject drawing = GetDrawingObject(drawingIndex);
			// Left commands pass the negated angle, and right commands pass the positive one.
			drawing.Rotate(-angleInModelUnits);
		}
	}
	#endregion
	#region ShapeRotateLeftCommand
	public class ShapeRotateLeftCommand : SpreadsheetDrawingRotateCommandBase {
		public ShapeRotateLeftCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.ShapeRotateLeft; } }
		protected internal override void ModifyDrawing(int drawingIndex) {
			// Large angle, negated as in every left rotation in this file.
			int angleInModelUnits = GetLargeAngleInModelUnits();
			IDrawingObject drawing = GetDrawingObject(drawingIndex);
			drawing.Rotate(-angleInModelUnits);
		}
	}
	#endregion
	#region ShapeRotateRightByDegreeCommand
	public class ShapeRotateRightByDegreeCommand : SpreadsheetDrawingRotateCommandBase {
		public ShapeRotateRightByDegreeCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.ShapeRotateRightByDegree; } }
		protected internal override void ModifyDrawing(int drawingIndex) {
			int angleInModelUnits = GetSmallAngleInModelUnits();
			IDrawingObject drawing = GetDrawingObject(drawingIndex);
			// Positive small angle, so a right-by-degree run and a left-by-degree run pass values
			// of equal size and opposite sign.
			drawing.Rotate(angleInModelUnits);
		}
	}
	#endregion
	#region ShapeRotateRightCommand
	public class ShapeRotateRightCommand : SpreadsheetDrawingRotateCommandBase {
		public ShapeRotateRightCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.ShapeRotateRight; } }
		protected internal override void ModifyDrawing(int drawingIndex) {
			// Positive large angle, the opposite of ShapeRotateLeftCommand's negated value.
			int angleInModelUnits = GetLargeAngleInModelUnits();
			IDrawingObject drawing = GetDrawingObject(drawingIndex);
			drawing.Rotate(angleInModelUnits);
		}
	}
	#endregion
	#region ShapeSelectAllCommand
	/// <summary>
	/// Select all, next and previous are enabled only while there is an active sheet. They are
	/// always visible and never checked.
	/// </summary>
	public class ShapeSelectAllCommand : SpreadsheetMenuItemSimpleCommand {
		public ShapeSelectAllCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.ShapeSelectAll; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_None; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_None; } }
		protected internal override void ExecuteCore() {
			ActiveSheet.SelectAllShapes();
		}
		/// <summary>
		/// Enabled depends only on ActiveSheet; visibility and the checked state stay fixed whether
		/// or not the sheet has any shapes.
		/// </summary>
		protected override void UpdateUIStateCore(ICommandUIState state) {
			state.Enabled = ActiveSheet != null;
			state.Visible = true;
			state.Checked = false;
		}
	}
	#endregion
	#region ShapeSelectNextCommand
	public class ShapeSelectNextCommand : SpreadsheetMenuItemSimpleCommand {
		public ShapeSelectNextCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.ShapeSelectNext; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_None; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_None; } }
		protected internal override void ExecuteCore() {
			// Which shape counts as next is decided inside the sheet's SelectNextShape, not in
			// this command.
			ActiveSheet.SelectNextShape();
		}
		protected override void UpdateUIStateCore(ICommandUIState state) {
			state.Enabled = ActiveSheet != null;
			state.Visible = true;
			state.Checked = false;
		}
	}
	#endregion
	#region ShapeSelectPreviousCommand
	public class ShapeSelectPreviousCommand : SpreadsheetMenuItemSimpleCommand {
		public ShapeSelectPreviousCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.ShapeSelectPrevious; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_None; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_None; } }
		protected internal override void ExecuteCore() {
			// Which shape counts as previous is decided inside the sheet's SelectPreviousShape.
			ActiveSheet.SelectPreviousShape();
		}
		protected override void UpdateUIStateCore(ICommandUIState state) {
			// Same state rules as ShapeSelectAllCommand and ShapeSelectNextCommand: enabled only
			// with an active sheet, always visible, never checked.
			state.Enabled = ActiveSheet != null;
			state.Visible = true;
			state.Checked = false;
		}
	}
	#endregion
}
