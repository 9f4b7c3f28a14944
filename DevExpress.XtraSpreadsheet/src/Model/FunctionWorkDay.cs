/*
 * Evaluates WORKDAY by handing its arguments to the evaluator of the base class it derives from.
 * It accepts two required arguments and an optional third that may be an array. When the third is
 * given, it first inserts a fixed numeric argument that the base evaluator expects.
 */
using System;
using System.Collections.Generic;
namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionWorkDay
	public class FunctionWorkDay : FunctionWorkdayIntl {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override FunctionParameterCollection Parameters {
			get { return functionParameters; }
		}
		public override string Name { get { return "WORKDAY"; } }
		public override int Code { get { return 471; } }
		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			// With three arguments, a numeric 1 is inserted just before the last one, so the third
			// argument moves to the fourth slot. With two arguments the list passes through
			// unchanged. The caller's list is modified in place.
			if (arguments.Count == 3) {
				VariantValue defaultParameter = new VariantValue();
				defaultParameter.NumericValue = 1; 
				arguments.Insert(arguments.Count - 1, defaultParameter);
			}
			return base.EvaluateCore(arguments, context);
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection parameters = new FunctionParameterCollection();
			parameters.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value));
			parameters.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value));
			parameters.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value | OperandDataType.Array, FunctionParameterOption.NonRequired)); 
			return parameters;
		}
	}
	#endregion
}
