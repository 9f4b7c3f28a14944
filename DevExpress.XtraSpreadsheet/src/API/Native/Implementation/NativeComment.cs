/*
 * Wraps a model comment as the public spreadsheet comment. Text, author and visibility are
 * forwarded to the model, and the shape's anchor data is translated into cells, placement and
 * measurements. Most members reach the model only after CheckValid, either called directly or
 * through ModelComment. Position and size values go through the workbook's unit conversion in both
 * directions, so callers work in API units while the anchor stores model units. Anchor edits that
 * touch cell positions run between BeginUpdate and EndUpdate on the document model.
 */
using System.Diagnostics;
using DevExpress.Spreadsheet;
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Utils;
using Diagnostics = System.Diagnostics;
namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	#region NativeComment
	internal sealed class NativeComment : NativeObjectBase, DevExpress.Spreadsheet.Comment {
		#region Fields
		readonly Model.Comment modelComment;
		readonly NativeWorksheet worksheet;
		readonly NativeCommentRunCollection runs;
		#endregion
		public NativeComment(Model.Comment modelComment, NativeWorksheet worksheet) {
			Guard.ArgumentNotNull(modelComment, "modelComment");
			Guard.ArgumentNotNull(worksheet, "worksheet");
			this.modelComment = modelComment;
			this.worksheet = worksheet;
			// The run collection is built once over the model's runs, and Runs returns it without
			// a validity check.
			this.runs = new NativeCommentRunCollection(modelComment.Runs);
		}
		#region Internal Properties
		internal DevExpress.XtraSpreadsheet.Model.Comment ModelComment {
			[DebuggerStepThrough]
			get {
				// Every read through ModelComment, and so through DocumentModel and AnchorData,
				// runs this check, even in members that don't call CheckValid themselves.
				CheckValid();
				return modelComment;
			}
		}
		DocumentModel DocumentModel { [DebuggerStepThrough] get { return ModelComment.Workbook; } }
		AnchorData AnchorData { [DebuggerStepThrough] get { return ModelComment.Shape.ClientData.Anchor.AnchorData; } }
		#endregion
		#region Comment members
		public CommentRunCollection Runs { [DebuggerStepThrough] get { return runs; } }
		public string Text {
			get {
				return ModelComment.GetPlainText();
			}
			set {
				ModelComment.SetPlainText(value);
			}
		}
		public string Author {
			get {
				// The comment stores only an id, which indexes the workbook's author list.
				return DocumentModel.CommentAuthors[ModelComment.AuthorId];
			}
			set {
				// A null name is reported to the API error handler before the author lookup below.
				if (value == null)
					ApiErrorHandler.Instance.HandleError(new Model.ModelErrorInfo(Model.ModelErrorType.InvalidCommentAuthor));
				// AddIfNotPresent returns the id that is stored on the comment.
				ModelComment.AuthorId = DocumentModel.CommentAuthors.AddIfNotPresent(value);
			}
		}
		public string Reference {
			get {
				// The reference is made absolute before it is formatted as text.
				CellPosition modelReference = ModelComment.Reference.AsAbsolute();
				return DevExpress.XtraSpreadsheet.Model.CellReferenceParser.ToString(modelReference);
			}
		}
		public bool Visible {
			get {
				return ModelComment.Visible;
			}
			set {
				ModelComment.Visible = value;
			}
		}
		public DevExpress.Spreadsheet.Cell TopLeftCell {
			get {
				CheckValid();
				AnchorData anchorData = AnchorData;
				return worksheet.Cells[anchorData.From.Row, anchorData.From.Col];
			}
			set {
				CheckValid();
				DocumentModel.BeginUpdate();
				try {
					// CellKey takes the column before the row.
					DevExpress.XtraSpreadsheet.Model.CellKey modelCellKey = new DevExpress.XtraSpreadsheet.Model.CellKey(ModelComment.Worksheet.SheetId, value.ColumnIndex, value.RowIndex);
					AnchorData anchorData = this.AnchorData;
					// A one-cell anchor with two-cell resizing is switched to one-cell resizing
					// while From is replaced. The finally block restores it even if the assignment
					// throws. Other anchor and resizing combinations replace From directly.
					bool changeResizingBehavior = anchorData.AnchorType == AnchorType.OneCell && anchorData.ResizingBehavior == AnchorType.TwoCell;
					if (changeResizingBehavior)
						anchorData.ResizingBehavior = AnchorType.OneCell;
					try {
						anchorData.From = new AnchorPoint(modelCellKey);
					}
					finally {
						if (changeResizingBehavior)
							anchorData.ResizingBehavior = AnchorType.TwoCell;
					}
				}
				finally {
					DocumentModel.EndUpdate();
				}
			}
		}
		public DevExpress.Spreadsheet.Cell BottomRightCell {
			get {
				CheckValid();
				AnchorData anchorData = AnchorData;
				int row = anchorData.To.Row;
				int column = anchorData.To.Col;
				// A zero offset means To lies on the boundary, so the last covered index is one
				// less. For example, To.Row 5 with RowOffset 0 gives row 4. Index 0 is left as is.
				if (anchorData.To.RowOffset == 0 && row > 0)
					row--;
				if (anchorData.To.ColOffset == 0 && column > 0)
					column--;
				return worksheet.Cells[row, column];
			}
			set {
				CheckValid();
				AnchorData anchorData = this.AnchorData;
				DocumentModel.BeginUpdate();
				try {
					// To is placed one row and one column past the chosen cell, matching the
					// getter's step back.
					int shiftedRow = value.RowIndex + 1;
					int shiftedColumn = value.ColumnIndex + 1;
					DevExpress.XtraSpreadsheet.Model.CellKey modelCellKey = new DevExpress.XtraSpreadsheet.Model.CellKey(worksheet.ModelWorksheet.SheetId, shiftedColumn, shiftedRow);
					anchorData.To = new AnchorPoint(modelCellKey);
					anchorData.CheckAnchorPoints();
				}
				finally {
					DocumentModel.EndUpdate();
				}
			}
		}
		public DevExpress.Spreadsheet.Placement Placement {
			get {
				CheckValid();
				// The enum is cast by value, so Placement and AnchorType must keep matching
				// numbers.
				return (DevExpress.Spreadsheet.Placement)AnchorData.GetResizingAnchorType();
			}
			set {
				CheckValid();
				AnchorData anchorData = AnchorData;
				// Two-cell anchors change only their resizing behavior. One-cell and absolute
				// anchors take the value as their anchor type. Any other anchor type leaves the
				// data unchanged.
				switch (anchorData.AnchorType) {
					case AnchorType.TwoCell:
						anchorData.ResizingBehavior = (AnchorType)value;
						break;
					case AnchorType.OneCell:
					case AnchorType.Absolute:
						anchorData.AnchorType = (AnchorType)value;
						break;
				}
			}
		}
		#endregion
		public bool LockAspectRatio {
			get {
				CheckValid();
				// This reads the field directly, but CheckValid has already run above.
				return modelComment.Shape.LockAspectRatio;
			}
			set {
				CheckValid();
				modelComment.Shape.LockAspectRatio = value;
			}
		}
		/// <summary>
		/// Offsets come from the From point and are converted to API units.
		/// </summary>
		public float OffsetX { get { CheckValid(); return ModelUnitsToUnitsF(AnchorData.From.ColOffset); } }
		public float OffsetY { get { CheckValid(); return ModelUnitsToUnitsF(AnchorData.From.RowOffset); } }
		public float Left {
			get {
				CheckValid(); return ModelUnitsToUnitsF(AnchorData.CoordinateX);
			}
			set {
				CheckValid();
				AnchorData.CoordinateX = UnitsToModelUnitsF(value);
			}
		}
		public float Top {
			get {
				CheckValid();
				return ModelUnitsToUnitsF(AnchorData.CoordinateY);
			}
			set {
				CheckValid();
				AnchorData.CoordinateY = UnitsToModelUnitsF(value);
			}
		}
		public float Width {
			get {
				CheckValid();
				return ModelUnitsToUnitsF(AnchorData.Width);
			}
			set {
				CheckValid();
				AnchorData.Width = UnitsToModelUnitsF(value);
			}
		}
		public float Height {
			get {
				CheckValid();
				return ModelUnitsToUnitsF(AnchorData.Height);
			}
			set {
				CheckValid();
				AnchorData.Height = UnitsToModelUnitsF(value);
			}
		}
		/// <summary>
		/// Both offsets are converted to model units and passed row first, then column.
		/// </summary>
		public void Move(float rowOffset, float columnOffset) {
			CheckValid();
			float rowOffsetModelUnits = UnitsToModelUnitsF(rowOffset);
			float columnOffsetModelUnits = UnitsToModelUnitsF(columnOffset);
			AnchorData.Move(rowOffsetModelUnits, columnOffsetModelUnits);
		}
		/// <summary>
		/// Both conversions delegate to the owning workbook.
		/// </summary>
		float UnitsToModelUnitsF(float value) {
			return worksheet.NativeWorkbook.UnitsToModelUnitsF(value);
		}
		float ModelUnitsToUnitsF(float value) {
			return worksheet.NativeWorkbook.ModelUnitsToUnitsF(value);
		}
	}
	#endregion
}
