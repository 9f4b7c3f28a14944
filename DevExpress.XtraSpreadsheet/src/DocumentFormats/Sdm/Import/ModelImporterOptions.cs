/*
 * Holds import settings; the constructor turns ImportHistory on, so history is imported unless a
 * caller clears it.
 */
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.Office.History;
using DevExpress.Office.Model;
namespace DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Import {
	#region ModelImporterOptions
	public class ModelImporterOptions {
		public ModelImporterOptions() {
			ImportHistory = true;
		}
		public bool ImportHistory { get; set; }
	}
	#endregion
}
