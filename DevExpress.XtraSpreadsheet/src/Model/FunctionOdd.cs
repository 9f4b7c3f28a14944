/*
 * Implements ODD, which rounds a number away from zero to the nearest odd integer and leaves odd
 * integers unchanged.
 */
using System;
namespace DevExpress.XtraSpreadsheet.Model {
    #region Odd
    public class FunctionOdd : WorksheetNumericFunctionSingleArgumentBase {
        static readonly FunctionParameterCollection functionParameters = PrepareParameters();

        public override string Name { get { return "ODD"; } }
        public override int Code { get { return 298; } }
        public override FunctionParameterCollection Parameters { get { return functionParameters; } }
        public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }
        protected override double GetNumericResult(double argument) {
            // In C# the % operator keeps the sign of the dividend, so only positive odd integers
            // match here, and negative odd values give -1 and fall through.
            if (((argument % 2) == 1))
                return argument;
            if (argument >= 0)
                return Math.Floor((argument + 1) / 2) * 2 + 1;
            // Example: -2 gives floor(-0.5)·2 − 1 = -3, and -3 gives floor(-1)·2 − 1 = -3.
            return Math.Floor((argument + 1) / 2) * 2 - 1;
        }
        static FunctionParameterCollection PrepareParameters() {
            FunctionParameterCollection parameters = new FunctionParameterCollection();
            parameters.Add(new FunctionParameter(OperandDataType.Value));
            return parameters;
        }
    }
    #endregion
}
