/*
 * Online payment transaction that builds the finance import XML. Callers use CreateImportXML,
 * which calls the virtual CreateRenvivikImportXML. The base version checks the card type, stamps
 * Receipt.Date and builds a root element holding one Receipt element. Overrides add type-specific
 * children. The root is kept in renvivikXMLRootNode, which the error methods edit. Each edit
 * re-serialises the root into Receipt.RenvivikImportXML, so CreateImportXML must run before
 * AddErrorMessage or GetErrorMessage.
 */
using System;
using System.Xml.Linq;
using Renvivik.Common.SynComPort;
using Renvivik.Extensions;

namespace Renvivik.Model
{
    /// <summary>
    /// Online payment transaction. It builds the finance import XML and keeps the serialised copy
    /// on Receipt.RenvivikImportXML.
    /// </summary>
    public class TransactionModel
    {
        /// <summary>
        /// Name of the attribute on the root element that collects error text.
        /// </summary>
        private const string ATTR_ERROR = "Error";
        private const string NODE_RECEIPT = "Receipt";

        /// <summary>
        /// Stored unrounded. The getter rounds to 2 places with Math.Round's default to-even rule,
        /// so 2.345 reads as 2.34 and 2.355 as 2.36.
        /// </summary>
        private decimal _amount;

        private decimal _surchargeAmount;

        /// <summary>
        /// Null until CreateRenvivikImportXML runs. The error methods below read it.
        /// </summary>
        protected XElement renvivikXMLRootNode;

        private ReceiptsOnlineModel m_receipt;

        public string Description { get; set; }

        public string SummaryCode { get; set; }

        public string Code { get; set; }

        public string Text { get; set; }

        public string CreditCardRef { get; set; }
        public string CreditCardTypeDescription { get; set; }

        public int ExpiryMonth { get; set; }

        public int ExpiryYear { get; set; }

        public string CRN { get; set; }

        public int OnlinePaymentMerchantsSeq { get; set; }

        public int OnlinePaymentOptionLevelTwoSeq { get; set; }

        public int OnlinePaymentOptionLevelThreeSeq { get; set; }
        public string LongDescription { get; set; }
        public string SecurityHash { get; set; }
        public decimal Amount
        {
            get
            {
                return Math.Round(_amount, 2);
            }
            set
            {
                _amount = value;
            }
        }

        public decimal SurchargeAmount
        {
            get
            {
                return Math.Round(_surchargeAmount, 2);
            }
            set
            {
                _surchargeAmount = value;
            }
        }

        public bool HasSurcharge { get; set; }

        public int PaymentMethodSeq { get; set; }

        public bool IsFreeAndNoPaymentProvider
        {
            get
            {
                // True only when no merchant is set, the rounded Amount is 0 and CRN is empty.
                return OnlinePaymentMerchantsSeq == 0 && IsFree && CRN.IIsNullOrEmpty();
            }
        }
        public bool IsFree
        {
            get
            {
                // Uses the rounded Amount, so a raw 0.004 rounds to 0.00 and counts as free.
                return Amount == 0;
            }
        }
        public PortalGlobal.TransactionType TransactionType { get; set; }

        public ReceiptsOnlineModel Receipt
        {
            get
            {
                // Created lazily, so the getter never returns null. Assigning null makes the next
                // read create a fresh receipt.
                if (m_receipt == null)
                {
                    m_receipt = new ReceiptsOnlineModel();
                }

                return m_receipt;
            }
            set
            {
                m_receipt = value;
            }
        }

