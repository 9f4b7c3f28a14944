/*
 * Implements ASINH, the inverse hyperbolic sine of one number, as ln(|x| + sqrt(x² + 1)) with the
 * sign of x restored afterwards; an infinite intermediate result becomes a number error.
 */
using System;
namespace DevExpress.XtraSpreadsheet.Model {
    #region ASinH
    public class FunctionAsinh : WorksheetFunctionSingleDoubleArgumentBase {
        static readonly FunctionParameterCollection functionParameters = PrepareParameters();

        public override string Name { get { return "ASINH"; } }
        public override int Code { get { return 232; } }
        public override FunctionParameterCollection Parameters { get { return functionParameters; } }
        public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
        protected override VariantValue GetNumericResult(double argument) {
            // Working on |x| avoids cancellation in x + sqrt(x² + 1) for large negative x; the
            // sign is put back below because asinh is odd. Example: x = -1 gives ln(1 + √2) ≈
            // 0.881, then -0.881.
            double result = Math.Log(Math.Abs(argument) + Math.Sqrt(argument * argument + 1));
            // Huge magnitudes make x * x overflow to infinity.
            if (Double.IsInfinity(result))
                return VariantValue.ErrorNumber;
            if (argument < 0)
                result = -result;
            return result;
        }
        static FunctionParameterCollection PrepareParameters() {
            FunctionParameterCollection parameters = new FunctionParameterCollection();
            parameters.Add(new FunctionParameter(OperandDataType.Value));
            return parameters;
        }
    }
    #endregion
}
