/*
 * Implements VALUE. It converts its single argument to a number with ToNumeric but rejects
 * booleans with ErrorInvalidValueInFunction.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	#region FunctionValue
	public class FunctionValue : WorksheetFunctionSingleArgumentBase {
		static readonly FunctionParameterCollection functionParameters = PrepareParameters();
		public override string Name { get { return "VALUE"; } }
		public override int Code { get { return 33; } }
		public override FunctionParameterCollection Parameters { get { return functionParameters; } }
		public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
		protected override VariantValue EvaluateArgument(VariantValue argument, WorkbookDataContext context) {
			// A boolean is rejected whether it is passed directly, as the first element of an
			// array or as the first cell of a range. Other items of an array or range are not
			// inspected here.
			if ((argument.IsArray && argument.ArrayValue[0].IsBoolean) ||
				(argument.IsCellRange && argument.CellRangeValue.GetFirstCellValue().IsBoolean) ||
				argument.IsBoolean)
				return VariantValue.ErrorInvalidValueInFunction;
			return argument.ToNumeric(context, true);
		}
		static FunctionParameterCollection PrepareParameters() {
			FunctionParameterCollection result = new FunctionParameterCollection();
			result.Add(new FunctionParameter(OperandDataType.Value));
			return result;
		}
	}
	#endregion
}
