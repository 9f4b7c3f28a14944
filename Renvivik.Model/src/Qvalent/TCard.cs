/*
 * Card details, each tagged through QvalentAttribute with a dotted key under "card.".
 */
using Renvivik.Attributes.Qvalent;

namespace Renvivik.Model.Qvalent
{
    public class TCard
    {
        /// <summary>
        /// None of these keys sets Required, unlike the customer credentials.
        /// </summary>
        [QvalentAttribute("card.PAN")]
        public string CardNumber { get; set; }

        [QvalentAttribute("card.CVN")]
        public string CardVerificationNumber { get; set; }

        [QvalentAttribute("card.expiryYear")]
        public string ExpiryYear { get; set; }

        [QvalentAttribute("card.expiryMonth")]
        public string ExpiryMonth { get; set; }

        [QvalentAttribute("card.currency")]
        public string Currency { get; set; }

        [QvalentAttribute("card.cardHolderName")]
        public string HolderName { get; set; }
    }
}
