/*
 * Carries font attributes gathered during import, each nullable or a reference so that an
 * attribute never set stays null and can be told apart from one explicitly set to false, zero or a
 * default enum value.
 */
using DevExpress.Export;
using DevExpress.Export.Xl;

namespace DevExpress.XtraSpreadsheet.Model {
	public class ImportFontInfo {
		#region Properties

		public bool? Bold { get; set; }
		public bool? Condense { get; set; }
		public bool? Extend { get; set; }
		public bool? Italic { get; set; }
		public bool? Outline { get; set; }
		public bool? Shadow { get; set; }
		public bool? StrikeThrough { get; set; }
		public XlFontSchemeStyles? SchemeStyle { get; set; }
		public XlScriptType? Script { get; set; }
		public XlUnderlineType? Underline { get; set; }
		public int? Charset { get; set; }
		public int? FontFamily { get; set; }
		public double? Size { get; set; }
		public int? ColorIndex { get; set; }
		public string Name { get; set; }


		#endregion
	}
}
