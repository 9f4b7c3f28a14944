/*
 * Implements ISO.CEILING on top of FunctionCeilingMath by overriding EvaluateCore to accept only a
 * number and an optional significance, then handing the rounding to the inherited GetNumericResult
 * with mode fixed at 0.
 */
using System.Collections.Generic;

namespace DevExpress.XtraSpreadsheet.Model {
	public class FunctionIsoCeiling : FunctionCeilingMath {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "ISO.CEILING"; } }
		public override int Code { get { return 16417; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }

		protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
			VariantValue value = arguments[0].ToNumeric(context);
			if (value.IsError)
				return value;
			double number = value.NumericValue;

			double significance = 1;
			if (arguments.Count > 1) {
				// A missing or empty significance leaves the default 1; conversion errors from
				// either argument are returned unchanged before any rounding.
				if (!arguments[1].IsEmpty) {
					VariantValue value2 = arguments[1].ToNumeric(context);
					if (value2.IsError)
						return value2;
					significance = value2.NumericValue;
				}
			}
			// The literal 0 fills the mode slot, since ISO.CEILING has no third parameter.
			return GetNumericResult(number, significance, 0);
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection parameters = new FunctionParameterCollection();
			parameters.Add(new FunctionParameter(OperandDataType.Value));
			parameters.Add(new FunctionParameter(OperandDataType.Value, FunctionParameterOption.NonRequired));
			return parameters;
		}
	}
}
