/*
 * Defines RANK.EQ as a variant of FunctionRank that supplies its own name, code and parameter
 * list, and inherits evaluation unchanged from the base class. The parameter list is built once by
 * PrepareParameters into a static field, and the Parameters property hands back that field.
 */
using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet.Utils;
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Model.History;
using DevExpress.XtraSpreadsheet.Services;
using DevExpress.XtraSpreadsheet.Forms;
using DevExpress.XtraSpreadsheet.Internal;
using DevExpress.Office.History;
using DevExpress.Office.Model;
using DevExpress.Office.Utils;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionRankDotEq
	public class FunctionRankDotEq : FunctionRank {
		/// <summary>
		/// Initialized once when the class is first used and shared by every instance, so
		/// Parameters returns the same collection object on each call.
		/// </summary>
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name {
			get {
				return "RANK.EQ";
			}
		}
		public override int Code {
			get {
				return 16464;
			}
		}
		/// <summary>
		/// The number is a value and the list must be a reference, not an array. The optional third
		/// argument is the order, which FunctionRank handles.
		/// </summary>
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection parameters = new FunctionParameterCollection();
			parameters.Add(new FunctionParameter(OperandDataType.Value));
			parameters.Add(new FunctionParameter(OperandDataType.Reference));
			parameters.Add(new FunctionParameter(OperandDataType.Value, FunctionParameterOption.NonRequired));
			return parameters;
		}
		public override FunctionParameterCollection Parameters {
			get {
				return functionParameters;
			}
		}
	}
	#endregion
}
