// Stand-in for namespace DevExpress.XtraSpreadsheet.Commands.Selection (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.XtraSpreadsheet.Commands.Selection {
	public partial class ActiveCell {
		public ActiveCell() { }
		public static dynamic Column { get; set; }
		public static dynamic Row { get; set; }
	}
	public partial class ExpandActiveRangeDown {
		public ExpandActiveRangeDown() { }
	}
	public partial class ExpandActiveRangeUp {
		public ExpandActiveRangeUp() { }
	}
	public partial class ExpandDown {
		public ExpandDown() { }
	}
	public partial class ExpandDownToDataEdge {
		public ExpandDownToDataEdge() { }
	}
	public partial class ExpandLeft {
		public ExpandLeft() { }
	}
	public partial class ExpandLeftToDataEdge {
		public ExpandLeftToDataEdge() { }
	}
	public partial class ExpandRight {
		public ExpandRight() { }
	}
	public partial class ExpandRightToDataEdge {
		public ExpandRightToDataEdge() { }
	}
	public partial class ExpandToLastUsedCell {
		public ExpandToLastUsedCell() { }
	}
	public partial class ExpandToLeftColumn {
		public ExpandToLeftColumn() { }
	}
	public partial class ExpandToTopLeftCell {
		public ExpandToTopLeftCell() { }
	}
	public partial class ExpandUp {
		public ExpandUp() { }
	}
	public partial class ExpandUpToDataEdge {
		public ExpandUpToDataEdge() { }
	}
	public partial class MoveActiveCellDown {
		public MoveActiveCellDown() { }
	}
	public partial class MoveActiveCellLeft {
		public MoveActiveCellLeft() { }
	}
	public partial class MoveActiveCellRight {
		public MoveActiveCellRight() { }
	}
	public partial class MoveActiveCellToNextCorner {
		public MoveActiveCellToNextCorner() { }
	}
	public partial class MoveActiveCellUp {
		public MoveActiveCellUp() { }
	}
	public partial class MoveDown {
		public MoveDown() { }
	}
	public partial class MoveDownToDataEdge {
		public MoveDownToDataEdge() { }
	}
	public partial class MoveLeft {
		public MoveLeft() { }
	}
	public partial class SelectedRanges {
		public SelectedRanges() { }
	}
	public partial class SetSelectedRanges {
		public SetSelectedRanges() { }
	}
}
