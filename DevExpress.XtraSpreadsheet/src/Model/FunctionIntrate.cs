/*
 * Computes INTRATE as the gain per unit invested, scaled to one year by dividing by the year
 * fraction it receives as an argument.
 */
namespace DevExpress.XtraSpreadsheet.Model {
    public class FunctionIntrate : FunctionsUsingYearFracBase {
        public override string Name { get { return "INTRATE"; } }
        public override int Code { get { return 433; } }
        protected override VariantValue GetFinalResult(double investment, double redemption, double yearFrac) {
            // Example: 1000 growing to 1050 over 0.5 years gives 50 / 500 = 0.1.
            return (redemption - investment) / (investment * yearFrac);
        }
    }
}
