/*
 * Declares COVARIANCE.S as a FunctionCovar variant that takes two array operands. It differs from
 * the COVARIANCE.P class only by its name, its code and an InitialCount override.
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
	#region FunctionCovarianceS
	public class FunctionCovarianceS : FunctionCovar {
		/// <summary>
		/// Created once per type and shared by all instances through Parameters.
		/// </summary>
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name {
			get {
				return "COVARIANCE.S";
			}
		}
		public override int Code {
			get {
				return 16462;
			}
		}
		/// <summary>
		/// Starts FunctionCovar's count at -1 instead of the inherited value. This override is the
		/// only computational difference from the COVARIANCE.P class, which has the same two array
		/// operands.
		/// </summary>
		protected override int InitialCount { get { return -1; } }
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection parameters = new FunctionParameterCollection();
			parameters.Add(new FunctionParameter(OperandDataType.Array));
			parameters.Add(new FunctionParameter(OperandDataType.Array));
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
