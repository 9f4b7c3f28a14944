/*
 * Exposes the FTEST name and code over FunctionFDotTest's evaluation, which it does not change.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionFTest

	[FunctionUid("9FBD1126-8CAA-4F84-A52F-A79C6DE10C11")]
	public class FunctionFTest : FunctionFDotTest {
		public override string Name { get { return "FTEST"; } }
		public override int Code { get { return 310; } }
	}
	#endregion
}
