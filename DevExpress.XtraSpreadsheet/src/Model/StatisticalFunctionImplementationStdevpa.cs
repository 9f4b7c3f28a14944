/*
 * Implements STDEVPA as a variant of FunctionStdeva. It takes a first and further reference, value
 * or array operands. Its evaluation differs only in the accumulator it creates: a
 * FunctionStdevaResult subclass whose ErrorValue is 0.
 */
using System;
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
	#region FunctionStdevpa
	public class FunctionStdevpa : FunctionStdeva {
		/// <summary>
		/// Built once per type and returned by Parameters for every instance.
		/// </summary>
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
			parameters.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value | OperandDataType.Array, FunctionParameterOption.NonRequiredUnlimited));
			return parameters;
		}
		public override FunctionParameterCollection Parameters {
			get {
				return functionParameters;
			}
		}
		/// <summary>
		/// Replacing the accumulator is the only evaluation change from STDEVA; all other members
		/// here are the name, the code and the parameters.
		/// </summary>
		protected override FunctionResult CreateInitialFunctionResult(WorkbookDataContext context) {
			return new FunctionStdevpaResult(context);
		}
	}
	#endregion
	#region FunctionStdevpaResult
	public class FunctionStdevpaResult : FunctionStdevaResult {
		/// <summary>
		/// This is the only member the class overrides, so all accumulation and the final value
		/// come from FunctionStdevaResult, reading 0 here.
		/// </summary>
		protected override byte ErrorValue { get { return 0; } }
		public FunctionStdevpaResult(WorkbookDataContext context) : base(context) { }
	}
	#endregion
}
