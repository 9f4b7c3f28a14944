/*
 * Tests spreadsheet commands against small subclasses that override only what each command reads.
 * The move chart test wires up a workbook, a sheet whose selection returns one chart, and a
 * control that captures the view model the command would show. It then runs the command and
 * inspects that model. The sort test builds a protected sheet whose autofilter header range fails
 * the access check while its data range passes, and calls the command's error check directly.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using DevExpress.XtraSpreadsheet;
using DevExpress.XtraSpreadsheet.Commands;
using DevExpress.XtraSpreadsheet.Forms;
using DevExpress.XtraSpreadsheet.Internal;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;
using Xunit;
using MoveChartCommand = DevExpress.XtraSpreadsheet.Commands.MoveChartCommand;

namespace XtraSpreadsheet.Tests {
	// The move chart dialog, as the command fills it for the chart selected on a worksheet.
	public class MoveChartDialogTests {
		/// <summary>
		/// Returns the sheet set on ActiveSheet as the active one and lists two visible worksheets,
		/// so the dialog has more than one sheet to choose from.
		/// </summary>
		public class Workbook : DocumentModel {
			public InternalSheetBase ActiveSheet;
			public override InternalSheetBase GetActiveSheetCore() { return ActiveSheet; }
			public override List<string> GetVisibleWorksheetNames() { return new List<string> { "Sheet1", "Sheet2" }; }
		}
		/// <summary>
		/// A selection whose selected chart is always the chart given at construction.
		/// </summary>
		public class ChartSelection : SheetViewSelectionBase {
			readonly Chart chart;
			public ChartSelection(InternalSheetBase sheet, Chart chart) : base(sheet) { this.chart = chart; }
			public override Chart SelectedChart { get { return chart; } }
		}
		/// <summary>
		/// Command state handed to ForceExecute; its Value is always null.
		/// </summary>
		public class MoveChartState : IValueBasedCommandUIState<IMoveChartInfo>, DevExpress.Utils.Commands.ICommandUIState {
			public bool Checked { get; set; }
			public dynamic Enabled { get; set; }
			public bool Visible { get; set; }
			public dynamic Value { get { return null; } }
		}
		// The control the command reaches through its dynamic Control; it keeps the dialog's view model.
		public class Control : ISpreadsheetControl {
			public InnerSpreadsheetControl InnerControl { get; set; }
			public MoveChartViewModel Shown;
			/// <summary>
			/// Stores the view model instead of showing a form, so the test can read what the
			/// command filled in.
			/// </summary>
			public void ShowMoveChartForm(MoveChartViewModel viewModel) { Shown = viewModel; }
			/// <summary>
			/// Every other member throws NotSupportedException, so the test fails if the command
			/// uses any of them.
			/// </summary>
			void ISpreadsheetControl.BeginUpdate() { throw new NotSupportedException(); }
			void ISpreadsheetControl.EndUpdate() { throw new NotSupportedException(); }
			dynamic ISpreadsheetControl.CreateCommand(object p0) { throw new NotSupportedException(); }
			void ISpreadsheetControl.ShowAddDataSourceForm(Action<object> p0) { throw new NotSupportedException(); }
			void ISpreadsheetControl.ShowConditionalFormattingRulesManagerForm(ConditionalFormattingRulesManagerViewModel p0) { throw new NotSupportedException(); }
			void ISpreadsheetControl.ShowFormatPictureForm(FormatPictureViewModel p0) { throw new NotSupportedException(); }
			bool ISpreadsheetControl.ShowInsertHFPictureDialog(bool p0) { throw new NotSupportedException(); }
			void ISpreadsheetControl.ShowInsertSheetForm(InsertSheetViewModel p0) { throw new NotSupportedException(); }
			void ISpreadsheetControl.ShowMailMergePreviewForm() { throw new NotSupportedException(); }
			void ISpreadsheetControl.ShowNewEditConditionalFormattingRuleForm(NewConditionalFormattingRuleViewModel p0) { throw new NotSupportedException(); }
			bool ISpreadsheetControl.ShowOkCancelMessage(string p0) { throw new NotSupportedException(); }
			void ISpreadsheetControl.ShowOutlineSettingsForm(OutlineSettingsViewModel p0) { throw new NotSupportedException(); }
			void ISpreadsheetControl.ShowSelectDataMemberForm(SelectDataMemberViewModel p0) { throw new NotSupportedException(); }
			void ISpreadsheetControl.ShowSheetActivationForm(SheetActivationViewModel p0) { throw new NotSupportedException(); }
			void ISpreadsheetControl.ShowSimpleFilterForm(SimpleFilterViewModel p0) { throw new NotSupportedException(); }
			DialogResult ISpreadsheetControl.ShowSortWarningDialog() { throw new NotSupportedException(); }
			void ISpreadsheetControl.ShowTop10FilterForm(Top10FilterViewModel p0) { throw new NotSupportedException(); }
			void ISpreadsheetControl.ShowViewZoomForm(ViewZoomViewModel p0) { throw new NotSupportedException(); }
			void ISpreadsheetControl.ShowWarningMessage(string p0) { throw new NotSupportedException(); }
			bool ISpreadsheetControl.ShowYesNoMessage(string p0) { throw new NotSupportedException(); }
			dynamic ISpreadsheetControl.Document { get { throw new NotSupportedException(); } }
			InnerSpreadsheetDocumentServer ISpreadsheetControl.InnerDocumentServer { get { throw new NotSupportedException(); } }
			Rectangle ISpreadsheetControl.LayoutViewBounds { get { throw new NotSupportedException(); } }
		}

		[Fact]
		public void DialogForChartOnWorksheetPreselectsThatWorksheet() {
			InternalSheetBase sheet = new InternalSheetBase { Name = "Sheet2", SheetType = SheetType.RegularWorksheet };
			Chart chart = new Chart { DrawingObject = new DrawingObject { Sheet = sheet } };
			sheet.Selection = new ChartSelection(sheet, chart);
			Workbook workbook = new Workbook { ActiveSheet = sheet };
			// AllowShowingForms is on so the command gets as far as showing the form.
			Control control = new Control { InnerControl = new InnerSpreadsheetControl { AllowShowingForms = true, DocumentModel = workbook } };
			MoveChartCommand command = new MoveChartCommand(control) { Control = control };
			// The command's DocumentModel is non-public, so reflection sets it to the same
			// workbook the inner control holds.
			typeof(SpreadsheetCommand).GetProperty("DocumentModel", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(command, workbook);

			command.ForceExecute(new MoveChartState());

			// The chart's drawing object sits on Sheet2, so the dialog must preselect Sheet2 and
			// place the chart as an object in that sheet.
			Assert.Equal("Sheet2", control.Shown.SelectedSheetName);
			Assert.Equal(ChartPlaceType.ObjectIn, control.Shown.Place);
		}
	}

	// Sorting from an autofilter's menu on a protected sheet whose header row is locked and whose data is not.
	public class AutoFilterSortTests {
		public class Range : CellRange {
			public CellRange TopRow;
			/// <summary>
			/// Every sub-row range request returns TopRow, whatever rows are asked for, so the
			/// filter range's header is always the header range.
			/// </summary>
			public override CellRange GetSubRowRange(int first, int last) { return TopRow; }
		}
		public class Workbook : DocumentModel {
			public CellRange Unlocked;
			/// <summary>
			/// Access is granted only when the range compares equal under == to Unlocked; the
			/// header range fails and the data range passes.
			/// </summary>
			public override bool CheckRangeAccess(CellRange range) { return range == Unlocked; }
		}
		public class MergedCells {
			public bool RangeContainsMergedCellRangesOfDifferentHeight(CellRange range) { return false; }
			public bool RangeContainsMergedCellRangesOfDifferentSize(CellRange range) { return false; }
			public CellRange FindMergedCell(int column, int row) { return null; }
		}
		public class ArrayFormulaRanges {
			public bool CheckMultiCellArrayFormulasInRange(CellRange range) { return false; }
		}
		public class BoundedRanges {
			public IModelErrorInfo CanSortRange(CellRange range) { return null; }
		}
		public class Sheet {
			/// <summary>
			/// Always protected, so the command has to check range access.
			/// </summary>
			public bool IsProtected { get { return true; } }
			public AutoFilterStaticInfo AutoFilterStaticInfo;
			/// <summary>
			/// Merged cells, array formulas and bounded ranges all report no conflict, which leaves
			/// range access as the only check that can raise an error.
			/// </summary>
			public MergedCells MergedCells = new MergedCells();
			public ArrayFormulaRanges ArrayFormulaRanges = new ArrayFormulaRanges();
			public BoundedRanges BoundedRanges = new BoundedRanges();
		}
		public class SortCommand : AutoFilterSortAscendingCommand {
			public SortCommand() : base(null) { }
			/// <summary>
			/// Exposes the protected GetErrorType so the test can read the error without running
			/// the command.
			/// </summary>
			public ModelErrorType Check() { return GetErrorType(); }
		}

		[Fact]
		public void SortOfUnlockedDataUnderLockedHeaderIsAllowed() {
			Range header = new Range { TopLeft = new CellPosition() };
			Range filterRange = new Range { TopRow = header };
			CellRange data = new Range();
			// The info is created without running its constructor, and its private filter and
			// dataRange fields are set through reflection.
			AutoFilterStaticInfo info = (AutoFilterStaticInfo)FormatterServices.GetUninitializedObject(typeof(AutoFilterStaticInfo));
			typeof(AutoFilterStaticInfo).GetField("filter", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(info, new AutoFilterBase { Range = filterRange });
			typeof(AutoFilterStaticInfo).GetField("dataRange", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(info, data);
			SortCommand command = new SortCommand { ActiveSheet = new Sheet { AutoFilterStaticInfo = info }, DocumentModel = new Workbook { Unlocked = data } };

			// The locked header must not block the sort, because only the unlocked data range is
			// sorted.
			Assert.Equal(ModelErrorType.None, command.Check());
		}
	}
}
