/*
 * Declares QUARTILE.INC as a FunctionQuartile subclass. It keeps the inherited evaluation and
 * result type and changes only the name, the code and the parameter list.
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
	#region FunctionQuartileInc
	public class FunctionQuartileInc : FunctionQuartile {
		/// <summary>
		/// Built once when the type is initialized and returned by Parameters for every instance.
		/// </summary>
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name {
			get {
				return "QUARTILE.INC";
			}
		}
		public override int Code {
			get {
				return 16460;
			}
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection parameters = new FunctionParameterCollection();
			// The data operand may be a reference, a single value or an array; the second operand
			// is the single quartile number.
			parameters.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value | OperandDataType.Array));
			parameters.Add(new FunctionParameter(OperandDataType.Value));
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