        /// <summary>
        /// Does nothing here and is only a hook for derived types.
        /// </summary>
        public virtual void Reset()
        {

        }
        protected virtual XElement CreateRenvivikImportXML(int id, string drawer)
        {
            // A blank card type is accepted only when Receipt.TotalAmount is 0 and the type is
            // SelectedOptionPayment or OnlineExamTicketReceipt. Any other case throws, with the
            // detail in the inner exception.
            if (string.IsNullOrWhiteSpace(Receipt.CreditCardType))
            {
                if (Receipt.TotalAmount != 0 || (TransactionType != PortalGlobal.TransactionType.SelectedOptionPayment 
                                && TransactionType != PortalGlobal.TransactionType.OnlineExamTicketReceipt))
                {
                    throw new Exception("Unexpected error has occured. Please try again", new Exception("TransactionModel.CreateRenvivikImportXML: Credit Card Type not specified"));
                }
            }
            // Overwrites any earlier receipt date. The same value fills both the FileCreated and
            // Date attributes below.
            Receipt.Date = DateTime.Now;
            string reference = Receipt.TransactionReferenceID.IToString();
            long receiptNumber = Receipt.ReceiptsOnlineSeq;

            decimal totalAmount = this.Amount;
            string comment = Receipt.Comment.IToString();
            String expiryDate = string.Empty;
            // The expiry is written only when both month and year are positive. A two-digit year
            // is expanded by the culture calendar, and the day is fixed at 1. A month outside 1 to
            // 12 makes the DateTime constructor throw.
            if (this.ExpiryYear > 0 && this.ExpiryMonth > 0)
            {
                int year = System.Threading.Thread.CurrentThread.CurrentCulture.Calendar.ToFourDigitYear(this.ExpiryYear);
                DateTime dt = new DateTime(year, this.ExpiryMonth, 1);
                // The slash in a custom format is the current culture's date separator, so the
                // text follows the thread culture.
                expiryDate = dt.ToString("dd/MM/yyyy");
            }

            // Each call replaces the stored root, so earlier error attributes are lost.
            renvivikXMLRootNode = new XElement("Renvivik",
                new XAttribute("FileVersion", "1.00"),
                new XAttribute("FileCreated", Receipt.Date.ToString("dd/MM/yyyy")),
                new XAttribute("SupplierReference", "Renvivik Management Systems"));


            // The ID attribute comes from Receipt.ID.
            int idValue = this.Receipt.ID;
            
            XElement rootItem = new XElement(NODE_RECEIPT,
                new XAttribute("ReceiptNumber", receiptNumber),
                new XAttribute("Date", Receipt.Date.ToString("dd/MM/yyyy")),
                new XAttribute("ID", idValue),
                new XAttribute("Description", this.Description.IToString()),
                new XAttribute("Drawer", drawer),
                new XAttribute("TotalAmount", totalAmount),
                new XAttribute("SurchargeAmount", this.SurchargeAmount),
                new XAttribute("BankStatementReference", reference),
                new XAttribute("CreditCardType", this.Receipt.CreditCardType.IToString()),
                new XAttribute("CreditCardNumber", this.CreditCardRef.IToString()),
                new XAttribute("CreditCardExpiryDate", expiryDate),
                new XAttribute("OnlinePaymentMerchantsSeq", this.OnlinePaymentMerchantsSeq),
                new XAttribute("Comment", comment));

            renvivikXMLRootNode.Add(rootItem);


            // Returns the Receipt element, not the root. The base does not write
            // Receipt.RenvivikImportXML; the GL override does.
            return rootItem;
        }

        public void AddErrorMessage(string errorMsg)
        {
            // Needs renvivikXMLRootNode to exist. Casting a missing attribute to string gives
            // null.
            string errorAttr = (string)renvivikXMLRootNode.Attribute(ATTR_ERROR);

            if (errorAttr.IIsNullOrEmpty())
            {
                renvivikXMLRootNode.Add(new XAttribute(ATTR_ERROR, errorMsg));
            }
            else
            {
                // New text is appended after a space. Example: an existing "A" plus "B" gives "A
                // B".
                renvivikXMLRootNode.SetAttributeValue(ATTR_ERROR, StringX.IFormat("{0} {1}", errorAttr, errorMsg));
            }                

            // The stored XML copy is refreshed after every added message.
            Receipt.RenvivikImportXML = renvivikXMLRootNode.IToString();
        }

        public string GetErrorMessage()
        {
            // Returns null when no error has been recorded. It needs the root to exist.
            return (string)renvivikXMLRootNode.Attribute(ATTR_ERROR);
        }

        public void RemoveErrorAttribute()
        {
            // Returns without change when no XML has been built yet, or when the root has no
            // Receipt child.
            if (renvivikXMLRootNode == null) { return; }

            XElement receiptNode = renvivikXMLRootNode.Element(NODE_RECEIPT);

            if (receiptNode == null) { return; }

            XAttribute errorAttr = renvivikXMLRootNode.Attribute(ATTR_ERROR);

            // The copy is re-serialised only when an Error attribute was actually removed from the
            // root.
            if (errorAttr != null)
            {
                errorAttr.Remove();
                Receipt.RenvivikImportXML = renvivikXMLRootNode.IToString();
            }
        }

        /// <summary>
        /// Public entry point. Overrides of CreateRenvivikImportXML add type-specific elements.
        /// </summary>
        public virtual XElement CreateImportXML(int id, string drawer)
        {
            // The result depends on the override: the base returns the Receipt element and
            // GLTransactionModel returns the root.
            return CreateRenvivikImportXML(id, drawer);
        }
    }
}
