/*
 * Spreadsheet function registered as COUPDAYBS that passes settlement, maturity, frequency, basis
 * id and context unchanged to the shared coupon helper and returns its value.
 */
namespace DevExpress.XtraSpreadsheet.Model {
    public class FunctionCoupDayBs : FunctionCouponBase {
        public override string Name { get { return "COUPDAYBS"; } }
        public override int Code { get { return 0x1c4; } }
        protected override VariantValue GetResult(int settlement, int maturity, CouponFrequency frequency,
            int basisId, WorkbookDataContext context) {
            return CouponCalculationHelper.CalculateCoupDayBS(settlement, maturity, frequency, basisId, context);
        }
    }
}
