/*
 * Common base for API sheet wrappers. It holds the owning workbook and a validity flag, and it
 * implements the name, the moves within the workbook's sheet order and printing for any sheet
 * kind. IPrintable members are forwarded to the workbook's printable implementation, and
 * Initialize first resets that implementation with this sheet's index. Subclasses supply the model
 * sheet, the error raised when an invalidated sheet is used, and the Invalidate step.
 */
using System;
using System.Drawing.Printing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Internal;
using DevExpress.XtraSpreadsheet.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraSpreadsheet.Localization;
namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	internal abstract class NativeSheetBase : IPrintable {
		#region Fields
		readonly NativeWorkbook workbook;
		bool isValid;
		#endregion
		protected NativeSheetBase(NativeWorkbook workbook) {
			Guard.ArgumentNotNull(workbook, "workbook");
			this.workbook = workbook;
			this.isValid = true;
		}
		#region Properties
		public NativeWorkbook NativeWorkbook { get { return workbook; } }
		public IWorkbook Workbook { get { return workbook; } }
		protected abstract InternalSheetBase SheetBase { get; }
		protected internal DocumentModel ModelWorkbook { [System.Diagnostics.DebuggerStepThrough] get { return (DocumentModel)NativeWorkbook.Model; } }
		protected abstract XtraSpreadsheetStringId InvalidatedSheetError { get; }
		/// <summary>
		/// Setting false calls the subclass Invalidate; setting true only sets the flag.
		/// </summary>
		protected internal bool IsValid {
			get { return isValid; }
			set {
				isValid = value;
				if (!this.isValid)
					Invalidate();
			}
		}
		/// <summary>
		/// Both the getter and the setter check validity first, so an invalidated sheet raises the
		/// subclass error.
		/// </summary>
		public string Name { get { CheckValid(); return SheetBase.Name; } set { CheckValid(); SheetBase.Name = value; } }
		public abstract SheetType SheetType { get; }
		#endregion
		#region Methods	
		public void MoveToBeginning() {
			// With a single sheet there is nothing to move; otherwise the sheet goes to position 0
			// of the model sheet order.
			if (Workbook.Sheets.Count == 1)
				return;
			ModelWorkbook.SheetOrderCollection.Move(0, SheetBase);
		}
		public void MoveToEnd() {
			if (Workbook.Sheets.Count == 1)
				return;
			// The last position is Count - 1: with 4 sheets, the sheet moves to position 3.
			int lastSheetIndex = ModelWorkbook.SheetOrderCollection.Count - 1;
			ModelWorkbook.SheetOrderCollection.Move(lastSheetIndex, SheetBase);
		}
		public void MoveBefore(string sheetName)  {
			// Passes this sheet's name, read through Name, to the workbook's sheet collection
			// along with the target name.
			this.NativeWorkbook.NativeSheets.MoveBefore(sheetName, Name, SheetBase);
		}
		public void MoveAfter(string sheetName) {
			this.NativeWorkbook.NativeSheets.MoveAfter(sheetName, Name, SheetBase);
		}
		protected internal abstract void Invalidate();
		#endregion
		#region IPrintable implementation
		void IPrintable.AcceptChanges() {
			workbook.PrintableImplementation.AcceptChanges();
		}
		bool IPrintable.CreatesIntersectedBricks { get { return workbook.PrintableImplementation.CreatesIntersectedBricks; } }
		bool IPrintable.HasPropertyEditor() {
			return workbook.PrintableImplementation.HasPropertyEditor();
		}
		UserControl IPrintable.PropertyEditorControl { get { return workbook.PrintableImplementation.PropertyEditorControl; } }
		void IPrintable.RejectChanges() {
			workbook.PrintableImplementation.RejectChanges();
		}
		void IPrintable.ShowHelp() {
			workbook.PrintableImplementation.ShowHelp();
		}
		bool IPrintable.SupportsHelp() {
			return workbook.PrintableImplementation.SupportsHelp();
		}
		void IBasePrintable.CreateArea(string areaName, DevExpress.XtraPrinting.IBrickGraphics graph) {
			((IBasePrintable)workbook.PrintableImplementation).CreateArea(areaName, graph);
		}
		void IBasePrintable.Finalize(IPrintingSystem ps, ILink link) {
			((IBasePrintable)workbook.PrintableImplementation).Finalize(ps, link);
		}
		/// <summary>
		/// Resets the workbook's printable implementation with this sheet's index before
		/// initializing it for the printing system.
		/// </summary>
		void IBasePrintable.Initialize(IPrintingSystem ps, ILink link) {
			(workbook.PrintableImplementation as InnerSpreadsheetDocumentServer).ResetPrintableImplementation(true, GetSheetIndex());
			((IBasePrintable)workbook.PrintableImplementation).Initialize(ps, link);
		}
		#endregion
		/// <summary>
		/// Prints through the workbook, passing this sheet's position in the sheet order.
		/// </summary>
		public void Print() {
			CheckValid();
			workbook.Print(GetSheetIndex());
		}
		public void Print(PrinterSettings printerSettings) {
			CheckValid();
			workbook.Print(GetSheetIndex(), printerSettings);
		}
		int GetSheetIndex() {
			// Position of this sheet in the model's sheet order, the index that the print calls
			// use.
			return ModelWorkbook.SheetOrderCollection.IndexOf(SheetBase);
		}
		/// <summary>
		/// Raises the subclass-specific error once IsValid has been set to false.
		/// </summary>
		protected internal void CheckValid() {
			if (!isValid)
				SpreadsheetExceptions.ThrowInvalidOperationException(InvalidatedSheetError);
		}
	}
}
