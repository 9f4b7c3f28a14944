/*
 * Pairs a display caption with a generic filter operator; ToString returns the caption, so list
 * controls show the text.
 */
namespace DevExpress.XtraSpreadsheet.Forms {
	using DevExpress.XtraSpreadsheet.Commands;
	using DevExpress.XtraSpreadsheet.Localization;
	using DevExpress.XtraSpreadsheet.Model;
	public class FilterOperatorItem {
		public string Text { get; set; }
		public GenericFilterOperator Value { get; set; }
		public override string ToString() {
			return Text;
		}
	}
}
