/*
 * Stores a chart sheet's view state: tab selection, workbook view id, zoom scale and zoom-to-fit.
 * Setting ZoomScale switches ZoomToFit off. Both setters reset all layout inside a workbook
 * update, and ZoomToFit also invalidates the sheet's scroll info.
 */
#region Using Directives

using System.Diagnostics;
using DevExpress.Utils;
#endregion

namespace DevExpress.XtraSpreadsheet.Model {
	#region ChartsheetView
	public class ChartsheetView {
		#region Fields
		readonly Chartsheet chartsheet;
		int zoomScale;
		bool zoomToFit;
		#endregion
		#region Properties
		public bool TabSelected { get; set; }
		protected internal int WorkbookViewId { get; set; }
		public int ZoomScale {
			get { return zoomScale; }
			set {
				SetZoomScaleCore(value);
				ZoomToFit = false;
				ApplyChanges(DocumentModelChangeActions.ResetAllLayout);
			}
		}
		public bool ZoomToFit {
			get { return zoomToFit; }
			set {
				SetZoomToFitCore(value);
				chartsheet.InvalidateScrollInfo();
				ApplyChanges(DocumentModelChangeActions.ResetAllLayout);
			}
		}
		#endregion
		public ChartsheetView(Chartsheet chartsheet) {
			Guard.ArgumentNotNull(chartsheet, "chartsheet");
			this.chartsheet = chartsheet;
			// This goes through the property, so construction already resets layout, and
			// chartsheet.Workbook must be usable at this point.
			ZoomScale = 100;
		}
		#region Properties
		public DocumentModel DocumentModel { [DebuggerStepThrough] get { return chartsheet.Workbook; } }		
		#endregion
		/// <summary>
		/// The Core setters only store the value, with no layout reset or scroll invalidation.
		/// </summary>
		protected internal void SetZoomScaleCore(int value) {
			if (zoomScale == value)
				return;
			zoomScale = value;
		}
		protected internal void SetZoomToFitCore(bool value) {
			if (zoomToFit == value)
				return;
			zoomToFit = value;
		}
		void ApplyChanges(DocumentModelChangeActions changeActions) {
			DocumentModel.BeginUpdate();
			try {
				DocumentModel.ApplyChanges(changeActions);
			}
			finally {
				DocumentModel.EndUpdate();
			}
		}
		/// <summary>
		/// ZoomScale must be copied before ZoomToFit, because the ZoomScale setter clears
		/// ZoomToFit. In the reverse order, a copied true would be reset to false.
		/// </summary>
		public void CopyFrom(ChartsheetView other) {
			TabSelected = other.TabSelected;
			ZoomScale = other.ZoomScale;
			ZoomToFit = other.ZoomToFit;
		}
	}
	#endregion
}
