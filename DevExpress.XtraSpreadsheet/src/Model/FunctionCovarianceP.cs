/*
 * Declares the COVARIANCE.P worksheet function on top of FunctionCovar. It supplies only a name, a
 * numeric code and a parameter list of two array operands, and inherits all evaluation unchanged.
 * Unlike the COVARIANCE.S class it keeps the inherited InitialCount.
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
	#region FunctionCovarianceP
	public class FunctionCovarianceP : FunctionCovar {
		/// <summary>
		/// Built once when the type is initialized and returned by Parameters for every instance,
		/// so a change to it would affect every COVARIANCE.P call.
		/// </summary>
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name {
			get {
				return "COVARIANCE.P";
			}
		}
		public override int Code {
			get {
				return 16461;
			}
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection parameters = new FunctionParameterCollection();
			// Both operands are arrays: the two data sets whose values are paired.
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
