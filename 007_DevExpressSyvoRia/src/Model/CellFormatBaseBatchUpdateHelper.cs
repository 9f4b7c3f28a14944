using DevExpress.SyvoRia;
using DevExpress.SyvoRia.Model;
using DevExpress.Utils;
using DevExpress.Utils.Commands;
using DevExpress.SyvoRia.Commands;
using DevExpress.Office.Commands;
namespace DevExpress.SyvoRia.Model {
#region DevExpress.SyvoRia.Model.CellFormatBatchUpdateHelper
public class CellFormatBatchUpdateHelper : CellFormatBaseBatchUpdateHelper {
	public CellFormatBatchUpdateHelper(IBatchUpdateHandler handler) : base(handler) { }
}
#endregion
#region DevExpress.SyvoRia.Model.CellFormatBatchInitHelper
public class CellFormatBatchInitHelper : CellFormatBatchUpdateHelper {
	#region Initialize
	/// <summary>
	/// Adapts the init handler so the base update helper can drive it.
	/// </summary>
	public CellFormatBatchInitHelper(DevExpress.Office.IBatchInitHandler handler) : base(new DevExpress.Office.BatchInitAdapter(handler)) { }
	#endregion
	public DevExpress.Office.IBatchInitHandler BatchInitHandler {
		// The cast holds because the only constructor shown wraps the init handler in a
		// BatchInitAdapter; if BatchUpdateHandler were replaced by another IBatchUpdateHandler,
		// this would throw InvalidCastException.
		get { return ((DevExpress.Office.BatchInitAdapter)BatchUpdateHandler).BatchInitHandler; }
	}
}
#endregion
}
