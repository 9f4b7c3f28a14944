/*
 * Implements ATAN2, which takes the x coordinate first and the y coordinate second, converts each
 * to a number, and returns the angle of the point (x, y) from the positive x axis in radians.
 */
namespace DevExpress.XtraSpreadsheet.Model {
    #region Atan2
    public class FunctionAtan2 : WorksheetFunctionBase {
        static readonly FunctionParameterCollection functionParameters = PrepareParameters();

        public override string Name { get { return "ATAN2"; } }
        public override int Code { get { return 97; } }
        public override FunctionParameterCollection Parameters { get { return functionParameters; } }
        public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
        protected override VariantValue EvaluateCore(System.Collections.Generic.IList<VariantValue> arguments, WorkbookDataContext context) {
            // x is converted and checked before y, so when both arguments fail the error from x is
            // the one returned.
            VariantValue xCoordinate = arguments[0].ToNumeric(context);
            if (xCoordinate.IsError)
                return xCoordinate;
            VariantValue yCoordinate = arguments[1].ToNumeric(context);
            if (yCoordinate.IsError)
                return yCoordinate;
            return GetNumericResult(xCoordinate.NumericValue, yCoordinate.NumericValue);
        }
        VariantValue GetNumericResult(double x, double y) {
            // The origin has no direction, so it is reported as a division-by-zero error instead
            // of an angle.
            if (x == 0 && y == 0)
                return VariantValue.ErrorDivisionByZero;
            // Math.Atan2 takes y first, so the spreadsheet order is swapped here; the result lies
            // in (-π, π]. Example: x = 1, y = 1 gives π/4 ≈ 0.785.
            return System.Math.Atan2(y, x);
        }
        static FunctionParameterCollection PrepareParameters() {
            FunctionParameterCollection parameters = new FunctionParameterCollection();
            parameters.Add(new FunctionParameter(OperandDataType.Value));
            parameters.Add(new FunctionParameter(OperandDataType.Value));
            return parameters;
        }
    }
    #endregion
}
