/*
 * Holds the settings for copying a range: paste mode, whether locked worksheets may be
 * overwritten, how invalid formulas are replaced, and sheet name remappings, with defaults set in
 * the constructor.
 */
using System.Collections.Generic;
using DevExpress.Spreadsheet;
namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	#region RangeCopyOptions
	public class RangeCopyOptions {
		/// <summary>
		/// Instance is one shared, mutable object, so changing its properties affects every caller
		/// that uses Instance.
		/// </summary>
		static RangeCopyOptions instance = new RangeCopyOptions() { };
		public static RangeCopyOptions Instance {
			get { return instance; }
		}
		public RangeCopyOptions() {
			this.PasteOptions = PasteSpecial.All;
			this.OverwriteProtectionOnLockedWorksheet = false;
			this.InvalidFormulaReplacementMode = FormulaReplacementMode.UseExternalReferences;
			// Each new instance gets its own empty dictionary, so mappings added to one instance
			// are not shared with another.
			this.ReferencedSheetMappings = new Dictionary<string, string>();
		}
		public PasteSpecial PasteOptions { get; set; }
		public bool OverwriteProtectionOnLockedWorksheet { get; set; }
		public FormulaReplacementMode InvalidFormulaReplacementMode { get; set; }
		public Dictionary<string, string> ReferencedSheetMappings { get; set; }
	}
	#endregion
}
