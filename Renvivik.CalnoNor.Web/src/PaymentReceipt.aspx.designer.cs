namespace Renvivik.CalnoNor.Web
{
    public partial class PaymentReceipt
    {
        protected global::System.Web.UI.WebControls.Literal customHTMLTopLiteral;

        protected global::System.Web.UI.WebControls.PlaceHolder placeHolderReceipt;

        protected global::System.Web.UI.WebControls.Label labelPaymentDescription;

        protected global::System.Web.UI.WebControls.Label labelAmount;

        protected global::System.Web.UI.WebControls.Label labelReceiptReference;

        protected global::System.Web.UI.WebControls.Label labelComment;

        protected global::Renvivik.CalnoNor.Web.UCtrlTransactionResultDebtor uxResultDebtor;

        protected global::Renvivik.CalnoNor.Web.UCtrlTransactionResultDonation uxResultDonation;

        protected global::Renvivik.CalnoNor.Web.UCtrlTransactionResultEvent uxResultEvent;

        protected global::Renvivik.CalnoNor.Web.UCtrlTransactionResultGL uxResultGL;

        protected global::Renvivik.CalnoNor.Web.UCtrlTransactionResultPledgeReceipt uxResultPledgeReceipt;
    }
}
