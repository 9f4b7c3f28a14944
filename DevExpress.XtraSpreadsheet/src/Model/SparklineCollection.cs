/*
 * Holds a worksheet's sparklines in an undoable collection and keeps them in step with cell
 * insertion and removal. Lookups go by a sparkline's cell position. On removal a sparkline is
 * dropped or told to adjust itself. On insertion each sparkline adjusts first, and its helper
 * result may ask for extra copies, which are placed right after it in the list.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	#region SparklineCollection
	public class SparklineCollection : DevExpress.Office.UndoableCollection<ModelSparkline>, DevExpress.Office.ISupportsCopyFrom<SparklineCollection> {
		public SparklineCollection(Worksheet sheet)
			: base(sheet) {
		}
		public Worksheet Sheet { get { return (Worksheet)DocumentModelPart; } }
		public void CopyFrom(SparklineCollection value) {
			// The clear and re-add happen inside one update batch; the finally block closes the
			// batch even if cloning throws.
			DocumentModel.BeginUpdate();
			try {
				Clear();
				foreach (ModelSparkline sparkline in value) {
					// Each source sparkline is cloned onto this collection's sheet, not shared
					// between collections.
					Add(sparkline.CloneTo(Sheet));
				}
			}
			finally {
				DocumentModel.EndUpdate();
			}
		}
		public ModelSparkline Find(CellPosition position) {
			return InnerList.Find(item => item.Position.EqualsPosition(position));
		}
		public System.Collections.Generic.List<ModelSparkline> FindAll(CellRangeBase range) {
			return InnerList.FindAll(item => range.ContainsCell(item.Position.Column, item.Position.Row));
		}
		public void ClearRange(CellRange range) {
			System.Collections.Generic.List<ModelSparkline> list = FindAll(range);
			foreach (ModelSparkline item in list) {
				Remove(item);
			}
		}
		public void OnRangeRemoving(RemoveCellMode mode, CellRange removingRange) {
			// Walking backwards keeps the unvisited indexes valid when Remove shifts later items
			// down.
			for (int i = Count - 1; i >= 0; i--) {
				ModelSparkline sparkline = InnerList[i];
				if (removingRange.Includes(sparkline.GetPositionRange()))
					Remove(sparkline);
				else
					sparkline.OnRangeRemoving(mode, removingRange);
			}
		}
		public void OnRangeInserting(InsertCellMode mode, CellRange insertingRange) {
			int length = this.Count - 1;
			// Walking backwards also means copies inserted after index i are never visited again
			// in this loop.
			for (int i = length; i >= 0; i--) {
				ModelSparkline sparkline = InnerList[i];
				SparklineNotificationsHelper helper = sparkline.OnRangeInserting(mode, insertingRange);
				if (helper.ShouldMultiplySparklines) {
					bool shiftCellsDown = mode == InsertCellMode.ShiftCellsDown;
					// The number of copies is the number of inserted rows when shifting down,
					// otherwise the number of inserted columns.
					int cells = shiftCellsDown ? insertingRange.Height : insertingRange.Width;
					MultiplySparklines(sparkline, helper.OriginalRange, shiftCellsDown, cells, i);
				}
			}
		}
		void MultiplySparklines(ModelSparkline original, CellRange originalRange, bool shiftCellsDown, int count, int currentIndex) {
			for (int i = 1; i <= count; i++) {
				// For example, a sparkline at C5 with two rows inserted shifting down gets copies
				// at C6 and C7, with vertical skips 1 and 2.
				ModelSparkline sparkline = CreateSparkline(original, originalRange, shiftCellsDown ? 0 : i, shiftCellsDown ? i : 0);
				Insert(currentIndex + i, sparkline);
			}
		}
		ModelSparkline CreateSparkline(ModelSparkline original, CellRange originalRange, int horizontalSkip, int verticalSkip) {
			ModelSparkline sparkline = new ModelSparkline(Sheet);
			ParsedExpression expression = GetNewExpression(original, originalRange, horizontalSkip, verticalSkip);
			sparkline.SetExpressionCore(expression);
			CellPosition position = new CellPosition(original.Position.Column + horizontalSkip, original.Position.Row + verticalSkip);
			sparkline.SetPositionCore(position);
			return sparkline;
		}
		ParsedExpression GetNewExpression(ModelSparkline original, CellRange originalRange, int horizontalSkip, int verticalSkip) {
			if (originalRange != null) {
				CellRange newRange = originalRange.GetResized(horizontalSkip, verticalSkip, horizontalSkip, verticalSkip);
				return SparklineValidationHelper.GetExpression(newRange, original.Sheet);
			}
			// Without an original range the copy reuses the original's expression, so only its
			// position differs.
			return original.Expression;
		}
		public override ModelSparkline DeserializeItem(DevExpress.Office.History.IHistoryReader reader) {
			// The stored value is an object id resolved by the reader; an object that is not a
			// sparkline gives null.
			return reader.GetObject(reader.ReadInt32()) as ModelSparkline;
		}
	}
	#endregion
}
