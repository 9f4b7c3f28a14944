/*
 * Wraps one model bounded range for the public API and tracks whether the wrapper is still usable.
 * Every accessor except IsValid and NativeWorksheet first calls CheckValid. After Invalidate
 * clears the model reference, any further use therefore throws InvalidOperationException.
 * SetModelBoundedRange lets the owner repoint a live wrapper at a replacement model object.
 */
using System;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Localization;
using IValueType = DevExpress.Spreadsheet.IValueType;

namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	class NativeWorksheetDataBinding : WorksheetDataBinding {
		readonly NativeWorksheet nativeWorksheet;
		IBoundedRange modelBoundedRange;
		bool isValid;
		public NativeWorksheetDataBinding(NativeWorksheet nativeWorksheet, IBoundedRange modelBoundedRange) {
			this.nativeWorksheet = nativeWorksheet;
			this.modelBoundedRange = modelBoundedRange;
			isValid = true;
		}
		public object DataSource {
			get {
				CheckValid();
				return modelBoundedRange.DataSource;
			}
		}
		public Spreadsheet.Range Range {
			get {
				CheckValid();
				return nativeWorksheet.CreateRange(modelBoundedRange.Range);
			}
		}
		public int RowCount {
			get {
				CheckValid();
				return modelBoundedRange.RowCount;
			}
		}
		internal IBoundedRange ModelBoundedRange { 
			get {
				CheckValid();
				return modelBoundedRange; 
			}
		}
		internal bool IsValid { get { return isValid; } }
		protected NativeWorksheet NativeWorksheet { get { return nativeWorksheet; } }
		void CheckValid() {
			if (!IsValid)
				throw new InvalidOperationException(XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.Msg_ErrorUseDeletedObject));
		}
		/// <summary>
		/// Calling this twice throws, because CheckValid runs before the state is cleared.
		/// </summary>
		public void Invalidate() {
			CheckValid();
			modelBoundedRange = null;
			isValid = false;
		}
		internal void SetModelBoundedRange(IBoundedRange newModelBoundedRange) {
			CheckValid();
			modelBoundedRange = newModelBoundedRange;
		}
	}
}
