/*
 * Two area-reference tokens that clip their evaluated range to a fixed restrictive range: each
 * lets its base class resolve the reference, then returns that range's intersection with the
 * stored one. One handles plain area offsets, the other relative 3D areas with a sheet definition
 * index.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	using DevExpress.Office.History;
	using DevExpress.Office.Model;
	using DevExpress.Office.Utils;
	using DevExpress.XtraSpreadsheet.Commands.Internal;
	internal class ParsedThingAreaNRestrictedRange : ParsedThingAreaN, IHelperParsedThing {
		/// <summary>
		/// Set at construction and intersected with every evaluated reference.
		/// </summary>
		readonly CellRange restrictiveRange;
		public ParsedThingAreaNRestrictedRange(CellOffset first, CellOffset last, CellRange restrictiveRange)
			: base(first, last) {
			this.restrictiveRange = restrictiveRange;
		}
		internal protected override CellRange PreEvaluateReference(WorkbookDataContext context) {
			CellRange cellRange = base.PreEvaluateReference(context);
			return ((CellRange)cellRange.IntersectionWith(restrictiveRange).CellRangeValue);
		}
	}
	internal class ParsedThingArea3dRelRestrictedRange : ParsedThingArea3dRel, IHelperParsedThing {
		readonly CellRange restrictiveRange;
		public ParsedThingArea3dRelRestrictedRange(CellOffset first, CellOffset last, int sheetDefinitionIndex, CellRange restrictiveRange)
			: base(first, last, sheetDefinitionIndex) {
			this.restrictiveRange = restrictiveRange;
		}
		internal protected override CellRange PreEvaluateReference(WorkbookDataContext context) {
			CellRange cellRange = base.PreEvaluateReference(context);
			return ((CellRange)cellRange.IntersectionWith(restrictiveRange).CellRangeValue);
		}
	}
}
