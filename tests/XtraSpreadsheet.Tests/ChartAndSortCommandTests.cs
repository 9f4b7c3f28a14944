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
	// Sorting from an autofilter's menu on a protected sheet whose header row is locked and whose data is not.
	public class AutoFilterSortTests {
		public class Range : CellRange {
			public CellRange TopRow;
			public override CellRange GetSubRowRange(int first, int last) { return TopRow; }
		}
		public class Workbook : DocumentModel {
			public CellRange Unlocked;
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
			public bool IsProtected { get { return true; } }
			public AutoFilterStaticInfo AutoFilterStaticInfo;
			public MergedCells MergedCells = new MergedCells();
			public ArrayFormulaRanges ArrayFormulaRanges = new ArrayFormulaRanges();
			public BoundedRanges BoundedRanges = new BoundedRanges();
		}
		public class SortCommand : AutoFilterSortAscendingCommand {
			public SortCommand() : base(null) { }
			public ModelErrorType Check() { return GetErrorType(); }
		}

		[Fact]
		public void SortOfUnlockedDataUnderLockedHeaderIsAllowed() {
			Range header = new Range { TopLeft = new CellPosition() };
			Range filterRange = new Range { TopRow = header };
			CellRange data = new Range();
			AutoFilterStaticInfo info = (AutoFilterStaticInfo)FormatterServices.GetUninitializedObject(typeof(AutoFilterStaticInfo));
			typeof(AutoFilterStaticInfo).GetField("filter", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(info, new AutoFilterBase { Range = filterRange });
			typeof(AutoFilterStaticInfo).GetField("dataRange", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(info, data);
			SortCommand command = new SortCommand { ActiveSheet = new Sheet { AutoFilterStaticInfo = info }, DocumentModel = new Workbook { Unlocked = data } };

			Assert.Equal(ModelErrorType.None, command.Check());
		}
	}
}
