/*
 * Holds the client settings of a VML shape on a sheet, such as a comment note or a form control.
 * It keeps sixteen on/off options packed into one integer, the anchor and cell position, the
 * control's numeric values and four formulas. Setting a formula through its property records a
 * workbook history item, while the Core setters assign the field directly and serve CopyFrom.
 * Range insert and remove notifications run each stored formula through the supplied visitor and
 * record only the formulas that change. After a removal, selected list items beyond the new list
 * length are dropped.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Diagnostics;
using DevExpress.Office;
using DevExpress.Office.History;
using DevExpress.XtraSpreadsheet.Model.History;
using DevExpress.Utils;
using DevExpress.Export.Xl;

#endregion

namespace DevExpress.XtraSpreadsheet.Model {
	public class VmlClientData  {
		#region Constants

		/// <summary>
		/// Each mask is one distinct bit of packedValues, bits 0 through 15, so a new flag needs
		/// the next free bit, 1 &lt;&lt; 16.
		/// </summary>
		const uint MaskAutoFill         = 1;
		const uint MaskAutoLine         = 1 << 1;
		const uint MaskLocked           = 1 << 2;
		const uint MaskLockedText       = 1 << 3;
		const uint MaskVisible          = 1 << 4;
		const uint MaskMoveWithCells    = 1 << 5;
		const uint MaskSizeWithCells    = 1 << 6;
		const uint MaskLockAspectRatio  = 1 << 7;
		const uint MaskCameraTool       = 1 << 8;
		const uint MaskPrintObject      = 1 << 9;
		const uint MaskNoThreeD         = 1 << 10;
		const uint MaskNoThreeD2        = 1 << 11;
		const uint MaskFirstButton      = 1 << 12;
		const uint MaskMapOCX           = 1 << 13;
		const uint MaskAutoPict         = 1 << 14;
		const uint MaskDisabled         = 1 << 15;
		#endregion
		readonly InternalSheetBase sheet;
		/// <summary>
		/// Changed one bit at a time through GetBooleanValue and SetBooleanValue; PackedValues and
		/// CopyFrom move all bits at once.
		/// </summary>
		uint packedValues;
		VmlAnchorData anchor;
		/// <summary>
		/// Row and column start at -1 and are set together with the anchor by SetReference, which
		/// reads them as the previous cell.
		/// </summary>
		int row;
		int column;
		VmlObjectType objectType;
		ParsedExpression cameraPictureFormula;
		ClipboardFormat clipboardFormat;
		VmlCheckedState checkedState;
		int dropLines;
		VmlDropStyle dropStyle;
		int dx;
		ParsedExpression linkedFormula;
		ParsedExpression formulaMacro;
		ParsedExpression listItemsSourceRangeFormula;
		int increment;
		int min;
		int max;
		VmlMultiSelectedItems selectedItems;
		int page;
		int selection;
		VmlSelectionType selectionType;
		XlHorizontalAlignment textHAlign;
		XlVerticalAlignment textVAlign;
		int val;
		#region VmlClientData
		public VmlClientData(InternalSheetBase sheet) {
			Guard.ArgumentNotNull(sheet, "worksheet");
			this.sheet = sheet;
			this.anchor = new VmlAnchorData(sheet);
			// The literal 1 has the same value as MaskAutoFill, so this turns AutoFill on.
			SetBooleanValue(1, true);
			SetBooleanValue(MaskAutoLine, true);
			SetBooleanValue(MaskLocked, true);
			SetBooleanValue(MaskLockedText, true);
			SetBooleanValue(MaskDisabled, false);
			SetBooleanValue(MaskVisible, false);
			this.objectType = VmlObjectType.Note;
			this.column = -1;
			this.row = -1;
			this.textHAlign = XlHorizontalAlignment.Left;
			this.textVAlign = XlVerticalAlignment.Top;
			// These write the bits directly rather than going through the properties, so the
			// anchor built above keeps its own flags. Because the getters prefer the anchor, these
			// bits only show once Anchor is set to null.
			SetBooleanValue(MaskMoveWithCells, true);
			SetBooleanValue(MaskSizeWithCells, true);
			SetBooleanValue(MaskPrintObject, true);
			dropLines = 1;
			this.selectedItems = new VmlMultiSelectedItems();
		}
		#endregion #VmlClientData
		#region Properties
		/// <summary>
		/// The as cast gives null when the sheet is not a Worksheet; CopyAnchor and
		/// CalculateSourceItemsCount read the sheet id and data context through this property.
		/// </summary>
		public Worksheet Worksheet { get { return sheet as Worksheet; } }
		public InternalSheetBase Sheet { get { return sheet; } }
		/// <summary>
		/// The cast to int keeps every bit, since only bits 0 to 15 are used, so a value read here
		/// and written back restores the same flags.
		/// </summary>
		protected internal int PackedValues { get { return (int)packedValues; } set { packedValues = (uint)value; } }
		public VmlAnchorData Anchor {
			get { return anchor; }
			set {
				// The flags are read through the getters before the swap, so they come from the
				// outgoing anchor, or from the bits when it is null. They are then pushed onto the
				// new anchor, so replacing the anchor keeps all three flags. A null value is
				// stored as it is, and the getters then fall back to the bits.
				bool moveWithCells = MoveWithCells;
				bool sizeWithCells = SizeWithCells;
				bool lockAspectRatio = LockAspectRatio;
				this.anchor = value;
				if (anchor == null)
					return;
				anchor.MoveWithCells = moveWithCells;
				anchor.SizeWithCells = sizeWithCells;
				anchor.LockAspectRatio = lockAspectRatio;
			}
		}
		public bool AutoFill { get { return GetBooleanValue(MaskAutoFill); } set { SetBooleanValue(MaskAutoFill, value); } } 
		public bool AutoLine { get { return GetBooleanValue(MaskAutoLine); } set { SetBooleanValue(MaskAutoLine, value); } }
		/// <summary>
		/// Setting Row or Column here does not move the anchor; SetReference updates both.
		/// </summary>
		public int Row { get { return row; } set { row = value; } }
		public int Column { get { return column; } set { column = value; } }
		public VmlObjectType ObjectType { get { return objectType; } set { objectType = value; } }
		public bool Locked { get { return GetBooleanValue(MaskLocked); } set { SetBooleanValue(MaskLocked, value); } }
		public bool LockText { get { return GetBooleanValue(MaskLockedText); } set { SetBooleanValue(MaskLockedText, value); } }
		public bool Visible { get { return GetBooleanValue(MaskVisible); } set { SetBooleanValue(MaskVisible, value); } }
		public bool Disabled { get { return GetBooleanValue(MaskDisabled); } set { SetBooleanValue(MaskDisabled, value); } }
		/// <summary>
		/// The anchor's flag wins when an anchor exists. The setter writes both the bit and the
		/// anchor, so the value still holds if the anchor is later set to null.
		/// </summary>
		public bool MoveWithCells {
			get { if (anchor != null) return anchor.MoveWithCells; else return GetBooleanValue(MaskMoveWithCells); }
			set {
				SetBooleanValue(MaskMoveWithCells, value);
				if (Anchor != null)
					Anchor.MoveWithCells = value;
			}
		}
		/// <summary>
		/// Stored in two places, like MoveWithCells.
		/// </summary>
		public bool SizeWithCells {
			get { if (anchor != null) return anchor.SizeWithCells; else return GetBooleanValue(MaskSizeWithCells); }
			set {
				SetBooleanValue(MaskSizeWithCells, value);
				if (Anchor != null)
					Anchor.SizeWithCells = value;
			}
		}
		public XlHorizontalAlignment TextHAlign { get { return textHAlign; } set { textHAlign = value; } }	   
		public XlVerticalAlignment TextVAlign { get { return textVAlign; } set { textVAlign = value; } }
		/// <summary>
		/// Stored in two places, like MoveWithCells.
		/// </summary>
		public bool LockAspectRatio {
			get { if (anchor != null) return anchor.LockAspectRatio; else return GetBooleanValue(MaskLockAspectRatio); }
			set {
				SetBooleanValue(MaskLockAspectRatio, value);
				if (anchor != null)
					anchor.LockAspectRatio = value;
			}
		}
		public bool CameraTool { get { return GetBooleanValue(MaskCameraTool); } set { SetBooleanValue(MaskCameraTool, value); } }
		public ParsedExpression CameraPictureFormula { 
			get { return cameraPictureFormula; } 
			set {
				// Nothing is recorded when both values are null or Equals reports them equal. Any
				// other change goes through SetCameraPictureFormula and becomes a history entry.
				if ((cameraPictureFormula == null && value == null) || (cameraPictureFormula != null && value != null && cameraPictureFormula.Equals(value)))
					return;
				SetCameraPictureFormula(value);
			} 
		}
		public ClipboardFormat ClipboardFormat { get { return clipboardFormat; } set { clipboardFormat = value; } }
		public bool PrintObject { get { return GetBooleanValue(MaskPrintObject); } set { SetBooleanValue(MaskPrintObject, value); } }
		public int Val { get { return val; } set { val = value; } }
		public int Min { get { return min; } set { min = value; } }
		public int Max { get { return max; } set { max = value; } }
		public int Increment { get { return increment; } set { increment = value; } }
		public int Page { get { return page; } set { page = value; } }
		public int DX { get { return dx; } set { dx = value; } }
		public ParsedExpression ListItemsSourceRangeFormula { 
			get { return listItemsSourceRangeFormula; } 
			set {
				// Same equality shortcut as CameraPictureFormula.
				if ((listItemsSourceRangeFormula == null && value == null) || (listItemsSourceRangeFormula != null && value != null && listItemsSourceRangeFormula.Equals(value)))
					return;
				SetListItemsSourceRangeFormula(value);
				// A new list source can have fewer rows, so selected entries past its row count
				// are dropped here.
				RefreshSelection();
			} 
		}
		public ParsedExpression LinkedFormula { 
			get { return linkedFormula; } 
			set {
				// Same equality shortcut as CameraPictureFormula.
				if ((linkedFormula == null && value == null) || (linkedFormula != null && value != null && linkedFormula.Equals(value)))
					return;
				SetLinkedFormula(value);
			} 
		}
		public ParsedExpression FormulaMacro { 
			get { return formulaMacro; } 
			set {
				// Same equality shortcut as CameraPictureFormula.
				if ((formulaMacro == null && value == null) || (formulaMacro != null && value != null && formulaMacro.Equals(value)))
					return;
				SetFormulaMacro(value);
			} 
		}
		/// <summary>
		/// Assigns the field without a history entry; CopyFrom uses this path.
		/// </summary>
		protected internal void SetFormulaMacroCore(ParsedExpression value) {
			this.formulaMacro = value;
		}
		/// <summary>
		/// The history item is built with the current and the new macro formula. OnRangeInserting
		/// and OnRangeRemoving pass this method as their setter, so formulas rewritten by the
		/// visitor are recorded too.
		/// </summary>
		void SetFormulaMacro(ParsedExpression value) {
			VmlClientDataFormulaMacroChangedHistoryItem historyItem = new VmlClientDataFormulaMacroChangedHistoryItem(this, this.formulaMacro, value);
			Sheet.Workbook.History.Add(historyItem);
			historyItem.Execute();
		}
		public int Selection { get { return selection; } set { selection = value; } }
		public VmlSelectionType SelectionType { get { return selectionType; } set { selectionType = value; } }
		public VmlDropStyle DropStyle { get { return dropStyle; } set { dropStyle = value; } }
		public int DropLines { get { return dropLines; } set { dropLines = value; } }
		public bool NoThreeD { get { return GetBooleanValue(MaskNoThreeD); } set { SetBooleanValue(MaskNoThreeD, value); } }
		public bool NoThreeD2 { get { return GetBooleanValue(MaskNoThreeD2); } set { SetBooleanValue(MaskNoThreeD2, value); } }
		public bool FirstButton { get { return GetBooleanValue(MaskFirstButton); } set { SetBooleanValue(MaskFirstButton, value); } }
		public VmlCheckedState Checked { get { return checkedState; } set { checkedState = value; } }
		public VmlMultiSelectedItems SelectedItems { get { return selectedItems; } set { selectedItems = value; } }
		public bool MapOCX { get { return GetBooleanValue(MaskMapOCX); } set { SetBooleanValue(MaskMapOCX, value); } }
		public bool AutoPicture { get { return GetBooleanValue(MaskAutoPict); } set { SetBooleanValue(MaskAutoPict, value); } }
		#endregion
		#region CopyFrom
		/// <summary>
		/// Formulas are cloned and stored through the Core setters, so copying makes no history
		/// entries and the two objects share no expression instance.
		/// </summary>
		public void CopyFrom(VmlClientData source) {
			CopyAnchor(source.Anchor);
			// Overwrites the flags after CopyAnchor; MoveWithCells and related getters read the
			// newly built anchor, so its flags are then taken from the source.
			packedValues = source.packedValues;
			this.MoveWithCells = source.MoveWithCells;
			this.SizeWithCells = source.SizeWithCells;
			this.LockAspectRatio = source.LockAspectRatio;
			this.Row = source.Row;
			this.Column = source.Column;
			this.ObjectType = source.ObjectType;
			this.TextHAlign = source.TextHAlign;
			this.TextVAlign = source.TextVAlign;
			CopyFormula(source.cameraPictureFormula, SetCameraPictureFormulaCore);
			this.clipboardFormat = source.ClipboardFormat;
			this.Val = source.Val;
			this.Min = source.Min;
			this.Max = source.Max;
			this.Increment = source.Increment;
			this.Page = source.Page;
			this.DX = source.DX;
			this.Selection = source.Selection;
			CopyFormula(source.ListItemsSourceRangeFormula, SetListItemsSourceRangeFormulaCore);
			CopyFormula(source.LinkedFormula, SetLinkedFormulaCore);
			this.SelectionType = source.SelectionType;
			this.DropStyle = source.DropStyle;
			this.DropLines = source.DropLines;
			CopyFormula(source.FormulaMacro, SetFormulaMacroCore);
			// SelectedItems.CopyFrom clears first, so the existing entries are replaced rather
			// than merged.
			this.SelectedItems.CopyFrom(source.SelectedItems);
		}

		/// <summary>
		/// A null source passes null to the setter, clearing the target formula.
		/// </summary>
		void CopyFormula(ParsedExpression source, Action<ParsedExpression> setter) {
			ParsedExpression value = source != null ? source.Clone() : null;
			setter(value);
		}
		/// <summary>
		/// Assigning through the Anchor property carries this object's current flags onto the new
		/// anchor before the From and To corners are copied. The sheet id passed with both corners
		/// is read from this object's Worksheet.
		/// </summary>
		void CopyAnchor(VmlAnchorData sourceData) {
			Anchor = new VmlAnchorData(Sheet);
			AnchorPoint fromAnchorPoint = sourceData.From;
			AnchorPoint toAnchorPoint = sourceData.To;
			int sourceSheetId = Worksheet.SheetId;
			anchor.SetFrom(sourceSheetId, fromAnchorPoint.Col, fromAnchorPoint.ColOffset, fromAnchorPoint.Row, fromAnchorPoint.RowOffset);
			anchor.SetTo(sourceSheetId, toAnchorPoint.Col, toAnchorPoint.ColOffset, toAnchorPoint.Row, toAnchorPoint.RowOffset);
		}
		#endregion
		#region SetReference
		/// <summary>
		/// The old position has to be taken from column and row before they are overwritten below.
		/// On the first call it is (-1, -1), set by the constructor.
		/// </summary>
		internal void SetReference(CellPosition position, bool useDefaultOffsets) {
			CommentAnchorCalculator calculator = new CommentAnchorCalculator(this.anchor);
			calculator.OldPosition = new CellPosition(column, row);
			calculator.UseDefaultOffsets = useDefaultOffsets;
			calculator.SetReference(position);
			column = position.Column;
			row = position.Row;
		}
		#endregion
		#region Notifications
		#region SetCameraPictureFormula
		/// <summary>
		/// Same history pattern as SetFormulaMacro.
		/// </summary>
		void SetCameraPictureFormula(ParsedExpression value) {
			VmlClientDataCameraPictureFormulaChangedHistoryItem historyItem = new VmlClientDataCameraPictureFormulaChangedHistoryItem(this, this.cameraPictureFormula, value);
			Sheet.Workbook.History.Add(historyItem);
			historyItem.Execute();
		}
		#endregion
		#region SetListItemsSourceRangeFormula
		void SetListItemsSourceRangeFormula(ParsedExpression value) {
			VmlClientDataListItemsSourceRangeFormulaChangedHistoryItem historyItem = new VmlClientDataListItemsSourceRangeFormulaChangedHistoryItem(this, this.listItemsSourceRangeFormula, value);
			Sheet.Workbook.History.Add(historyItem);
			historyItem.Execute();
		}
		protected internal void SetListItemsSourceRangeFormulaCore(ParsedExpression value) {
			this.listItemsSourceRangeFormula = value;
		}
		#endregion
		#region SetLinkedFormula
		void SetLinkedFormula(ParsedExpression value) {
			VmlClientDataLinkedFormulaChangedHistoryItem historyItem = new VmlClientDataLinkedFormulaChangedHistoryItem(this, this.linkedFormula, value);
			Sheet.Workbook.History.Add(historyItem);
			historyItem.Execute();
		}
		protected internal void SetLinkedFormulaCore(ParsedExpression value) {
			this.linkedFormula = value;
		}
		#endregion
		/// <summary>
		/// Expects cameraPictureFormula to be non-null, which both callers check first. The visitor
		/// works on a clone, so the stored expression is untouched when nothing changes, and a
		/// history item is made only when FormulaChanged is set.
		/// </summary>
		void ReplaceCameraPictureFormula(ReferenceThingsRPNVisitor walker) {
			ParsedExpression cloned = cameraPictureFormula.Clone();
			ReplaceThingsVisitorResult result = walker.Process(cloned);
			if (!result.FormulaChanged)
				return;
			SetCameraPictureFormula(result.Expression);
		}
		/// <summary>
		/// A null expression is skipped. Callers pass the history-recording Set methods as the
		/// setter, so a rewritten formula can be undone. For the list source this bypasses the
		/// property, so RefreshSelection does not run here.
		/// </summary>
		void ReplaceFormulaIfExist(ReferenceThingsRPNVisitor walker, ParsedExpression expression, Action<ParsedExpression> setter) {
			if (expression == null)
				return;
			ParsedExpression cloned = expression.Clone();
			ReplaceThingsVisitorResult result = walker.Process(cloned);
			if (!result.FormulaChanged)
				return;
			setter(result.Expression);
		}
		protected internal void SetCameraPictureFormulaCore(ParsedExpression value) {
			this.cameraPictureFormula = value;
		}
		protected internal void OnRangeInserting(InsertRangeNotificationContext context) {
			// In this method the anchor is adjusted only when a camera picture formula exists.
			if (cameraPictureFormula != null) {
				ReplaceCameraPictureFormula(context.Visitor);
				anchor.OnRangeInserting(context);
			}
			ReplaceFormulaIfExist(context.Visitor, formulaMacro, SetFormulaMacro);
			ReplaceFormulaIfExist(context.Visitor, linkedFormula, SetLinkedFormula);
			ReplaceFormulaIfExist(context.Visitor, listItemsSourceRangeFormula, SetListItemsSourceRangeFormula);
		}
		protected internal void OnRangeRemoving(RemoveRangeNotificationContext context) {
			if (cameraPictureFormula != null) {
				ReplaceCameraPictureFormula(context.Visitor);
				anchor.OnRangeRemoving(context);
			}
			ReplaceFormulaIfExist(context.Visitor, formulaMacro, SetFormulaMacro);
			ReplaceFormulaIfExist(context.Visitor, linkedFormula, SetLinkedFormula);
			ReplaceFormulaIfExist(context.Visitor, listItemsSourceRangeFormula, SetListItemsSourceRangeFormula);
			// Only the removal path trims the selection, because removing cells can shorten the
			// range that CalculateSourceItemsCount measures.
			RefreshSelection();
		}
		#endregion
		/// <summary>
		/// Single selection uses a count of 0, which drops every positive entry. Other types keep
		/// entries up to the list source's row count. Example: a source spanning 4 rows with
		/// SelectedItems [2, 5, 4] leaves [2, 4].
		/// </summary>
		void RefreshSelection() {
			int itemsCount = (SelectionType == VmlSelectionType.Single) ? 0 : CalculateSourceItemsCount();
			SelectedItems.RefreshSelection(itemsCount);
		}
		/// <summary>
		/// Example: packedValues 0b0101 cleared with MaskLocked (0b0100) gives 0b0001; setting it
		/// again gives 0b0101.
		/// </summary>
		void SetBooleanValue(uint mask, bool bitVal) {
			if (bitVal)
				this.packedValues |= mask;
			else
				this.packedValues &= ~mask;
		}
		bool GetBooleanValue(uint mask) {
			return (packedValues & mask) != 0;
		}
		/// <summary>
		/// Counts the rows of the first range the formula refers to and ignores its columns and any
		/// further ranges. A null or empty formula, or one with no ranges, gives 0. Example:
		/// TopLeft row 2 and BottomLeft row 6 give 6 - 2 + 1 = 5.
		/// </summary>
		protected internal int CalculateSourceItemsCount() {
			if (listItemsSourceRangeFormula == null || listItemsSourceRangeFormula.Count == 0)
				return 0;
			List<CellRangeBase> involvedCells = listItemsSourceRangeFormula.GetInvolvedCellRanges(Worksheet.DataContext);
			if (involvedCells.Count == 0)
				return 0;
			CellRangeBase itemsCellRange = involvedCells[0];
			return itemsCellRange.BottomLeft.Row - itemsCellRange.TopLeft.Row + 1;
		}
	}
	#region VmlMultiSelectedItems
	/// <summary>
	/// A list of selected item numbers that converts to and from a comma-separated string.
	/// </summary>
	public class VmlMultiSelectedItems : List<int>, ISupportsCopyFrom<VmlMultiSelectedItems> {
		#region FromString
		public static VmlMultiSelectedItems FromString(string value) {
			VmlMultiSelectedItems collection = new VmlMultiSelectedItems();
			// Commas, spaces and line feeds all separate entries, and empty pieces are dropped.
			// Pieces that do not parse as Int32 are skipped without error, so "1, 3,x\n5" gives
			// [1, 3, 5].
			string[] str = value.Split(new char[] { ',', ' ', '\n' }, StringSplitOptions.RemoveEmptyEntries);
			foreach (string item in str) {
				int selected;
				if (Int32.TryParse(item, out selected))
					collection.Add(selected);
			}
			return collection;
		}
		#endregion

		/// <summary>
		/// A null source leaves the list empty.
		/// </summary>
		public void CopyFrom(VmlMultiSelectedItems value) {
			Clear();
			if (value == null)
				return;
			AddRange(value);
		}
		public override string ToString() {
			// [1, 3, 5] becomes "1, 3, 5", which FromString reads back to the same list.
			return String.Join(", ", this);
		}
		#region RefreshSelection
		/// <summary>
		/// Walks from the end so RemoveAt does not shift entries that are not yet checked. Entries
		/// equal to itemsCount are kept.
		/// </summary>
		protected internal void RefreshSelection(int itemsCount) {
			for (int i = Count - 1; i >= 0; i--)
				if (this[i] > itemsCount)
					RemoveAt(i);
		}
		#endregion
	}
	#endregion
}
