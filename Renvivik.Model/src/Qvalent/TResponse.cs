/*
 * Gateway reply fields tagged through QvalentAttribute with keys under "response.".
 */
using Renvivik.Attributes.Qvalent;
using System;

namespace Renvivik.Model.Qvalent
{
    public class TResponse
    {
        TSummaryCode m_SummaryCode;

        /// <summary>
        /// Required, as are ResponseCode and Text.
        /// </summary>
        [QvalentAttribute("response.summaryCode", Required = true)]
        public TSummaryCode SummaryCode
        {
            get { return m_SummaryCode; }
            set { m_SummaryCode = value; }
        }

        /// <summary>
        /// Enum.Parse is case-sensitive here and accepts a member name or a number. A number is
        /// taken even if no member has that value, an unknown name throws ArgumentException and
        /// null throws ArgumentNullException.
        /// </summary>
        public void setSummaryCode(string aValue)
        {
            this.m_SummaryCode = (TSummaryCode)Enum.Parse(typeof(TSummaryCode), aValue);
        }

        [QvalentAttribute("response.responseCode", Required = true)]
        public string ResponseCode { get; set; }

        [QvalentAttribute("response.text", Required = true)]
        public string Text { get; set; }

        [QvalentAttribute("response.settlementDate")]
        public string SettlementDate { get; set; }

        [QvalentAttribute("response.receiptNo")]
        public string ReceiptNo { get; set; }

        [QvalentAttribute("response.cardSchemeName")]
        public string CardSchemeName { get; set; }

        [QvalentAttribute("response.creditGroup")]
        public string CreditGroup { get; set; }

        [QvalentAttribute("response.cvnResponse")]
        public string CvnResponse { get; set; }

        [QvalentAttribute("response.transactionDate")]
        public string TransactionDate { get; set; }

        [QvalentAttribute("response.authId")]
        public string AuthId { get; set; }
    }
}
