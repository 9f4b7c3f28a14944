/*
 * Holds the settings of one form control: thirteen yes/no flags packed into a single uint, numeric
 * and enum settings, the selected items, optional ActiveX data and image, and three formulas for a
 * macro, a linked cell and a list source range. Formula setters skip equal values and otherwise go
 * through history items whose redo and undo call the Set…Core methods. Range insert and remove
 * notifications rewrite the formulas through the same history path, and removal then recounts the
 * list rows. CopyFrom clones everything through the Core setters, so copying records no history.
 */
using System;
using System.Collections.Generic;
using DevExpress.Office;
using DevExpress.Office.Drawing;
using DevExpress.Office.History;
using DevExpress.Office.Utils;
namespace DevExpress.XtraSpreadsheet.Model {
	#region FormControlProperties
	public class FormControlProperties : ISupportsCopyFrom<FormControlProperties> {
		#region Constants
		/// <summary>
		/// Each flag owns one bit of packedValues; the masks are distinct powers of two, so flags
		/// are set and cleared independently.
		/// </summary>
		const uint MaskAutoFill = 0x1;
		const uint MaskAutoLine = 0x2;
		const uint MaskLocked = 0x4;
		const uint MaskLockedText = 0x8;
		const uint MaskAutoPict = 0x10;
		const uint MaskPrintObject = 0x20;
		const uint MaskNoThreeD = 0x40;
		const uint MaskNoThreeD2 = 0x80;
		const uint MaskFirstButton = 0x100;
		const uint MaskMultiLine = 0x200;
		const uint MaskLockAspectRatio = 0x400;
		const uint MaskDefaultSize = 0x800;
		const uint MaskDisabled = 0x1000;
		readonly DocumentModel documentModel;
		#endregion
		uint packedValues;
		ParsedExpression linkedFormula;
		ParsedExpression formulaMacro;
		ParsedExpression listItemsSourceRangeFormula;
		ActiveXControlData activeXControlData;
		public FormControlProperties(DocumentModel documentModel) {
			this.documentModel = documentModel;
			// AutoFill, AutoLine, Locked, AutoPicture and PrintObject start true and every other
			// flag false, giving packedValues 0x1|0x2|0x4|0x10|0x20 = 0x37.
			SetBooleanValue(MaskAutoFill, true);
			SetBooleanValue(MaskAutoLine, true);
			SetBooleanValue(MaskLocked, true);
			SetBooleanValue(MaskAutoPict, true);
			SetBooleanValue(MaskPrintObject, true);
			this.TextHAlign = DevExpress.Export.Xl.XlHorizontalAlignment.Left;
			this.TextVAlign = DevExpress.Export.Xl.XlVerticalAlignment.Top;
			// Backing fields are set directly; these are the values a new instance reports for
			// DropLines, Increment and DX.
			this.dropLines = 8;
			this.increment = 1;
			this.dx = 80;
			this.SelectedItems = new VmlMultiSelectedItems();
		}
		#region Properties
		public DocumentModel DocumentModel { get { return documentModel; } }
		/// <summary>
		/// Exposes the raw flag bits as an int for whole-value reads and writes; the casts keep the
		/// bits unchanged.
		/// </summary>
		protected internal int PackedValues { get { return (int)packedValues; } set { packedValues = (uint)value; } }
		public ObjectType ObjectType { get; set; }
		public CheckedState Checked { get; set; }
		int dropLines;
		public int DropLines { get { return dropLines; } set { dropLines = value; } }
		public DropStyle DropStyle { get; set; }
		int dx;
		public int DX { get { return dx; } set { dx = value; } }
		int increment;
		public int Increment { get { return increment; } set { increment = value; } }
		public int Min { get; set; }
		public int Max { get; set; }
		public int Value { get; set; }
		public VmlMultiSelectedItems SelectedItems { get; private set; }
		public int Page { get; set; }
		public int Selection { get; set; }
		public SelectionType SelectionType { get; set; }
		public DevExpress.Export.Xl.XlHorizontalAlignment TextHAlign { get; set; }
		public DevExpress.Export.Xl.XlVerticalAlignment TextVAlign { get; set; }
		public ClipboardFormat ClipboardFormat { get; set; }
		public bool AutoFill { get { return GetBooleanValue(MaskAutoFill); } set { SetBooleanValue(MaskAutoFill, value); } }
		public bool AutoLine { get { return GetBooleanValue(MaskAutoLine); } set { SetBooleanValue(MaskAutoLine, value); } }
		public bool Locked { get { return GetBooleanValue(MaskLocked); } set { SetBooleanValue(MaskLocked, value); } }
		public bool LockText { get { return GetBooleanValue(MaskLockedText); } set { SetBooleanValue(MaskLockedText, value); } }
		public bool NoThreeD { get { return GetBooleanValue(MaskNoThreeD); } set { SetBooleanValue(MaskNoThreeD, value); } }
		public bool NoThreeD2 { get { return GetBooleanValue(MaskNoThreeD2); } set { SetBooleanValue(MaskNoThreeD2, value); } }
		public bool FirstButton { get { return GetBooleanValue(MaskFirstButton); } set { SetBooleanValue(MaskFirstButton, value); } }
		public bool AutoPicture { get { return GetBooleanValue(MaskAutoPict); } set { SetBooleanValue(MaskAutoPict, value); } }
		public bool PrintObject { get { return GetBooleanValue(MaskPrintObject); } set { SetBooleanValue(MaskPrintObject, value); } }
		public bool LockAspectRatio { get { return GetBooleanValue(MaskLockAspectRatio); } set { SetBooleanValue(MaskLockAspectRatio, value); } }
		public bool DefaultSize { get { return GetBooleanValue(MaskDefaultSize); } set { SetBooleanValue(MaskDefaultSize, value); } }
		public bool Disabled { get { return GetBooleanValue(MaskDisabled); } set { SetBooleanValue(MaskDisabled, value); } }
		public bool MultiLine { get { return GetBooleanValue(MaskMultiLine); } set { SetBooleanValue(MaskMultiLine, value); } }
		public string AltText { get; set; }
		public bool HasActiveXControlData { get { return activeXControlData != null; } }
		/// <summary>
		/// Created on first read, so reading this makes HasActiveXControlData true; test that flag
		/// first to avoid creating empty data.
		/// </summary>
		public ActiveXControlData ActiveXControlData { get { return activeXControlData ?? (activeXControlData = new ActiveXControlData()); } }
		public OfficeImage Image { get; set; }
		#endregion
		#region FormulaMacro
		public ParsedExpression FormulaMacro {
			get { return formulaMacro; }
			set {
				// Both null, or equal by Equals, counts as no change, so a no-op assignment
				// records no history item.
				if ((formulaMacro == null && value == null) || (formulaMacro != null && value != null && formulaMacro.Equals(value)))
					return;
				SetFormulaMacro(value);
			}
		}
		protected internal void SetFormulaMacroCore(ParsedExpression value) {
			formulaMacro = value;
		}
		void SetFormulaMacro(ParsedExpression value) {
			// The history item captures the current and new expressions; Execute runs its redo,
			// which stores the new value through SetFormulaMacroCore, and undo later restores the
			// old one.
			FormControlPropertiesFormulaMacroHistoryItem historyItem = new FormControlPropertiesFormulaMacroHistoryItem(this, this.formulaMacro, value);
			this.DocumentModel.History.Add(historyItem);
			historyItem.Execute();
		}
		#endregion
		#region ListItemsSourceRangeFormula
		public ParsedExpression ListItemsSourceRangeFormula {
			get { return listItemsSourceRangeFormula; }
			set {
				if ((listItemsSourceRangeFormula == null && value == null) || (listItemsSourceRangeFormula != null && value != null && listItemsSourceRangeFormula.Equals(value)))
					return;
				SetListItemsSourceRangeFormula(value);
				// The list source decides how many rows there are to select, so the selected items
				// are resized after each real change.
				RefreshSelection();
			}
		}
		void SetListItemsSourceRangeFormula(ParsedExpression value) {
			FormControlPropertiesListItemsSourceRangeFormulaHistoryItem historyItem = new FormControlPropertiesListItemsSourceRangeFormulaHistoryItem(this, this.listItemsSourceRangeFormula, value);
			this.DocumentModel.History.Add(historyItem);
			historyItem.Execute();
		}
		protected internal void SetListItemsSourceRangeFormulaCore(ParsedExpression value) {
			listItemsSourceRangeFormula = value;
		}
		void RefreshSelection() {
			// With SelectionType None the selection is sized to zero whatever the source range
			// holds.
			int count = SelectionType == SelectionType.None ? 0 : CalculateSourceItemsCount();
			SelectedItems.RefreshSelection(count);
		}
		/// <summary>
		/// Counts rows of the first range the formula refers to: for A2:B6 that is 6 - 2 + 1 = 5.
		/// Further ranges and the column span are ignored; a null, token-free or range-free formula
		/// gives 0.
		/// </summary>
		protected internal int CalculateSourceItemsCount() {
			if (this.listItemsSourceRangeFormula == null || this.listItemsSourceRangeFormula.Count == 0)
				return 0;
			List<CellRangeBase> ranges = listItemsSourceRangeFormula.GetInvolvedCellRanges(DocumentModel.DataContext);
			if (ranges.Count == 0)
				return 0;
			CellRangeBase range = ranges[0];
			CellPosition bottomLeft = range.BottomLeft;
			CellPosition topLeft = range.TopLeft;
			return bottomLeft.Row - topLeft.Row + 1;
		}
		#endregion
		#region LinkedFormula
		public ParsedExpression LinkedFormula {
			get { return linkedFormula; }
			set {
				if ((linkedFormula == null && value == null) || (linkedFormula != null && value != null && linkedFormula.Equals(value)))
					return;
				SetLinkedFormula(value);
			}
		}
		void SetLinkedFormula(ParsedExpression value) {
			FormControlPropertiesLinkedFormulaHistoryItem historyItem = new FormControlPropertiesLinkedFormulaHistoryItem(this, this.linkedFormula, value);
			this.DocumentModel.History.Add(historyItem);
			historyItem.Execute();
		}
		protected internal void SetLinkedFormulaCore(ParsedExpression value) {
			linkedFormula = value;
		}
		#endregion
		/// <summary>
		/// Sets with OR and clears with AND NOT: clearing Locked on 0x37 gives 0x37 &amp; ~0x4 =
		/// 0x33, leaving other bits unchanged.
		/// </summary>
		void SetBooleanValue(uint mask, bool bitVal) {
			if (bitVal)
				packedValues |= mask;
			else
				packedValues &= ~mask;
		}
		bool GetBooleanValue(uint mask) {
			return (packedValues & mask) != 0;
		}
		#region SetSelectedItems
		/// <summary>
		/// Replaces the selection list object itself, unlike CopyFrom, which copies into the
		/// existing one.
		/// </summary>
		protected internal void SetSelectedItems(VmlMultiSelectedItems selectedItems) {
			this.SelectedItems = selectedItems;
		}
		#endregion
		protected internal void OnRangeInserting(InsertRangeNotificationContext context) {
			// Uses the history-recording setters, so formula rewrites caused by inserting cells
			// can be undone; the list source goes through its private setter, which does not run
			// the selection refresh that the public property runs.
			ReplaceFormulaIfExist(context.Visitor, formulaMacro, new Action<ParsedExpression>(SetFormulaMacro));
			ReplaceFormulaIfExist(context.Visitor, linkedFormula, new Action<ParsedExpression>(SetLinkedFormula));
			ReplaceFormulaIfExist(context.Visitor, listItemsSourceRangeFormula, new Action<ParsedExpression>(SetListItemsSourceRangeFormula));
		}
		protected internal void OnRangeRemoving(RemoveRangeNotificationContext context) {
			ReplaceFormulaIfExist(context.Visitor, formulaMacro, new Action<ParsedExpression>(SetFormulaMacro));
			ReplaceFormulaIfExist(context.Visitor, linkedFormula, new Action<ParsedExpression>(SetLinkedFormula));
			ReplaceFormulaIfExist(context.Visitor, listItemsSourceRangeFormula, new Action<ParsedExpression>(SetListItemsSourceRangeFormula));
			// After removal the source range may have lost rows, so the selected items are resized
			// to the new row count.
			RefreshSelection();
		}
		void ReplaceFormulaIfExist(ReferenceThingsRPNVisitor walker, ParsedExpression expression, Action<ParsedExpression> setter) {
			if (expression == null)
				return;
			// The visitor works on a copy, so the stored expression stays intact and serves as the
			// old value in the history item the setter records.
			ParsedExpression newExpression = expression.Clone();
			ReplaceThingsVisitorResult result = walker.Process(newExpression);
			// Unchanged formulas are left alone, so no history item is added for them.
			if (!result.FormulaChanged)
				return;
			setter(result.Expression);
		}
		#region ISupportsCopyFrom<FormControlProperties> Members
		public void CopyFrom(FormControlProperties source) {
			// Copies all flag bits at once, including Locked and PrintObject.
			this.packedValues = source.packedValues;
			this.ObjectType = source.ObjectType;
			this.Checked = source.Checked;
			this.AltText = source.AltText;
			this.TextHAlign = source.TextHAlign;
			this.TextVAlign = source.TextVAlign;
			this.ClipboardFormat = source.ClipboardFormat;
			this.Value = source.Value;
			this.Min = source.Min;
			this.Max = source.Max;
			this.Increment = source.Increment;
			this.Page = source.Page;
			this.dx = source.dx;
			this.Selection = source.Selection;
			// Formulas are cloned so the two controls do not hold the same expression object, and
			// are stored through the Core setters so copying adds nothing to history and does not
			// refresh the selection.
			this.CopyFormula(source.ListItemsSourceRangeFormula, SetListItemsSourceRangeFormulaCore);
			this.CopyFormula(source.LinkedFormula, SetLinkedFormulaCore);
			this.SelectionType = source.SelectionType;
			this.DropStyle = source.DropStyle;
			this.dropLines = source.dropLines;
			this.CopyFormula(source.FormulaMacro, SetFormulaMacroCore);
			// Copies into the existing selection list rather than replacing it.
			this.SelectedItems.CopyFrom(source.SelectedItems);
			// A source without ActiveX data clears this one's, keeping HasActiveXControlData equal
			// to the source's.
			if (source.HasActiveXControlData)
				this.ActiveXControlData.CopyFrom(source.ActiveXControlData);
			else
				this.activeXControlData = null;
			CopyImage(source.Image);
		}
		void CopyImage(OfficeImage source) {
			// The image is cloned into this instance's document model; a null source leaves no
			// image.
			this.Image = source != null ? source.Clone(this.documentModel) : null;
		}
		void CopyFormula(ParsedExpression source, Action<ParsedExpression> setter) {
			ParsedExpression clone = source != null ? source.Clone() : null;
			setter(clone);
		}
		#endregion
	}
	#endregion
}
