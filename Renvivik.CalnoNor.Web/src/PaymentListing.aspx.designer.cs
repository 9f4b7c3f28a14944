namespace Renvivik.CalnoNor.Web
{
    public partial class PaymentListing
    {
        protected global::System.Web.UI.WebControls.Literal customHTMLTopLiteral;
        protected global::System.Web.UI.WebControls.PlaceHolder placeholderContent;
        protected global::System.Web.UI.WebControls.Repeater repeaterListOptions;
        protected global::DevExpress.Web.ASPxPopupControl popupPayment;
        protected global::Renvivik.CalnoNor.Web.UctrlMakePaymentAmount uxMakePaymentAmount;
    }
}
