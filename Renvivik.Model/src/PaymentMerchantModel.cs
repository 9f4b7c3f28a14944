/*
 * Holds a merchant ID, its password and a finance database code as plain strings.
 */
namespace Renvivik.Model
{
    public class PaymentMerchantModel
    {
        public string MerchantID { get; set; }
        public string MerchantPassword { get; set; }
        public string SynFinanceDatabaseCode { get; set; }
    }
}
