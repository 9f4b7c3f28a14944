/*
 * Implements the worksheet ACOSH function, the inverse hyperbolic cosine of one number, through
 * the identity ln(x + sqrt(x² − 1)); inputs outside the domain and overflowing results both become
 * a number error.
 */
using System;
namespace DevExpress.XtraSpreadsheet.Model {
    #region ACosH
    public class FunctionACosH : WorksheetFunctionSingleDoubleArgumentBase {
        static readonly FunctionParameterCollection functionParameters = PrepareParameters();

        public override string Name { get { return "ACOSH"; } }
        public override int Code { get { return 233; } }
        public override FunctionParameterCollection Parameters { get { return functionParameters; } }
        public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
        protected override VariantValue GetNumericResult(double argument) {
            // Below 1 there is no real result; at exactly 1 the square root is 0 and the result is
            // ln 1 = 0.
            if (argument >= 1) {
                double result = Math.Log(argument + Math.Sqrt(argument * argument - 1));
                // For very large arguments, argument * argument overflows to infinity, so the
                // logarithm is infinite too.
                if (Double.IsInfinity(result))
                    return VariantValue.ErrorNumber;
                return result;
            }
            else
                return VariantValue.ErrorNumber;
        }
        static FunctionParameterCollection PrepareParameters() {
            FunctionParameterCollection parameters = new FunctionParameterCollection();
            parameters.Add(new FunctionParameter(OperandDataType.Value));
            return parameters;
        }
    }
    #endregion
}
