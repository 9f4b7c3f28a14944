/*
 * Order details tagged through QvalentAttribute with keys under "order.". Amounts are kept as
 * doubles, and only their whole-cent string forms carry keys.
 */
using Renvivik.Attributes.Qvalent;
using System;

namespace Renvivik.Model.Qvalent
{
    public class TOrder
    {
        [QvalentAttribute("order.type", Required = true)]
        public string Type { get; set; }

        public Double Amount { get; set; }

        [QvalentAttribute("order.amount")]
        public string AmountInCents
        {
            // Multiplies by 100 and rounds half to even, so 123.456 gives 12345.6, then 12346 and
            // finally "12346", while 0.125 gives 12.5 and then "12". Read-only, and a negative
            // amount throws OverflowException in ToUInt64.
            get    { return Convert.ToString(Convert.ToUInt64(Math.Round(Amount * 100))); }
        }

        [QvalentAttribute("order.ECI")]
        public string ECI { get; set; }

        [QvalentAttribute("order.authId")]
        public string AuthId { get; set; }

        public Double SurchargeAmount { get; set; }

        [QvalentAttribute("order.includedSurchargeAmount")]
        public string SurchargeAmountInCents
        {
            // Converted by the same rule as AmountInCents.
            get { return Convert.ToString(Convert.ToUInt64(Math.Round(SurchargeAmount * 100))); }
        }

        [QvalentAttribute("order.xid")]
        public string Xid { get; set; }

        [QvalentAttribute( "order.cavv")]
        public string Cavv { get; set; }

        [QvalentAttribute("order.ipaAddress")]
        public string IpAddress { get; set; }
    }
}
