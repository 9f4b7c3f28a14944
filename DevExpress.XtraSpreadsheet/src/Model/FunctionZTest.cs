/*
 * Exposes the ZTEST name and code over FunctionZDotTest's evaluation, which it does not change.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionZTest

	[FunctionUid("D250FDD2-3055-4A4A-963D-94296C3008C7")]
	public class FunctionZTest : FunctionZDotTest {
		public override string Name { get { return "ZTEST"; } }
		public override int Code { get { return 324; } }
	}
	#endregion
}
