/*
 * Defines the spreadsheet functions FISHER and its inverse FISHERINV, each taking a single value
 * argument and returning a value. Both convert the argument to a number through the workbook
 * context. FISHER computes half the natural log of (1 + x) / (1 - x) and returns #NUM! outside
 * (-1, 1). FISHERINV computes (e^2y - 1) / (e^2y + 1) with no range check.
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
	#region FunctionFisher
	public class FunctionFisher : WorksheetFunctionSingleArgumentBase {
		/// <summary>
		/// Built once when the class is first used and shared by every instance through Parameters.
		/// </summary>
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name {
			get {
				return "FISHER";
			}
		}
		public override int Code {
			get {
				return 283;
			}
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection parameters = new FunctionParameterCollection();
			// The only parameter is declared with the Value operand type alone, without Reference
			// or Array.
			parameters.Add(new FunctionParameter(OperandDataType.Value));
			return parameters;
		}
		public override FunctionParameterCollection Parameters {
			get {
				return functionParameters;
			}
		}
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		/// <summary>
		/// Runs once for the single argument, and its return value is the function result.
		/// </summary>
		protected override VariantValue EvaluateArgument(VariantValue argument, WorkbookDataContext context) {
			VariantValue value = argument.ToNumeric(context);
			// A conversion error is returned unchanged as the function result.
			if (value.IsError)
				return value;
			// From here the value is known to be numeric, so NumericValue can be read safely.
			double arg = value.NumericValue;
			// The domain is the open interval (-1, 1). At -1 or 1 the ratio is 0 or infinite and
			// the logarithm has no finite value, so #NUM! is returned.
			if (arg <= -1 || arg >= 1)
				return VariantValue.ErrorNumber;
			// Example: 0.5 gives 0.5 * ln(1.5 / 0.5) = 0.5 * ln 3, about 0.5493.
			return (VariantValue)(0.5 * Math.Log((1 + arg) / (1 - arg)));
		}
	}
	#endregion
	#region FunctionFisherInv
	public class FunctionFisherInv : WorksheetFunctionSingleArgumentBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name {
			get {
				return "FISHERINV";
			}
		}
		public override int Code {
			get {
				return 284;
			}
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection parameters = new FunctionParameterCollection();
			parameters.Add(new FunctionParameter(OperandDataType.Value));
			return parameters;
		}
		public override FunctionParameterCollection Parameters {
			get {
				return functionParameters;
			}
		}
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		/// <summary>
		/// Uses the same single-argument path as FISHER, with the same parameter shape.
		/// </summary>
		protected override VariantValue EvaluateArgument(VariantValue argument, WorkbookDataContext context) {
			VariantValue value = argument.ToNumeric(context);
			// As in FISHER, a conversion error becomes the result unchanged.
			if (value.IsError)
				return value;
			// This is the inverse of FISHER. Example: 0.5493 gives (e^1.0986 - 1) / (e^1.0986 + 1)
			// = (3 - 1) / (3 + 1) = 0.5. Any real input maps into (-1, 1).
			return (VariantValue)((Math.Exp(2 * value.NumericValue) - 1) / (Math.Exp(2 * value.NumericValue) + 1));
		}
	}
	#endregion
}
