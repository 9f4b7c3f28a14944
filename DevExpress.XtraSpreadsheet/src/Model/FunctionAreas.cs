/*
 * Implements AREAS: for a reference argument it returns how many separate ranges it holds,
 * counting each inner range of a union and treating any other range as one area, while an error
 * argument is passed back unchanged.
 */
namespace DevExpress.XtraSpreadsheet.Model {
    #region FunctionAreas
    public class FunctionAreas : WorksheetFunctionSingleArgumentBase {
        static readonly FunctionParameterCollection functionParameters = PrepareParameters();

        public override string Name { get { return "AREAS"; } }
        public override int Code { get { return 75; } }
        public override FunctionParameterCollection Parameters { get { return functionParameters; } }
        public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }

        protected override VariantValue EvaluateArgument(VariantValue argument, WorkbookDataContext context) {
            if(argument.IsError)
                return argument;
            // Example: a union of A1:B2 and D4 holds two inner ranges, so the result is 2.
            if (argument.CellRangeValue.RangeType == CellRangeType.UnionRange)
                return (double)((CellUnion)argument.CellRangeValue).InnerCellRanges.Count;
            return 1.0;
        }
        static FunctionParameterCollection PrepareParameters() {
            FunctionParameterCollection parameters = new FunctionParameterCollection();
            // Declared as a reference parameter, matching the read through CellRangeValue in
            // EvaluateArgument.
            parameters.Add(new FunctionParameter(OperandDataType.Reference));
            return parameters;
        }
    }
    #endregion
}
