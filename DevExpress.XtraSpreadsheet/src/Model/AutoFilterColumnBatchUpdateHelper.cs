/*
 * Stores the deferred AutoFilterColumnInfo and DifferentialFormat values of an auto-filter column
 * while a batch update is in progress.
 */
using DevExpress.Utils;
namespace DevExpress.XtraSpreadsheet.Model {
	public class AutoFilterColumnBatchUpdateHelper : Office.MultiIndexBatchUpdateHelper {
		#region Fields
		DifferentialFormat differentialFormat;
		AutoFilterColumnInfo autoFilterColumnInfo;
		#endregion
		public AutoFilterColumnBatchUpdateHelper(IBatchUpdateHandler handler)
			: base(handler) {
		}
		public AutoFilterColumnInfo AutoFilterColumnInfo { get { return autoFilterColumnInfo; } set { autoFilterColumnInfo = value; } }
		public DifferentialFormat DifferentialFormat { get { return differentialFormat; } set { differentialFormat = value; } }
	}
	public class AutoFilterColumnBatchInitHelper : AutoFilterColumnBatchUpdateHelper {
		/// <summary>
		/// Wraps the init handler in a BatchInitAdapter so the base class receives an update
		/// handler.
		/// </summary>
		public AutoFilterColumnBatchInitHelper(Office.IBatchInitHandler handler)
			: base(new Office.BatchInitAdapter(handler)) {
		}
		/// <summary>
		/// The cast relies on the constructor always passing a BatchInitAdapter to the base;
		/// changing that would make this getter throw InvalidCastException.
		/// </summary>
		public Office.IBatchInitHandler BatchInitHandler { get { return ((Office.BatchInitAdapter)BatchUpdateHandler).BatchInitHandler; } }
	}
}
