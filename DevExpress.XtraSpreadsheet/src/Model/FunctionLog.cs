/*
 * Implements LOG with an optional base that defaults to 10. EvaluateCore converts the number and,
 * when present, the base, returning the first conversion error it meets. GetNumericResult then
 * checks the domain and computes the logarithm.
 */
using System;
using System.Collections.Generic;
namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionLog
	public class FunctionLog : WorksheetFunctionBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "LOG"; } }
		public override int Code { get { return 109; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		#region PrepareParameters
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Value));
			result.Add(new FunctionParameter(OperandDataType.Value, FunctionParameterOption.NonRequired));
			return result;
		}
		#endregion
		#region EvaluateCore
		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			VariantValue argument = arguments[0].ToNumeric(context);
			if (argument.IsError)
				return argument;
			VariantValue logarithmBase;
			// The base is read only when a second argument was passed; otherwise it is 10, so
			// LOG(100) gives 2.
			if (arguments.Count == 2) {
				logarithmBase = arguments[1].ToNumeric(context);
				if (logarithmBase.IsError)
					return logarithmBase;
			}
			else
				logarithmBase = 10d;
			return GetNumericResult((double)argument.NumericValue, (double)logarithmBase.NumericValue);
		}
		VariantValue GetNumericResult(double argument, double logarithmBase) {
			// The checks run in a fixed order, and a number at or below zero gives #NUM! before
			// the base is examined. So LOG(0,1) is #NUM!, while LOG(5,1) is #DIV/0! because ln 1
			// is zero. LOG(8,2) gives 3.
			if (argument <= 0) {
				return VariantValue.ErrorNumber;
			}
			else {
				if (logarithmBase == 1) {
					return VariantValue.ErrorDivisionByZero;
				}
				else {
					if (logarithmBase <= 0) {
						return VariantValue.ErrorNumber;
					}
					else {
						return Math.Log(argument, logarithmBase);
					}
				}
			}
		}
		#endregion
	}
	#endregion
}
