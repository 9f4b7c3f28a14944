/*
 * Gathers small spreadsheet-internal helpers: a style comparer, extension methods that send log
 * text to an optional log service, a GUID source, an index table, a parser that turns a reference
 * formula into a range, deferred-change flag holders, scroll bar adapters, and scroll helpers.
 * Most types stand alone. The scroll helpers are sheet visitors. A caller stores an offset with
 * SetScrollOffset and then visits a sheet. The worksheet or chartsheet branch moves the scroll
 * position by that offset, resets the stored offset to zero, invalidates the layout and repaints.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using DevExpress.Office.Services;
using DevExpress.Office.Utils;
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Layout.Engine;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.Internal {
	/// <summary>
	/// Orders styles by String.Compare on Name, which uses the current culture and sorts a null
	/// name before any non-null name.
	/// </summary>
	public class CellStyleByNameComparer : IComparer<CellStyleBase> {
		public int Compare(CellStyleBase x, CellStyleBase y) {
			return String.Compare(x.Name, y.Name);
		}
	}
	public static class LogServiceHelper {
		/// <summary>
		/// Each overload asks the workbook for an ILogService and silently does nothing when none
		/// is registered, so the format string is only expanded when a service exists.
		/// </summary>
		public static void LogMessageFormat(this DocumentModel workbook, LogCategory category, string format, params object[] args) {
			ILogService service = workbook.GetService<ILogService>();
			if (service != null) {
				string message = String.Format(format, args);
				service.LogMessage(category, message);
			}
		}
		public static void LogMessage(this DocumentModel workbook, LogCategory category, string message) {
			ILogService service = workbook.GetService<ILogService>();
			if (service != null)
				service.LogMessage(category, message);
		}
		public static void LogMessage(this DocumentModel workbook, LogCategory category, XtraSpreadsheetStringId stringId) {
			ILogService service = workbook.GetService<ILogService>();
			if (service != null)
				service.LogMessage(category, XtraSpreadsheetLocalizer.GetString(stringId));
		}
		public static void LogMessageFormat(this DocumentModel workbook, LogCategory category, XtraSpreadsheetStringId stringId, params object[] args) {
			ILogService service = workbook.GetService<ILogService>();
			if (service != null)
				service.LogMessage(category, String.Format(XtraSpreadsheetLocalizer.GetString(stringId), args));
		}
		/// <summary>
		/// Forwards to the workbook overload through the context's Workbook.
		/// </summary>
		public static void LogMessage(this WorkbookDataContext context, LogCategory category, string message) {
			LogMessage(context.Workbook, category, message);
		}
	}
	/// <summary>
	/// Every call creates a new random Guid, and the string forms uppercase the hex digits of the
	/// default or the given format.
	/// </summary>
	public class GuidProvider : IGuidProvider {
		public Guid GetBinary() {
			return Guid.NewGuid();
		}
		public string GetUppercaseString() {
			return Guid.NewGuid().ToString().ToUpper();
		}
		public string GetUppercaseString(string format) {
			return Guid.NewGuid().ToString(format).ToUpper();
		}
	}
	/// <summary>
	/// Values are stored plus one, so the zero of a fresh array means "unset". For example, setting
	/// [3] = 0 stores 1, reading [3] returns 0 and Contains(3) is true. An unset slot reads as -1,
	/// and assigning -1 stores 0, which clears the slot.
	/// </summary>
	public class SharedStringIndexTable {
		int[] table;
		public SharedStringIndexTable(int capacity) {
			Guard.ArgumentNonNegative(capacity, "capacity");
			this.table = new int[capacity];
		}
		public int this[int index] {
			get {
				int value = table[index];
				return value - 1;
			}
			set { table[index] = value + 1; }
		}
		public bool Contains(int index) {
			return this.table[index] > 0;
		}
	}
	public class OptionsRangeParser {
		/// <summary>
		/// Returns null for a null or empty formula and drops one leading "=". Parsing runs in the
		/// invariant culture with the given worksheet as current, and relative references are
		/// anchored at cell (0, 0).
		/// </summary>
		public CellRange CalculateOptionsRange(Worksheet worksheet, string formula) {
			if (string.IsNullOrEmpty(formula))
				return null;
			WorkbookDataContext context = worksheet.DataContext;
			ParsedExpression expression = new ParsedExpression();
			if (formula.StartsWith("=", StringComparison.Ordinal))
				formula = formula.Remove(0, 1);
			context.PushCulture(CultureInfo.InvariantCulture);
			context.PushCurrentWorksheet(worksheet);
			context.PushRelativeToCurrentCell(true);
			context.PushCurrentCell(0, 0);
			try {
				// Tries the context's current reference style first. If that yields no expression,
				// it flips between A1 and R1C1 for a second attempt. When both attempts fail, an
				// incorrect-reference argument exception is raised.
				expression = context.ParseExpression(formula, OperandDataType.Reference, false);
				if (expression != null)
					return GetRange(expression, worksheet, formula);
				context.PushUseR1C1(!context.UseR1C1ReferenceStyle);
				try {
					expression = context.ParseExpression(formula, OperandDataType.Reference, false);
					if (expression == null) {
						Exceptions.ThrowArgumentException(XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.Msg_ErrorIncorrectReferenceExpression), formula);
						return null;
					}
					return GetRange(expression, worksheet, formula);
				}
				finally {
					context.PopUseR1C1();
				}
			}
			finally {
				// Each push above has a matching pop here, so the shared data context is restored
				// even when parsing or evaluation throws.
				context.PopRelativeToCurrentCell();
				context.PopCurrentCell();
				context.PopCurrentWorksheet();
				context.PopCulture();
			}
		}
		/// <summary>
		/// Evaluates the expression and returns a result only when it is a single CellRange on this
		/// worksheet. A range on another sheet maps to the other-worksheet message, a range value
		/// that is not a CellRange maps to the union message, and a non-range result maps to the
		/// incorrect-reference message.
		/// </summary>
		CellRange GetRange(ParsedExpression expression, Worksheet worksheet, string formula) {
			VariantValue result = expression.Evaluate(worksheet.DataContext);
			if (result.IsCellRange) {
				CellRange evalValue = result.CellRangeValue as CellRange;
				if (evalValue != null) {
					if (evalValue.Worksheet == worksheet)
						return evalValue;
					Exceptions.ThrowArgumentException(XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.Msg_ErrorUseRangeFromAnotherWorksheet), formula);
				}
				Exceptions.ThrowArgumentException("Union ranges are not supported", formula);
			}
			Exceptions.ThrowArgumentException(XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.Msg_ErrorIncorrectReferenceExpression), formula);
			return null;
		}
	}
	public class SpreadsheetDocumentServerOptions : DevExpress.Spreadsheet.DocumentOptions {
		public SpreadsheetDocumentServerOptions(InnerSpreadsheetDocumentServer documentServer)
		: base(documentServer) {
		}
	}
	public class DocumentDeferredChanges {
		DocumentModelChangeActions changeActions;
		public DocumentModelChangeActions ChangeActions { get { return changeActions; } set { changeActions = value; } }
	}
	/// <summary>
	/// Plain mutable flags and a refresh action, collected so a redraw, resize or UI update can be
	/// requested and applied later.
	/// </summary>
	public class SpreadsheetControlDeferredChanges {
		bool redraw;
		bool resize;
		bool raiseUpdateUI;
		RefreshAction redrawAction;
		public bool Redraw { get { return redraw; } set { redraw = value; } }
		public bool Resize { get { return resize; } set { resize = value; } }
		public bool RaiseUpdateUI { get { return raiseUpdateUI; } set { raiseUpdateUI = value; } }
		public RefreshAction RedrawAction { get { return redrawAction; } set { redrawAction = value; } }
	}
	/// <summary>
	/// Scroll bar updates are never deferred, and the adapter always reports itself synchronized
	/// because assignments to Synchronized are discarded; the horizontal adapter below does the
	/// same.
	/// </summary>
	public class VerticalScrollBarAdapter : DevExpress.Office.Internal.ScrollBarAdapter {
		public VerticalScrollBarAdapter(Office.Internal.IOfficeScrollbar scrollBar, Office.Internal.IPlatformSpecificScrollBarAdapter adapter)
			: base(scrollBar, adapter) {
		}
		protected override bool DeferredScrollBarUpdate { get { return false; } }
		protected override bool Synchronized {
			get {
				return true;
			}
			set {
			}
		}
	}
	public class HorizontalScrollBarAdapter : DevExpress.Office.Internal.ScrollBarAdapter {
		public HorizontalScrollBarAdapter(Office.Internal.IOfficeScrollbar scrollBar, Office.Internal.IPlatformSpecificScrollBarAdapter adapter)
			: base(scrollBar, adapter) {
		}
		protected override bool DeferredScrollBarUpdate { get { return false; } }
		protected override bool Synchronized {
			get {
				return true;
			}
			set {
			}
		}
	}
	public abstract class SpreadsheetViewScrollControllerBase : Office.Internal.OfficeScrollControllerBase {
		readonly SpreadsheetView view;
		/// <summary>
		/// Initialize runs only after view is assigned, so base initialization can already use
		/// View.
		/// </summary>
		protected SpreadsheetViewScrollControllerBase(SpreadsheetView view) {
			Guard.ArgumentNotNull(view, "view");
			this.view = view;
			Initialize();
		}
		public SpreadsheetView View { get { return view; } }
		/// <summary>
		/// Does nothing without a scroll bar or when this view is not the control's active view, so
		/// only the active view updates its scroll bar.
		/// </summary>
		public override void UpdateScrollBar() {
			if (ScrollBar == null)
				return;
			if (View != View.Control.InnerControl.ActiveView)
				return;
			base.UpdateScrollBar();
		}
	}
	public static class SpreadsheetViewAccessor {
		public static bool ShouldSerializeBackColor(SpreadsheetView view)
		{
			return view.ShouldSerializeBackColor();
		}
	}
	/// <summary>
	/// The offset set by SetScrollOffset stays stored until a visit consumes it. Each visit
	/// dispatches to the worksheet or chartsheet handler with that offset.
	/// </summary>
	abstract class ScrollModelHelperBase : ISheetVisitor {
		readonly ISpreadsheetControl control;
		int offset;
		protected abstract void OnWorksheetScroll(Worksheet worksheet, int offset);
		protected abstract void OnChartsheetScroll(Chartsheet chartsheet, int offset);
		protected ScrollModelHelperBase(ISpreadsheetControl control) {
			this.control = control;
		}
		protected ISpreadsheetControl Control { [DebuggerStepThrough] get { return control; } }
		protected internal void SetScrollOffset(int value) {
			this.offset = value;
		}
		/// <summary>
		/// BeginUpdateFromUI and EndUpdateFromUI bracket the change, and the finally block ends the
		/// update even if SetScrollPosition throws.
		/// </summary>
		protected void SetScrollPositionToActiveSheet(int columnIndex, int rowIndex) {
			DevExpress.XtraSpreadsheet.Model.DocumentModel documentModel = Control.InnerControl.DocumentModel;
			documentModel.BeginUpdateFromUI();
			try {
				documentModel.ActiveSheet.SetScrollPosition(columnIndex, rowIndex);
			}
			finally {
				documentModel.EndUpdateFromUI();
			}
		}
		void ISheetVisitor.Visit(Worksheet worksheet) {
			OnWorksheetScroll(worksheet, offset);
		}
		void ISheetVisitor.Visit(Chartsheet chartsheet) {
			OnChartsheetScroll(chartsheet, offset);
		}
	}
	class VerticalScrollModelHelper : ScrollModelHelperBase {
		public VerticalScrollModelHelper(ISpreadsheetControl control)
			: base(control) {
		}
		/// <summary>
		/// Moves the top-left row by offset visible rows. If the walk reaches MaxRowCount, the
		/// scroll is dropped and the stored offset is kept. Otherwise the stored offset is reset,
		/// the layout is invalidated, and the owner is told to scroll to 0.
		/// </summary>
		protected override void OnWorksheetScroll(Worksheet worksheet, int offset) {
			CellPosition topLeftCell = worksheet.ActiveView.ScrolledTopLeftCell;
			int rowIndex = CalcRowIndex(topLeftCell.Row, offset);
			if (rowIndex >= worksheet.MaxRowCount)
				return;
			this.SetScrollPositionToActiveSheet(topLeftCell.Column, rowIndex);
			SetScrollOffset(0);
			int verticalScrollValue = 0;
			Control.InnerControl.CorruptDocumentLayout();
			Control.InnerControl.Owner.ScrollVertical(verticalScrollValue);
		}
		protected override void OnChartsheetScroll(Chartsheet chartsheet, int offset) {
			ChartsheetScrollInfo scrollInfo = chartsheet.Selection.ScrollInfo;
			if (scrollInfo == null)
				return;
			// Clamps so ScrollRowIndex stays between 0 and MaximumRow - LargeChangeRow + 1. For
			// example, with MaximumRow 100 and LargeChangeRow 20 the limit is 81. From index 75
			// with offset 10, realOffset is 6 and the index becomes 81. From index 4 with offset
			// -10, realOffset is -4 and the index becomes 0.
			int maximumScrollValue = scrollInfo.MaximumRow - scrollInfo.LargeChangeRow + 1;
			int realOffset = offset > 0 ? Math.Min(offset, maximumScrollValue - scrollInfo.ScrollRowIndex) : Math.Max(-scrollInfo.ScrollRowIndex, offset);
			// A zero offset, or a move already at the limit, returns before the stored offset is
			// reset or anything is redrawn.
			if (realOffset == 0)
				return;
			int newScrollRowIndex = scrollInfo.ScrollRowIndex + realOffset;
			scrollInfo.ScrollRowIndex = newScrollRowIndex;
			SetScrollOffset(0);
			Control.InnerControl.CorruptDocumentLayout();
			Control.InnerControl.Owner.Redraw(RefreshAction.Selection | RefreshAction.Transforms);
		}
		/// <summary>
		/// Each step advances one row and then skips hidden rows, using the active sheet's
		/// visibility. For example, from row 5 with offset 2 and rows 6 and 7 hidden, the first
		/// step lands on 8 and the second on 9. Moving forward can end at MaxRowCount, which the
		/// caller rejects. Moving backward stops at row 0 even when row 0 is hidden.
		/// </summary>
		int CalcRowIndex(int currentRowIndex, int offset) {
			Worksheet sheet = Control.InnerControl.DocumentModel.ActiveSheet;
			int result = currentRowIndex;
			if (offset > 0) {
				int rows = sheet.MaxRowCount;
				for (int i = 0; i < offset && result < rows; i++) {
					result++;
					while (result < rows && !sheet.IsRowVisible(result))
						result++;
				}
			}
			else if (offset < 0) {
				offset = -offset;
				for (int i = 0; i < offset && result > 0; i++) {
					result--;
					while (result > 0 && !sheet.IsRowVisible(result))
						result--;
				}
			}
			return result;
		}
	}
	class HorizontalScrollModelHelper : ScrollModelHelperBase {
		public HorizontalScrollModelHelper(ISpreadsheetControl control)
			: base(control) {
		}
		/// <summary>
		/// Same as the vertical handler, but it moves columns, rejects MaxColumnCount, and repaints
		/// selection and transforms instead of calling ScrollVertical.
		/// </summary>
		protected override void OnWorksheetScroll(Worksheet worksheet, int offset) {
			CellPosition topLeftCell = worksheet.ActiveView.ScrolledTopLeftCell;
			int columnIndex = CalcColumnIndex(topLeftCell.Column, offset);
			if (columnIndex >= worksheet.MaxColumnCount)
				return;
			this.SetScrollPositionToActiveSheet(columnIndex, topLeftCell.Row);
			SetScrollOffset(0);
			Control.InnerControl.CorruptDocumentLayout();
			Control.InnerControl.Owner.Redraw(RefreshAction.Selection | RefreshAction.Transforms);
		}
		protected override void OnChartsheetScroll(Chartsheet chartsheet, int offset) {
			ChartsheetScrollInfo scrollInfo = chartsheet.Selection.ScrollInfo;
			if (scrollInfo == null)
				return;
			// Same clamping as the vertical chartsheet case, using MaximumColumn,
			// LargeChangeColumn and ScrollColumnIndex.
			int maximumScrollValue = scrollInfo.MaximumColumn - scrollInfo.LargeChangeColumn + 1;
			int realOffset = offset > 0 ? Math.Min(offset, maximumScrollValue - scrollInfo.ScrollColumnIndex) : Math.Max(-scrollInfo.ScrollColumnIndex, offset);
			if (realOffset == 0)
				return;
			int newScrollColumnIndex = scrollInfo.ScrollColumnIndex + realOffset;
			scrollInfo.ScrollColumnIndex = newScrollColumnIndex;
			SetScrollOffset(0);
			Control.InnerControl.CorruptDocumentLayout();
			Control.InnerControl.Owner.Redraw(RefreshAction.Selection | RefreshAction.Transforms);
		}
		/// <summary>
		/// Mirrors CalcRowIndex for columns: it skips hidden columns, can stop at MaxColumnCount
		/// going forward, and stops at column 0 going backward.
		/// </summary>
		int CalcColumnIndex(int currentColumnIndex, int offset) {
			Worksheet sheet = Control.InnerControl.DocumentModel.ActiveSheet;
			int result = currentColumnIndex;
			if (offset > 0) {
				int columns = sheet.MaxColumnCount;
				for (int i = 0; i < offset && result < columns; i++) {
					result++;
					while (result < columns && !sheet.IsColumnVisible(result))
						result++;
				}
			}
			else if (offset < 0) {
				offset = -offset;
				for (int i = 0; i < offset && result > 0; i++) {
					result--;
					while (result > 0 && !sheet.IsColumnVisible(result))
						result--;
				}
			}
			return result;
		}
	}
}
