/*
 * Defines batch-update helpers for cell formats; the init variant wraps a batch-init handler so
 * the base class can use it, and can hand the original back.
 */
using DevExpress.XtraSpreadsheet;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.Utils;
using DevExpress.Utils.Commands;
using DevExpress.XtraSpreadsheet.Commands;
using DevExpress.Office.Commands;
namespace DevExpress.XtraSpreadsheet.Model {
#region DevExpress.XtraSpreadsheet.Model.CellFormatBatchUpdateHelper
public class CellFormatBatchUpdateHelper : CellFormatBaseBatchUpdateHelper {
	public CellFormatBatchUpdateHelper(IBatchUpdateHandler handler) : base(handler) { }
}
#endregion
#region DevExpress.XtraSpreadsheet.Model.CellFormatBatchInitHelper
public class CellFormatBatchInitHelper : CellFormatBatchUpdateHelper {
	#region Initialize
	/// <summary>
	/// The init handler is wrapped in a BatchInitAdapter because the base constructor takes an
	/// update handler.
	/// </summary>
	public CellFormatBatchInitHelper(DevExpress.Office.IBatchInitHandler handler) : base(new DevExpress.Office.BatchInitAdapter(handler)) { }
	#endregion
	public DevExpress.Office.IBatchInitHandler BatchInitHandler {
		// Gets the original handler by casting the stored handler back to the adapter created in
		// the constructor.
		get { return ((DevExpress.Office.BatchInitAdapter)BatchUpdateHandler).BatchInitHandler; }
	}
}
#endregion
}
