/*
 * Exposes a chartsheet's margins, orientation, paper size, zoom, tab color and zoom-to-fit through
 * ChartSheetView. Each member checks validity before reading or writing the model sheet.
 * Orientation and paper size live in the print setup, zoom settings in the model's active view.
 */
using System.Drawing.Printing;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.Office.History;
using DevExpress.Office.Utils;
using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet.Commands;
using DevExpress.XtraSpreadsheet.Commands.Internal;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Model.History;
using Margins = DevExpress.Spreadsheet.Margins;
namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	#region NativeChartSheetView
	class NativeChartSheetView : NativeObjectBase, ChartSheetView {
		readonly DevExpress.XtraSpreadsheet.Model.Chartsheet modelChartSheet;
		readonly NativeWorkbook workbook;
		/// <summary>
		/// Created once in the constructor over the model margins and set to null when this view is
		/// invalidated.
		/// </summary>
		NativeMargins margins;
		#region Constructor
		public NativeChartSheetView(NativeWorkbook workbook, DevExpress.XtraSpreadsheet.Model.Chartsheet modelChartSheet) {
			Guard.ArgumentNotNull(modelChartSheet, "modelChartSheet");
			Guard.ArgumentNotNull(workbook, "workbook");
			this.modelChartSheet = modelChartSheet;
			this.workbook = workbook;
			CreateApiObjects();
		}
		#endregion
		#region Properties
		#region Margins
		public Margins Margins { get { CheckValid(); return this.margins; } }
		#endregion
		#region Orientation
		public PageOrientation Orientation {
			get {
				CheckValid();
				// Direct casts between the public and model orientation enums, so their numeric
				// values must match.
				return (PageOrientation)modelChartSheet.Properties.PrintSetup.Orientation;
			}
			set {
				CheckValid(); 
				modelChartSheet.Properties.PrintSetup.Orientation = (ModelPageOrientation)value;
			}
		}
		#endregion
		#region PaperKind
		public PaperKind PaperKind {
			get {
				CheckValid();
				return modelChartSheet.Properties.PrintSetup.PaperKind;
			}
			set {
				CheckValid();
				modelChartSheet.Properties.PrintSetup.PaperKind = value;
			}
		}
		#endregion
		#region Zoom 
		public int Zoom { get { CheckValid(); return modelChartSheet.ActiveView.ZoomScale; } set { CheckValid(); modelChartSheet.ActiveView.ZoomScale = value; } }
		#endregion
		#region TabColor 
		public Color TabColor {
			get {
				CheckValid();
				return modelChartSheet.GetTabColor();
			}
			set {
				CheckValid();
				modelChartSheet.SetTabColor(value);
			}
		}
		#endregion
		#region ZoomToFit
		public bool ZoomToFit { get { CheckValid(); return modelChartSheet.ActiveView.ZoomToFit; } set { CheckValid(); modelChartSheet.ActiveView.ZoomToFit = value; } }
		#endregion
		#endregion
		#region CreateApiObjects
		protected internal void CreateApiObjects() {
			this.margins = new NativeMargins(workbook, modelChartSheet.Properties.Margins);
		}
		#endregion
		/// <summary>
		/// The base flag is updated first. Only invalidation releases the margins wrapper, and
		/// setting the view valid again does not recreate it.
		/// </summary>
		protected override void SetIsValid(bool value) {
			base.SetIsValid(value);
			if (value)
				return;
			this.margins = null;
		}
	}
	#endregion
}
