using System;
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
	#region FunctionStdevpa
	/// <summary>
	/// STDEVPA takes its computation from STDEVA. Only the name, code, parameters and result object
	/// differ.
	/// </summary>
	public class FunctionStdevpa : FunctionStdeva {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name {
			get {
				return "STDEVPA";
			}
		}
		public override int Code {
			get {
				return 364;
			}
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection parameters = new FunctionParameterCollection();
			parameters.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value | OperandDataType.Array));
			// The first argument is required. Any number of further references, values or arrays
			// may follow.
			parameters.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value | OperandDataType.Array, FunctionParameterOption.NonRequiredUnlimited));
			return parameters;
		}
		public override FunctionParameterCollection Parameters {
			get {
				return functionParameters;
			}
		}
		protected override FunctionResult CreateInitialFunctionResult(WorkbookDataContext context) {
			return new FunctionStdevpaResult(context);
		}
	}
	#endregion
	#region FunctionStdevpaResult
	public class FunctionStdevpaResult : FunctionStdevaResult {
		/// <summary>
		/// Overriding ErrorValue with 0 is the only change from FunctionStdevaResult.
		/// </summary>
		protected override byte ErrorValue { get { return 0; } }
		public FunctionStdevpaResult(WorkbookDataContext context) : base(context) { }
	}
	#endregion
}
