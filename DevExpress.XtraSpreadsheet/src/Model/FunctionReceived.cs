/*
 * Computes RECEIVED as investment / (1 - discount * yearFrac). For example, 1000, 0.05 and 0.5
 * give 1000 / 0.975 ≈ 1025.64.
 */
namespace DevExpress.XtraSpreadsheet.Model
{
    public class FunctionReceived : FunctionsUsingYearFracBase
    {
        public override string Name { get { return "RECEIVED"; } }
        public override int Code { get { return 434; } }
        protected override VariantValue GetFinalResult(double investment, double discount, double yearFrac)
        {
            return investment / (1.0 - discount * yearFrac);
        }
        /// <summary>
        /// True exactly when that denominator would be zero or negative.
        /// </summary>
        protected override bool CheckYearFrac(double discount, double yearFrac)
        {
            return yearFrac * discount >= 1.0;
        }
    }
}
