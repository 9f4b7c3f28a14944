/*
 * Implements ISREF, which gives TRUE when its argument is a cell range and FALSE for any other
 * value it is handed.
 */
namespace DevExpress.XtraSpreadsheet.Model {
    #region FunctionIsRef
    public class FunctionIsRef : FunctionIsBase {
        static readonly FunctionParameterCollection functionParameters = PrepareParameters();

        public override string Name { get { return "ISREF"; } }
        public override int Code { get { return 105; } }
        public override FunctionParameterCollection Parameters { get { return functionParameters; } }
        public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }

        /// <summary>
        /// Any cell range gives TRUE without looking at the contents of its cells.
        /// </summary>
        protected override VariantValue EvaluateCellRangeValue(VariantValue value, WorkbookDataContext context) {
            return true;
        }
        /// <summary>
        /// Any argument routed here is not a range, so the answer is FALSE whatever its value.
        /// </summary>
        protected internal override VariantValue EvaluateArgumentCore(VariantValue argument) {
            return false;
        }
        static FunctionParameterCollection PrepareParameters() {
            FunctionParameterCollection parameters = new FunctionParameterCollection();
            // References, values and arrays are all accepted, so every kind of operand can be
            // tested.
            parameters.Add(new FunctionParameter(OperandDataType.Reference | OperandDataType.Value | OperandDataType.Array));
            return parameters;
        }
    }
    #endregion
}
