/*
 * Implements ATANH for one number through 0.5 · ln((1 + x) / (1 − x)), which has a real value only
 * strictly between -1 and 1.
 */
using System;
namespace DevExpress.XtraSpreadsheet.Model {
    #region Atanh
    public class FunctionAtanh : WorksheetFunctionSingleDoubleArgumentBase {
        static readonly FunctionParameterCollection functionParameters = PrepareParameters();

        public override string Name { get { return "ATANH"; } }
        public override int Code { get { return 234; } }
        public override FunctionParameterCollection Parameters { get { return functionParameters; } }
        public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }

        protected override VariantValue GetNumericResult(double argument) {
            // Both ends are excluded: x = 1 divides by zero and x = -1 takes the log of zero, and
            // outside the range the quotient turns negative. Example: 0.5 gives 0.5 · ln 3 ≈
            // 0.549.
            if (argument > -1 && argument < 1)
                return 0.5 * Math.Log((1 + argument) / (1 - argument));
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
