/*
 * Models a what-if scenario: a named set of input cells with a user, a comment and hidden/locked
 * flags. Each setter first compares the new value with the current one. If it differs, the setter
 * builds a history item holding the old and new value and a Core setter as callback, adds the item
 * to the document history, then executes it, so undo and redo change state through the Core
 * methods. Boolean flags share one byte per object and are recorded as whole-byte history items.
 * OnRangeInserting and OnRangeRemoving keep input cell references in step with inserted or removed
 * ranges by passing each reference through the notification's visitor.
 */
using System;
using DevExpress.Office;
using DevExpress.Office.History;
using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet.Model.History;
using DevExpress.XtraSpreadsheet.Utils;
namespace DevExpress.XtraSpreadsheet.Model {
	#region Scenario
	public class Scenario {
		/// <summary>
		/// Bit 0 of packedValues holds Hidden and bit 1 holds Locked.
		/// </summary>
		const byte maskHidden = 0x1;
		const byte maskLocked = 0x2;
		readonly DocumentModel documentModel;
		readonly InputCellCollection inputCells;
		string comment;
		string user;
		string name;
		byte packedValues;
		public Scenario(DocumentModel documentModel, string name) {
			this.documentModel = documentModel;
			this.inputCells = new InputCellCollection(documentModel);
			this.name = name;
		}
		public int Count { get { return inputCells.Count; } }
		public InputCellCollection InputCells { get { return inputCells; } }
		public bool Hidden {
			get { return PackedValues.GetBoolBitValue(packedValues, maskHidden); }
			set {
				// XOR is true only when the value differs, so setting the current value adds no
				// history item.
				if (Hidden ^ value)
					SetHidden(value);
			}
		}
		public bool Locked {
			get { return PackedValues.GetBoolBitValue(packedValues, maskLocked); }
			set {
				if (Locked ^ value)
					SetLocked(value);
			}
		}
		public string Name {
			get { return name; }
			set {
				SetName(value);
			}
		}
		void SetName(string value) {
			// The comparison is case-sensitive, so a rename that only changes case is still
			// recorded; two nulls compare equal and return early.
			if (String.Compare(value, Name, false) == 0)
				return;
			ActionStringHistoryItem item = new ActionStringHistoryItem(documentModel, Name, value, SetNameCore);
			documentModel.History.Add(item);
			item.Execute();
		}
		protected internal void SetNameCore(string value) {
			name = value;
		}
		public string User {
			get { return user; }
			set {
				SetUser(value);
			}
		}
		void SetUser(string value) {
			if (String.Compare(value, User, false) == 0)
				return;
			ActionStringHistoryItem item = new ActionStringHistoryItem(documentModel, User, value, SetUserCore);
			documentModel.History.Add(item);
			item.Execute();
		}
		protected internal void SetUserCore(string value) {
			user = value;
		}
		public string Comment {
			get { return comment; }
			set {
				SetComment(value);
			}
		}
		void SetComment(string value) {
			if (String.Compare(value, Comment, false) == 0)
				return;
			ActionStringHistoryItem item = new ActionStringHistoryItem(documentModel, Comment, value, SetCommentCore);
			documentModel.History.Add(item);
			item.Execute();
		}
		protected internal void SetCommentCore(string value) {
			comment = value;
		}
		protected internal void SetLockedCore(bool value) {
			PackedValues.SetBoolBitValue(ref packedValues, maskLocked, value);
		}
		protected internal void SetHiddenCore(bool value) {
			PackedValues.SetBoolBitValue(ref packedValues, maskHidden, value);
		}
		void SetHidden(bool value) {
			// Only the hidden bit changes; with packedValues 0x2 (locked), setting Hidden to true
			// records old 0x2 and new 0x3.
			byte oldValue = packedValues;
			this.packedValues = CreateNewPValueBool(maskHidden, value);
			HistoryPack(oldValue, packedValues);
		}
		void SetLocked(bool value) {
			byte oldValue = packedValues;
			this.packedValues = CreateNewPValueBool(maskLocked, value);
			HistoryPack(oldValue, packedValues);
		}
		protected internal void SetPackValueCore(byte value) {
			packedValues = value;
		}
		byte CreateNewPValueBool(byte mask, bool value) {
			byte newPackedValues = packedValues;
			PackedValues.SetBoolBitValue(ref newPackedValues, mask, value);
			return newPackedValues;
		}
		void HistoryPack(byte oldValue, byte newValue) {
			ActionByteHistoryItem item = new ActionByteHistoryItem(documentModel, oldValue, this.packedValues, SetPackValueCore);
			documentModel.History.Add(item);
			item.Execute();
		}
		/// <summary>
		/// Each reference is wrapped as a reference token and shifted by the visitor, and the first
		/// token of the result gives the new position. The setter is called only on a change, so
		/// unmoved cells add no history.
		/// </summary>
		public void OnRangeInserting(InsertRangeNotificationContext notificationContext) {
			RemovedDefaultRPNVisitor visitor = notificationContext.Visitor;
			WorkbookDataContext context = notificationContext.Range.Worksheet.Workbook.DataContext;
			foreach (InputCell inputCell in this.InputCells) {
				ParsedThingRef refThing = new ParsedThingRef(inputCell.Reference);
				ReplaceThingsVisitorResult result = visitor.ProcessRefCalledOutside(refThing);
				ParsedThingRef rfResult = result.Expression[0] as ParsedThingRef;
				if (!Object.Equals(rfResult.Position, inputCell.Reference))
					inputCell.Reference = rfResult.Position;
			}
		}
		public void OnRangeRemoving(RemoveRangeNotificationContext notificationContext) {
			RemovedDefaultRPNVisitor visitor = notificationContext.Visitor;
			// Walks backwards so RemoveAt does not shift cells that are still to be visited. Cells
			// inside the removed range are dropped, and the others are moved only when the
			// visitor's result is a valid formula.
			for (int i = InputCells.Count - 1; i >= 0; i--) {
				CellPosition cellPosition = InputCells[i].Reference;
				if (notificationContext.Range.ContainsCell(cellPosition.Column, cellPosition.Row)) {
					this.InputCells.RemoveAt(i);
					continue;
				}
				ParsedThingRef refThing = new ParsedThingRef(cellPosition);
				ReplaceThingsVisitorResult result = visitor.ProcessRefCalledOutside(refThing);
				ParsedThingRef rfResult = result.Expression[0] as ParsedThingRef;
				if (result.IsValidFormula && !Object.Equals(rfResult.Position, cellPosition))
					InputCells[i].Reference = rfResult.Position;
			}
		}
	}
	#endregion
	#region InputCell
	/// <summary>
	/// Holds one scenario input cell: its position, its default value text, a number format index
	/// and Deleted/Undone flags packed in a byte, all changed through undoable history items.
	/// </summary>
	public class InputCell : IEquatable<InputCell> {
		const byte maskDeleted = 0x1;
		const byte maskUndone = 0x2;
		readonly DocumentModel documentModel;
		CellPosition reference;
		int numberFormatIndex;
		string defaultValue;
		byte packedValues;
		public InputCell(DocumentModel documentModel, CellPosition reference) {
			this.documentModel = documentModel;
			// A new cell starts with format index -1 and an empty default value.
			this.numberFormatIndex = -1;
			this.defaultValue = String.Empty;
			this.reference = reference;
		}
		public string DefaultValue {
			get { return defaultValue; }
			set { SetDefaultValue(value); }
		}
		void SetDefaultValue(string value) {
			if (String.Compare(value, DefaultValue, false) == 0)
				return;
			ActionStringHistoryItem item = new ActionStringHistoryItem(DocumentModel, DefaultValue, value, SetDefaultValueCore);
			DocumentModel.History.Add(item);
			item.Execute();
		}
		protected internal void SetDefaultValueCore(string value) {
			defaultValue = value;
		}
		public int NumberFormatIndex {
			get { return numberFormatIndex; }
			set { SetNumberFormatIndex(value); }
		}
		void SetNumberFormatIndex(int value) {
			if (NumberFormatIndex == value)
				return;
			ActionIntHistoryItem item = new ActionIntHistoryItem(DocumentModel, NumberFormatIndex, value, SetNumberFormatIndexCore);
			DocumentModel.History.Add(item);
			item.Execute();
		}
		protected internal void SetNumberFormatIndexCore(int value) {
			numberFormatIndex = value;
		}
		public CellPosition Reference {
			get { return reference; }
			set { SetReference(value); }
		}
		void SetReference(CellPosition value) {
			// Positions are compared with EqualsPosition, and an unchanged position adds no
			// history item.
			if (Reference.EqualsPosition(value))
				return;
			ScenarioInputCellReferenceHistoryItem item = new ScenarioInputCellReferenceHistoryItem(this, Reference, value);
			DocumentModel.History.Add(item);
			item.Execute();
		}
		protected internal void SetReferenceCore(CellPosition value) {
			reference = value;
		}
		public bool Deleted {
			get { return PackedValues.GetBoolBitValue(packedValues, maskDeleted); }
			set {
				if (Deleted ^ value)
					SetDeleted(value);
			}
		}
		public bool Undone {
			get { return PackedValues.GetBoolBitValue(packedValues, maskUndone); }
			set {
				if (Undone ^ value)
					SetUndone(value);
			}
		}
		public DocumentModel DocumentModel { get { return documentModel; } }
		public override int GetHashCode() {
			return base.GetHashCode();
		}
		/// <summary>
		/// Two cells are equal when position, default value (case-sensitive), flags byte and format
		/// index all match; the document model is not compared.
		/// </summary>
		public bool Equals(InputCell other) {
			if (other == null)
				return false;
			if (!reference.EqualsPosition(other.reference))
				return false;
			if (!defaultValue.Equals(other.defaultValue))
				return false;
			if (packedValues != other.packedValues)
				return false;
			if (numberFormatIndex != other.numberFormatIndex)
				return false;
			return true;
		}
		public override bool Equals(object other) {
			InputCell inputCell = other as InputCell;
			if (inputCell == null) return false;
			return Equals(inputCell);
		}
		protected internal void SetUndoneCore(bool value) {
			PackedValues.SetBoolBitValue(ref packedValues, maskUndone, value);
		}
		protected internal void SetDeletedCore(bool value) {
			PackedValues.SetBoolBitValue(ref packedValues, maskDeleted, value);
		}
		/// <summary>
		/// Unlike the Deleted property, this public method does not check for a change and always
		/// records a history item.
		/// </summary>
		public void SetDeleted(bool value) {
			byte oldValue = packedValues;
			this.packedValues = CreateNewPValueBool(maskDeleted, value);
			HistoryPack(oldValue, packedValues);
		}
		public void SetUndone(bool value) {
			byte oldValue = packedValues;
			this.packedValues = CreateNewPValueBool(maskUndone, value);
			HistoryPack(oldValue, packedValues);
		}
		protected internal void SetPackValueCore(byte value) {
			packedValues = value;
		}
		byte CreateNewPValueBool(byte mask, bool value) {
			byte newPackedValues = packedValues;
			PackedValues.SetBoolBitValue(ref newPackedValues, mask, value);
			return newPackedValues;
		}
		void HistoryPack(byte oldValue, byte newValue) {
			ActionByteHistoryItem item = new ActionByteHistoryItem(DocumentModel, oldValue, this.packedValues, SetPackValueCore);
			DocumentModel.History.Add(item);
			item.Execute();
		}
	}
	#endregion
	#region ScenarioInputCells
	/// <summary>
	/// Undoes or redoes a position change of an input cell by calling SetReferenceCore directly,
	/// which skips the change check and adds no new history item.
	/// </summary>
	public class ScenarioInputCellReferenceHistoryItem : SpreadsheetCellPositionHistoryItem {
		InputCell inputCell;
		public ScenarioInputCellReferenceHistoryItem(InputCell inputCell, CellPosition oldPosition, CellPosition newPosition)
			: base(inputCell.DocumentModel, oldPosition, newPosition) {
			this.inputCell = inputCell;
		}
		protected override void UndoCore() {
			inputCell.SetReferenceCore(OldValue);
		}
		protected override void RedoCore() {
			inputCell.SetReferenceCore(NewValue);
		}
		public override object GetTargetObject() {
			return inputCell;
		}
	}
	#endregion
}
