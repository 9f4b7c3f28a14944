/*
 * Data holder that TransactionModel reads and writes while it builds the import XML.
 */
using System;

namespace Renvivik.Model
{
    /// <summary>
    /// Online receipt row. RenvivikImportXML holds the serialised import document.
    /// </summary>
    public class ReceiptsOnlineModel
    {
        public int ID { get; set; }

        public string TransactionReferenceID { get; set; }
        public int ReceiptsOnlineSeq { get; set; }
        public string Comment { get; set; }
        /// <summary>
        /// CreateRenvivikImportXML overwrites Date with the current time and writes
        /// ReceiptsOnlineSeq as the ReceiptNumber attribute.
        /// </summary>
        public int PostingNumber { get; set; }
        public int ReceiptNumber { get; set; }
        public DateTime Date { get; set; }
        public string OnlineProcessedBankStatus { get; set; }
        public string CreditCardReference { get; set; }
        public string CreditCardType { get; set; }
        public string RenvivikImportXML { get; set; }
        /// <summary>
        /// A TotalAmount of 0 is one of the conditions under which TransactionModel accepts a blank
        /// CreditCardType.
        /// </summary>
        public decimal TotalAmount { get; set; }
        public decimal SurchargeAmount { get; set; }
        /// <summary>
        /// A nullable enum, so it stays null until a payment type is chosen.
        /// </summary>
        public refPaymentTypeCodeType? refPaymentTypeCode { get; set; }
        public string TmpPaymentParamsXML { get; set; }
        public int OnlinePaymentMerchantsSeq { get; set; }
        public bool IsPaid { get; set; }
    }
}
