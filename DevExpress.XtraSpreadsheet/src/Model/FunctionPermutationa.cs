/*
 * Implements PERMUTATIONA, the number of ordered selections with repetition, as n raised to k.
 * Both value arguments are converted to numbers in order, and the first conversion error is
 * returned unchanged. Each is truncated toward zero by an int cast before the sign check and the
 * power.
 */
using System;
using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet.Utils;
using System.Collections.Generic;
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
	public class FunctionPermutationa : WorksheetFunctionBase {
		/// <summary>
		/// Created once per type and returned by Parameters for every instance.
		/// </summary>
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name {
			get {
				return "PERMUTATIONA";
			}
		}
		public override int Code {
			get {
				return 16423;
			}
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection parameters = new FunctionParameterCollection();
			// Two single values: the number of items and the number chosen.
			parameters.Add(new FunctionParameter(OperandDataType.Value));
			parameters.Add(new FunctionParameter(OperandDataType.Value));
			return parameters;
		}
		public override FunctionParameterCollection Parameters {
			get {
				return functionParameters;
			}
		}
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			VariantValue value = arguments[0].ToNumeric(context);
			if (value.IsError)
				return value;
			// The cast drops the fraction, so 3.9 becomes 3 and -0.5 becomes 0.
			int n = (int)value.NumericValue;
			value = arguments[1].ToNumeric(context);
			if (value.IsError)
				return value;
			int k = (int)value.NumericValue;
			// Only negative counts give #NUM!, and zero is allowed: n = 0, k = 0 gives Math.Pow(0,
			// 0) = 1, while n = 3, k = 2 gives 9.
			if (n < 0 || k < 0)
				return VariantValue.ErrorNumber;
			return (VariantValue)Math.Pow(n, k);
		}
	}
}
