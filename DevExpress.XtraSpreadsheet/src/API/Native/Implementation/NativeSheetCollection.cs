/*
 * Exposes a workbook's sheets as an indexed, enumerable collection backed by a list of native
 * sheet wrappers, while names, index bounds and sheet order come from the model workbook's
 * SheetOrderCollection. The Core methods and Invalidate keep the wrapper list in step with the
 * model, and the indexers depend on both having the same order and length. Setting the active
 * sheet is forwarded to the workbook's worksheet or chart-sheet collection, and the Move methods
 * reorder the model directly.
 */
using System;
using System.Collections.Generic;
using DevExpress.Export.Xl;
using DevExpress.Office.Drawing;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Utils;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.Utils;
using NativeSpreadsheet = DevExpress.Spreadsheet;
namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	using System.Collections;
	using DevExpress.Spreadsheet;
	using System.Diagnostics;
	using System.Linq;
	using System.Xml.Serialization;
	using DevExpress.XtraSpreadsheet.Model.History;
	using DevExpress.XtraSpreadsheet.Layout;
	using DevExpress.Office.Model;
	using DevExpress.Office.Layout;
	using DevExpress.XtraSpreadsheet.API.Native.Implementation;
    internal class NativeSheetCollection : SheetCollection {
		/// <summary>
		/// Wrapper list whose position i must hold the wrapper for model sheet i, since the
		/// indexers check bounds against the model but read from this list.
		/// </summary>
		readonly List<NativeSpreadsheet.Sheet> innerList;
		readonly NativeWorkbook workbook;
		public NativeSheetCollection(NativeWorkbook workbook) {
			Guard.ArgumentNotNull(workbook, "workbook");
			this.workbook = workbook;
			this.innerList = new List<NativeSpreadsheet.Sheet>();
		}
		public NativeWorkbook NativeWorkbook { get { return workbook; } }
		protected internal DevExpress.XtraSpreadsheet.Model.DocumentModel ModelWorkbook { [DebuggerStepThrough] get { return workbook.ModelWorkbook; } }
		#region Collection implementation
		List<NativeSpreadsheet.Sheet> InnerList { get { return innerList; } }
		public IEnumerator<NativeSpreadsheet.Sheet> GetEnumerator() {
			return innerList.GetEnumerator();
		}
		IEnumerator IEnumerable.GetEnumerator() {
			return GetEnumerator();
		}
		/// <summary>
		/// Copies from a snapshot array of the wrappers, so the target array needs room for Count
		/// items starting at index.
		/// </summary>
		public void CopyTo(Array array, int index) {
			Array.Copy(innerList.ToArray(), 0, array, index, innerList.Count);
		}
		public int Count { get { return InnerList.Count; } }
		/// <summary>
		/// List&lt;T&gt; implements the non-generic ICollection members explicitly, hence the cast.
		/// </summary>
		public object SyncRoot { get { ICollection temp = innerList; return temp.SyncRoot; } }
		public bool IsSynchronized { get { ICollection temp = innerList; return temp.IsSynchronized; } }
		public NativeSpreadsheet.Sheet this[int index] {
			get {
				CheckSheetIndexArgument(index);
				return InnerList[index];
			}
		}
		public NativeSpreadsheet.Sheet this[string name] {
			get {
				// Resolves the name to a model index, throws ArgumentOutOfRangeException when no
				// sheet has it, then goes through the integer indexer and its bounds check.
				int sheetIndex = ModelWorkbook.SheetOrderCollection.GetSheetIndexByName(name);
				if (sheetIndex < 0)
					SpreadsheetExceptions.ThrowArgumentOutOfRangeException(XtraSpreadsheetStringId.Msg_ErrorSheetWithNameNotFound, "name");
				return this[sheetIndex];
			}
		}
		public int IndexOf(NativeSpreadsheet.Sheet sheet) {
			return InnerList.IndexOf(sheet);
		}
		public bool Contains(NativeSpreadsheet.Sheet sheet) {
			return InnerList.Contains(sheet);
		}
		public bool Contains(string name) {
			return ModelWorkbook.SheetOrderCollection.Contains(name);
		}
		#endregion
		public Sheet ActiveSheet {
			get {
				// Returns null when the model has no active sheet; otherwise the wrapper is found
				// by the active sheet's name.
				InternalSheetBase sheetBase = ModelWorkbook.GetActiveSheetCore();
				if (sheetBase == null)
					return null;
				return this[sheetBase.Name];
			}
			set {
				this.NativeWorkbook.CheckValid();
				Guard.ArgumentNotNull(value, "value");
				// Only worksheets and chart sheets can be activated; any other SheetType throws.
				switch (value.SheetType) {
					case SheetType.Worksheet:
						this.NativeWorkbook.Worksheets.ActiveWorksheet = value as Worksheet;
						return;
					case SheetType.ChartSheet:
						this.NativeWorkbook.ChartSheets.ActiveChartSheet = value as ChartSheet;
						return;
					default:
						throw new ArgumentOutOfRangeException("SheetType");
				}
			}
		}
		/// <summary>
		/// Drops every wrapper; the collection stays empty until the Core methods add wrappers
		/// again.
		/// </summary>
		public void Invalidate() {
			InnerList.Clear();
		}
		void CheckSheetIndexArgument(int index) {
			if (index < 0 || index >= ModelWorkbook.SheetOrderCollection.Count)
				SpreadsheetExceptions.ThrowArgumentOutOfRangeException(XtraSpreadsheetStringId.Msg_ErrorSheetIndexOutside, "index");
		}
		public void AddCore(NativeSpreadsheet.Sheet sheet) {
			InnerList.Add(sheet);
		}
		public void InsertCore(int index, NativeSpreadsheet.Sheet nativeChartSheet) {
			InnerList.Insert(index, nativeChartSheet);
		}
		public void RemoveCore(NativeSpreadsheet.Sheet sheet) {
			InnerList.Remove(sheet);
		}
		/// <summary>
		/// Moves modelSheet after the sheet named sheetName; equal names return with no change.
		/// With order A,B,C,D, moving D after A gives target 0, and D's index 3 is greater, so 1 is
		/// passed to Move; moving A after C passes C's index 2 unchanged.
		/// </summary>
		public void MoveAfter(string sheetName, string currentSheetName, InternalSheetBase modelSheet) {
			if (sheetName == currentSheetName)
				return;
			int sheetIndex = ModelWorkbook.SheetOrderCollection.IndexOf(sheetName);
			if (sheetIndex < 0) {
				DevExpress.XtraSpreadsheet.Utils.SpreadsheetExceptions.ThrowArgumentOutOfRangeException(DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.Msg_ErrorSheetWithNameNotFound, "name");
			}
			int currentSheetIndex = ModelWorkbook.SheetOrderCollection.IndexOf(currentSheetName);
			if (currentSheetIndex > sheetIndex) {
				sheetIndex++;
			}
			// Keeps the index no higher than the last valid position.
			sheetIndex = Math.Min(sheetIndex, ModelWorkbook.SheetOrderCollection.Count-1);
			ModelWorkbook.SheetOrderCollection.Move(sheetIndex, modelSheet);
		}
		/// <summary>
		/// Moves modelSheet before the sheet named sheetName. With order A,B,C,D, moving A before C
		/// turns target 2 into 1 because A sits earlier; moving D before B passes 1 unchanged.
		/// </summary>
		public void MoveBefore(string sheetName, string currentSheetName, InternalSheetBase modelSheet) {
			if (sheetName == currentSheetName)
				return;
			int sheetIndex = ModelWorkbook.SheetOrderCollection.IndexOf(sheetName);
			if (sheetIndex < 0) {
				DevExpress.XtraSpreadsheet.Utils.SpreadsheetExceptions.ThrowArgumentOutOfRangeException(DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.Msg_ErrorSheetWithNameNotFound, "name");
			}
			int currentSheetIndex = ModelWorkbook.SheetOrderCollection.IndexOf(currentSheetName);
			if (currentSheetIndex < sheetIndex) {
				sheetIndex--;
			}
			ModelWorkbook.SheetOrderCollection.Move(sheetIndex, modelSheet);
		}
	}
}
