/*
 * Two worksheet functions, T.DIST.RT and F.DIST.RT, turn their arguments into numbers, return the
 * first conversion error they meet, truncate the degrees of freedom with Math.Floor and
 * range-check them. Each then returns 1 minus the value from FunctionTDotDist.GetResult or
 * FunctionFDotDist.GetResult. Each class builds its parameter list once, in a static field that
 * all its instances share.
 */
using DevExpress.Office.Utils;
using System;
using System.Collections.Generic;
namespace DevExpress.XtraSpreadsheet.Model {
    public class FunctionTDotDistDotRt : WorksheetFunctionBase{
        public override string Name { get { return "T.DIST.RT"; } }
        public override int Code { get { return 16480; } }
        public override FunctionParameterCollection Parameters { get { return functionParameters; } }
        public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }

        /// <summary>
        /// Arguments are converted in order, so an error in x is returned before the degrees of
        /// freedom are looked at. Degrees of freedom 2.9 floor to 2, while 0.5 floors to 0 and
        /// gives ErrorNumber. Any finite x, negative included, goes on to GetResult.
        /// </summary>
        protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
            VariantValue arg1 = arguments[0].ToNumeric(context);
            if (arg1.IsError) return arg1;
            double x = arg1.NumericValue;
            arg1 = arguments[1].ToNumeric(context);
            if (arg1.IsError) return arg1;
            double degreeFreedom = Math.Floor(arg1.NumericValue);
            if (degreeFreedom < 1 || degreeFreedom > 1e+10) return VariantValue.ErrorNumber;
            return GetResult(degreeFreedom, x);
        }

        /// <summary>
        /// Virtual, so a subclass can reuse the conversion and validation above and change only the
        /// final formula.
        /// </summary>
        protected virtual VariantValue GetResult(double degreeFreedom, double x) {
            return 1 - FunctionTDotDist.GetResult(degreeFreedom, x);
        }

        static readonly FunctionParameterCollection functionParameters = PrepareParameters();

        static FunctionParameterCollection PrepareParameters() {
          FunctionParameterCollection parameters = new FunctionParameterCollection();
          parameters.Add(new FunctionParameter(OperandDataType.Value));
          parameters.Add(new FunctionParameter(OperandDataType.Value));
          return parameters;
        }
    }
    public class FunctionFDotDistDotRt : WorksheetFunctionBase {
        public override string Name { get { return "F.DIST.RT"; } }
        public override int Code { get { return 16471; } }
        public override FunctionParameterCollection Parameters { get { return functionParameters; } }
        public override OperandDataType ReturnDataType { get { return OperandDataType.Value; } }

        /// <summary>
        /// All three arguments are converted before the range check, so a conversion error wins
        /// over ErrorNumber. Unlike T.DIST.RT, a negative x is rejected: x = -1 with 3 and 4
        /// degrees of freedom gives ErrorNumber.
        /// </summary>
        protected override VariantValue EvaluateCore(IList<VariantValue> arguments, WorkbookDataContext context) {
            VariantValue arg1 = arguments[0].ToNumeric(context);
            if (arg1.IsError) return arg1;
            double x = arg1.NumericValue;
            arg1 = arguments[1].ToNumeric(context);
            if (arg1.IsError) return arg1;
            double degreeFreedom1 = Math.Floor(arg1.NumericValue);
            arg1 = arguments[2].ToNumeric(context);
            if (arg1.IsError) return arg1;
            double degreeFreedom2 = Math.Floor(arg1.NumericValue);
            if (x < 0 || degreeFreedom1 < 1 || degreeFreedom2 < 1 || degreeFreedom1 > 1e+10 || degreeFreedom2 > 1e+10) return VariantValue.ErrorNumber;
            // Arguments are passed as degreeFreedom1, degreeFreedom2, x, not in the order they
            // were read.
            return 1 - FunctionFDotDist.GetResult(degreeFreedom1, degreeFreedom2, x);
        }

        static readonly FunctionParameterCollection functionParameters = PrepareParameters();

        /// <summary>
        /// Three value parameters, matching x and the two degrees of freedom read by EvaluateCore.
        /// </summary>
        static FunctionParameterCollection PrepareParameters() {
          FunctionParameterCollection parameters = new FunctionParameterCollection();
          parameters.Add(new FunctionParameter(OperandDataType.Value));
          parameters.Add(new FunctionParameter(OperandDataType.Value));
          parameters.Add(new FunctionParameter(OperandDataType.Value));
          return parameters;
        }
    }
}
