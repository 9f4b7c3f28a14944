/*
 * Exposes TINV over FunctionTDotInv with a different probability mapping.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionTInv

	[FunctionUid("86CF5A36-C638-4A3A-BB69-386E3811311B")]
	public class FunctionTInv : FunctionTDotInv {
		public override string Name { get { return "TINV"; } }
		public override int Code { get { return 332; } }
		/// <summary>
		/// Turns the two-tailed probability into 1 - p/2, so 0.05 is passed on as 0.975.
		/// </summary>
		protected override double GetResult(double probability, double degFreedom) {
			return base.GetResult(1d - probability / 2d, degFreedom);
		}
	}
	#endregion
}
