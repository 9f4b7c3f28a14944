/*
 * Exposes a chartsheet's black-and-white, draft and copy-count print settings, passing each value
 * straight to and from the model print setup. Every getter and setter calls CheckValid first, so
 * once the owning sheet marks this object invalid, no access reaches the model.
 */
using DevExpress.Office.History;
using DevExpress.Spreadsheet;
using DevExpress.XtraPrinting;
using DevExpress.XtraSpreadsheet.Commands;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	#region NativeChartSheetPrintOptions
	class NativeChartSheetPrintOptions : NativeObjectBase, ChartSheetPrintOptions {
		readonly DevExpress.XtraSpreadsheet.Model.ChartsheetPrintSetup modelPrintSetup;
		public NativeChartSheetPrintOptions(DevExpress.XtraSpreadsheet.Model.ChartsheetPrintSetup modelPrintSetup) {
			this.modelPrintSetup = modelPrintSetup;
		}
		#region BlackAndWhite
		public bool BlackAndWhite {
			get {
				CheckValid();
				return modelPrintSetup.BlackAndWhite;
			}
			set {
				CheckValid();
				modelPrintSetup.BlackAndWhite = value;
			}
		}
		#endregion
		#region Draft
		public bool Draft {
			get {
				CheckValid();
				return modelPrintSetup.Draft;
			}
			set {
				CheckValid();
				modelPrintSetup.Draft = value;
			}
		}
		#endregion
		#region NumberOfCopies
		public int NumberOfCopies {
			get {
				CheckValid();
				return modelPrintSetup.Copies;
			}
			set {
				CheckValid();
				// The value is passed to the model's Copies without any range check here.
				modelPrintSetup.Copies = value;
			}
		}
		#endregion
	}
	#endregion
}
