/*
 * General-ledger payment transaction. The constructor fixes TransactionType to GeneralLedger. The
 * override lets the base build the root and Receipt elements, then adds a GLPayment element under
 * Receipt. It then stores the serialised root on Receipt.RenvivikImportXML and returns the root.
 */
using System.Xml.Linq;
using Renvivik.Common.SynComPort;
using Renvivik.Extensions;

namespace Renvivik.Model
{
    public class GLTransactionModel : TransactionModel
    {
        public int DebtorID { get; set; }
        public int DebtorStudentID { get; set; }

        public string GLDescription { get; set; }

        public string GLCode { get; set; }

        public string GLSubAllocationCode { get; set; }

        public string GLTaxCode { get; set; }

        public bool AddToTotalDefaultFlag { get; set; }

        public decimal? GLOverrideTaxPercentage { get; set; }

        public GLTransactionModel()
        {
            this.TransactionType = PortalGlobal.TransactionType.GeneralLedger;
        }

        protected override XElement CreateRenvivikImportXML(int id, string drawer)
        {
            // The base returns the Receipt element, so GLPayment is added as its child, not as a
            // child of the root.
            XElement node = base.CreateRenvivikImportXML(id, drawer);

            XElement subItem = CreateSubNodeGeneralLedger(this);

            node.Add(subItem);
            // The serialised copy is taken after GLPayment is added, so it includes the ledger
            // line.
            Receipt.RenvivikImportXML = renvivikXMLRootNode.IToString();

            // Unlike the base method, this returns the root element held in renvivikXMLRootNode.
            return renvivikXMLRootNode;
        }

        public static XElement CreateSubNodeGeneralLedger(GLTransactionModel glTransaction)
        {
            // An empty string means no override, and the attribute is then left out below.
            string taxPercent = !glTransaction.GLOverrideTaxPercentage.HasValue ? string.Empty : glTransaction.GLOverrideTaxPercentage.ToString();

            // GLAmount excludes the surcharge, and both values are already rounded to 2 places.
            // Example: Amount 110.00 and SurchargeAmount 1.65 give 108.35.
            XElement creditCard = new XElement("GLPayment",
                new XAttribute("GLCode", glTransaction.GLCode.IToString()),
                new XAttribute("GLAmount", glTransaction.Amount - glTransaction.SurchargeAmount),
                new XAttribute("GLDescription", glTransaction.GLDescription.IToString()),
                new XAttribute("GLSuballocationCode", glTransaction.GLSubAllocationCode.IToString()),
                new XAttribute("GLTaxCode", glTransaction.GLTaxCode.IToString()));

            if (!taxPercent.IIsNullOrEmpty())
            {
                creditCard.Add(new XAttribute("GLOverrideTaxPercentage", taxPercent));
            }

            return creditCard;
        }
    }
}
