/*
 * A placeholder cell that reports a value fixed at construction and formats it with its actual
 * number format.
 */
using DevExpress.Office.Utils;
using DevExpress.Office.History;

namespace DevExpress.XtraSpreadsheet.Model {
	#region FakeCellWithValue
	public class FakeCellWithValue : FakeCell {
		readonly VariantValue value;
		public FakeCellWithValue(CellPosition position, Worksheet sheet, VariantValue value)
			: base(position, sheet) {
			this.value = value;
		}
		#region Overrides
		public override VariantValue GetValue() {
			return value;
		}
		#endregion
		/// <summary>
		/// An error state takes precedence: the error's name for the current Context is returned
		/// instead of the formatted value.
		/// </summary>
		public override string GetText() {
			VariantValue value = GetValue();
			if (HasError) {
				return CellErrorFactory.GetErrorName(Error, Context);
			}
			NumberFormat numberFormat = ActualFormat;
			return numberFormat.Format(value, Context).Text;
		}
		/// <summary>
		/// Formats through the same ActualFormat that GetText uses.
		/// </summary>
		public override NumberFormatResult GetFormatResult(NumberFormatParameters parameters) {
			return GetFormatResultCore(ActualFormat, parameters);
		}
	}
	#endregion
}
