/*
 * Customer fields tagged through QvalentAttribute with keys under "customer.".
 */
using Renvivik.Attributes.ConfigFile;
using Renvivik.Attributes.Qvalent;

namespace Renvivik.Model.Qvalent
{
    public class TCustomer
    {
        /// <summary>
        /// UserName, Password and Merchant are the only fields marked Required. They are the only
        /// ones that also carry a pipe-separated ConfigFileAttribute path with AllowEmptyFlag
        /// false; the three order and reference numbers carry the key alone.
        /// </summary>
        [QvalentAttribute("customer.username", Required = true)]
        [ConfigFileAttribute("PaymentGateway|Debtor|Qvalent|Customer|Username", AllowEmptyFlag = false)]
        public string UserName { get; set; }

        [QvalentAttribute("customer.password", Required = true)]
        [ConfigFileAttribute("PaymentGateway|Debtor|Qvalent|Customer|Password", AllowEmptyFlag = false)]
        public string Password { get; set; }

        [QvalentAttribute("customer.merchant", Required = true)]
        [ConfigFileAttribute("PaymentGateway|Debtor|Qvalent|Customer|MerchantId", AllowEmptyFlag = false)]
        public string Merchant { get; set; }

        [QvalentAttribute("customer.orderNumber")]
        public string OrderNumber { get; set; }

        [QvalentAttribute("customer.originalOrderNumber")]
        public string OriginalOrderNumber { get; set; }

        [QvalentAttribute("customer.customerReferenceNumber")]
        public string ReferenceNumber { get; set; }
    }
}
