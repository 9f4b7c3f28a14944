/*
 * Exposes the FDIST name and code over FunctionFDotDistDotRt's evaluation, which it does not
 * change.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionFDist

	[FunctionUid("F09889C0-D999-486C-A6E7-CBF8B94A4E9F")]
	public class FunctionFDist : FunctionFDotDistDotRt {
		public override string Name { get { return "FDIST"; } }
		public override int Code { get { return 281; } }
	}
	#endregion
}
