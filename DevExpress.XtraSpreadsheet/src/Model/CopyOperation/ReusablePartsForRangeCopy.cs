/*
 * Bundles state that a range copy can reuse: a table from style names to integer indices, the set
 * of style names in the target, and a cell-format index cache. The constructor creates all three
 * empty.
 */
namespace DevExpress.XtraSpreadsheet.Model.CopyOperation {
	using System.Collections.Generic;
	using DevExpress.Office.Model;
	using DevExpress.XtraSpreadsheet.Forms;
	using static DevExpress.XtraSpreadsheet.Model.ConditionalFormatting;
	using DevExpress.Utils;
	#region ReusablePartsForRangeCopy
	public class ReusablePartsForRangeCopy {
		public ReusablePartsForRangeCopy() {
			this.StyleTranslationTable = new StyleTranslationTable();
			TargetStyleNames = new HashSet<string>();
			FormatIndexCache = new CellFormatIndexCache();
		}
		public StyleTranslationTable StyleTranslationTable { get; set; }
		public HashSet<string> TargetStyleNames { get; set; }
		public CellFormatIndexCache FormatIndexCache { get; set; }
	}
	#endregion
	#region StyleTranslationTable
	/// <summary>
	/// A Dictionary&lt;string, int&gt; with no added members. Its keys use the default,
	/// case-sensitive comparer.
	/// </summary>
	public class StyleTranslationTable : Dictionary<string, int> { 
	}
	#endregion
}
