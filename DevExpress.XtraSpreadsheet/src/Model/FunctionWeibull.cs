/*
 * Exposes the WEIBULL name and code over FunctionWeibullDotDist's evaluation, which it does not
 * change.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionWeibull

	[FunctionUid("19A6EEB8-0A1F-4530-A49A-256C6ADB8248")]
	public class FunctionWeibull : FunctionWeibullDotDist {
		public override string Name { get { return "WEIBULL"; } }
		public override int Code { get { return 302; } }
	}
	#endregion
}
