/*
 * Keeps all worksheets and chartsheets of a workbook in one tab order and mirrors each position
 * into the model's per-type Sheets and Chartsheets collections. Inserting happens in two phases:
 * Insert records the index and sheet in SheetInsertHelper and places the sheet in its per-type
 * collection, then ApplyInserting adds it to this order through InsertCore. Move reorders this
 * collection directly and then moves the sheet within its per-type collection. The CanRemove
 * overloads check removals through SheetRemoveHelper, a visitor that forwards each check to the
 * per-type collections.
 */
using System;
using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Utils;
using DevExpress.Office.Utils;
using DevExpress.Utils.Serializing;
using System.Collections.Generic;
using DevExpress.Office.History;
using DevExpress.XtraSpreadsheet.Model.History;
using System.ComponentModel.Design.Serialization;
using DevExpress.Office.Drawing;
using DevExpress.Charts.Model;
using DevExpress.Office;
using System.Diagnostics;
using TColor = System.Drawing.Color;
namespace DevExpress.XtraSpreadsheet.Model {
	public class SheetOrderCollection : WorksheetCollectionBase<InternalSheetBase> {
		readonly DocumentModel documentModel;
		readonly SheetRemoveHelper removeHelper;
		readonly SheetInsertHelper insertHelper;
		public SheetOrderCollection(DocumentModel documentModel)
			: base(documentModel) {
			this.documentModel = documentModel;
			this.removeHelper = new SheetRemoveHelper(DocumentModel);
			this.insertHelper = new SheetInsertHelper(DocumentModel);
		}
		#region Indexers
		public DocumentModel DocumentModel { [DebuggerStepThrough] get { return documentModel; } }
		#endregion
		#region TryGetItemByIndex
		public Worksheet TryGetWorksheetByIndex(int index) {
			return TryGetItemByIndexCore<Worksheet>(index);
		}
		public Chartsheet TryGetChartsheetByIndex(int index) {
			return TryGetItemByIndexCore<Chartsheet>(index);
		}
		T TryGetItemByIndexCore<T>(int index) where T : InternalSheetBase {
			// Returns null both for an index out of range and for a sheet at that index that is
			// not of type T.
			if (index < 0 || index >= Count) return null;
			return this[index] as T;
		}
		#endregion
		public void RemoveBySheetId(int sheetId) {
			// Scans from the end and stops at the first match, so at most one sheet is removed.
			for (int i = Count - 1; i >= 0; i--) {
				InternalSheetBase sheet = this[i];
				if (sheet.SheetId == sheetId) {
					this.RemoveAt(i);
					break;
				}
			}
		}
		public override void Insert(int index, InternalSheetBase sheet) {
			// Only the per-type collection is updated here; the sheet joins this order when
			// ApplyInserting runs.
			this.insertHelper.Insert(index, sheet);
		}
		protected internal void ApplyInserting() {
			insertHelper.InsertCore();
		}
		protected internal void InsertCore(int index, InternalSheetBase sheet) {
			base.Insert(index, sheet);
		}
		public void Move(int newIndex, InternalSheetBase sheet) {
			// The sheet must belong to this workbook, and at least two sheets must exist, before
			// any reordering.
			if (sheet.Workbook != DocumentModel)
				SpreadsheetExceptions.ThrowInvalidOperationException(XtraSpreadsheetStringId.Msg_ErrorWorksheetToBeDeletedNotFound);
			if (this.Count < 2)
				SpreadsheetExceptions.ThrowInvalidOperationException(XtraSpreadsheetStringId.Msg_ErrorDeleteSingularWorksheet);
			int oldIndex = IndexOf(sheet);
			if (oldIndex < 0)
				return;
			if (oldIndex == newIndex)
				return;
			// Base members are used so the move does not go through the insert helper.
			base.RemoveAt(oldIndex);
			base.Insert(newIndex, sheet);
			switch (sheet.SheetType) {
				case SheetType.RegularWorksheet:
					// The per-type target is the number of same-type sheets before newIndex. For
					// order [C1, W2, W1] after moving W1 to index 2, one worksheet precedes it, so
					// Sheets.Move(1, W1) runs.
					DocumentModel.Sheets.Move(GetSheetCountBeforeByType(newIndex, SheetType.RegularWorksheet), (Worksheet)sheet);
					break;
				case SheetType.ChartSheet:
					DocumentModel.Chartsheets.Move(GetSheetCountBeforeByType(newIndex, SheetType.ChartSheet), (Chartsheet)sheet);
					break;
			}
		}
		public IModelErrorInfo CanRemove(InternalSheetBase sheet) {
			removeHelper.UseNotification = true;
			sheet.Visit(removeHelper);
			return removeHelper.Result;
		}
		public IModelErrorInfo CanRemove(int sheetsCount) {
			// A removal must leave at least one visible sheet: removing 3 sheets when 3 are
			// visible returns an error.
			if (sheetsCount >= DocumentModel.GetVisibleSheets().Count)
				return new ModelErrorInfo(ModelErrorType.SingularWorksheetCanNotBeDeleted);
			return null;
		}
		public IModelErrorInfo CanRemove(IList<InternalSheetBase> selectedSheets) {
			IModelErrorInfo notificationResult = CanRemove(selectedSheets.Count);
			if (notificationResult != null)
				return notificationResult;
			removeHelper.UseNotification = true;
			// Sheets are checked in list order, and the first non-null error is returned.
			foreach (InternalSheetBase sheet in selectedSheets) {
				sheet.Visit(removeHelper);
				if (removeHelper.Result != null)
					return removeHelper.Result;
			}
			return null;
		}
		int GetSheetCountBeforeByType(int index, SheetType sheetType) {
			int count = 0;
			for (int i = 0; i < index; i++)
				if (this[i].SheetType == sheetType)
					count++;
			return count;
		}
		class SheetRemoveHelper : ISheetVisitor {
			readonly DocumentModel documentModel;
			public SheetRemoveHelper(DocumentModel documentModel) {
				this.documentModel = documentModel;
			}
			public bool UseNotification { get; set; }
			public IModelErrorInfo Result { get; private set; }
			#region ISheetVisitor implementation
			void ISheetVisitor.Visit(Worksheet worksheet) {
				if (UseNotification)
					this.Result = documentModel.Sheets.CanRemove(worksheet);
				else Result = null;
			}
			void ISheetVisitor.Visit(Chartsheet chartsheet) {
				this.Result = UseNotification ? documentModel.Chartsheets.CanRemove(chartsheet) : null;
			}
			#endregion
		}
		class SheetInsertHelper : ISheetVisitor {
			readonly DocumentModel documentModel;
			int index;
			InternalSheetBase sheet;
			public SheetInsertHelper(DocumentModel documentModel) {
				this.documentModel = documentModel;
				this.index = -1;
			}
			#region Properties
			DocumentModel DocumentModel { [DebuggerStepThrough] get { return documentModel; } }
			#endregion
			public void Insert(int index, InternalSheetBase sheet) {
				this.index = index;
				this.sheet = sheet;
				sheet.Visit(this);
			}
			/// <summary>
			/// An index of -1 or a null sheet means nothing is pending. The reset afterwards makes
			/// a repeated call a no-op.
			/// </summary>
			public void InsertCore() {
				if (index == -1 || sheet == null)
					return;
				DocumentModel.SheetOrderCollection.InsertCore(index, sheet);
				this.index = -1;
				this.sheet = null;
			}
			#region Implementation of ISheetVisitor
			void ISheetVisitor.Visit(Worksheet worksheet) {
				// The worksheet goes just before the next worksheet found at or after index in the
				// tab order. For order [W1, C1, W2] and index 1, C1 is skipped and W2 is found, so
				// the worksheet is inserted at Sheets index 1. If no later worksheet exists, it is
				// appended.
				Worksheet nextSheet = GetNextSheet<Worksheet>(index);
				int sheetsIndex = nextSheet == null ? DocumentModel.SheetCount : DocumentModel.Sheets.IndexOf(nextSheet);
				DocumentModel.Sheets.Insert(sheetsIndex, worksheet);
			}
			void ISheetVisitor.Visit(Chartsheet chartsheet) {
				Chartsheet nextSheet = GetNextSheet<Chartsheet>(index);
				int chartsheetsIndex = nextSheet == null ? DocumentModel.Chartsheets.Count : DocumentModel.Chartsheets.IndexOf(nextSheet);
				DocumentModel.Chartsheets.Insert(chartsheetsIndex, chartsheet);
			}
			#endregion
			T GetNextSheet<T>(int startIndex) where T : InternalSheetBase {
				SheetOrderCollection sheetOrder = DocumentModel.SheetOrderCollection;
				// The scan runs before the new sheet is in this order, so the sheet now at
				// startIndex is the one that will follow it.
				for (int i = startIndex; i < sheetOrder.Count; i++) {
					T result = sheetOrder[i] as T;
					if (result != null)
						return result;
				}
				return null;
			}
		}
	}
}
