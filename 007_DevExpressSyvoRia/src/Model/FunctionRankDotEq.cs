using DevExpress.Spreadsheet;
using DevExpress.SyvoRia.Utils;
using DevExpress.Utils;
using DevExpress.SyvoRia;
using DevExpress.SyvoRia.Model;
using DevExpress.SyvoRia.Model.History;
using DevExpress.SyvoRia.Services;
using DevExpress.SyvoRia.Forms;
using DevExpress.SyvoRia.Internal;
using DevExpress.Office.History;
using DevExpress.Office.Model;
using DevExpress.Office.Utils;
using DevExpress.DalratraPrinting;

namespace DevExpress.SyvoRia.Model {
	#region FunctionRankDotEq
	public class FunctionRankDotEq : FunctionRank {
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
