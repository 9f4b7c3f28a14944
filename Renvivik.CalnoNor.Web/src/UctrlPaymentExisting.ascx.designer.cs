namespace Renvivik.CalnoNor.Web
{
    public partial class UctrlPaymentExisting
    {
        protected global::System.Web.UI.WebControls.PlaceHolder placeHolderFail;
        protected global::System.Web.UI.WebControls.Label errorNotifyTxt;
        protected global::System.Web.UI.WebControls.PlaceHolder placeholderCreditCardContainer;
        protected global::System.Web.UI.WebControls.Label paymentTypeToUseTxt;
        protected global::QUATAVIO.WebControls.QUATAVIOGridView creditCardGrid;
    }
}
