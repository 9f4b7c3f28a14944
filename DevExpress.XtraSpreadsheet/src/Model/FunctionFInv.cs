/*
 * Exposes FINV over FunctionFDotInv, changing only how the probability argument is handed on.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionFInv

	[FunctionUid("65DE9F4F-A4C7-429F-A057-4196F130EECC")]
	public class FunctionFInv : FunctionFDotInv {
		public override string Name { get { return "FINV"; } }
		public override int Code { get { return 282; } }

		/// <summary>
		/// A probability of 0 gives the #NUM error. Otherwise the complement is passed on, so 0.05
		/// becomes 0.95.
		/// </summary>
		protected override VariantValue GetResult(double degreeFreedom1, double degreeFreedom2, double probability) {
			if (probability == 0)
				return VariantValue.ErrorNumber;
			return (VariantValue)GetResultCore(degreeFreedom1, degreeFreedom2, 1d - probability);
		}
	}
	#endregion
}
