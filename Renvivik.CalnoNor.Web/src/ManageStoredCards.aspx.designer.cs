namespace Renvivik.CalnoNor.Web
{
    public partial class ManageStoredCards
    {
        protected global::System.Web.UI.WebControls.PlaceHolder placeHolderContainer;

        protected global::System.Web.UI.WebControls.Literal customHTMLTopLiteral;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl PaymentBreadCrumbs;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl BreadCrumbsColumn;

        protected global::Renvivik.CalnoNor.Web.userControls.UserCtrlBreadCrumbs UCtrlBreadCrumbs;

        protected global::System.Web.UI.WebControls.PlaceHolder paymentDetailUpdateResultPlaceHolder;

        protected UctrlPaymentDetailUpdate uxPaymentDetailResult;

        protected global::System.Web.UI.WebControls.PlaceHolder paymentDetailPlaceHolder;

        protected UctrlPaymentDetail uxPaymentDetail;

        protected global::System.Web.UI.WebControls.PlaceHolder paymentExistingPlaceHolder;

        protected global::System.Web.UI.WebControls.PlaceHolder creditCardHolder;

        protected global::QUATAVIO.WebControls.QUATAVIOGridView creditCardGrid;

        protected global::System.Web.UI.WebControls.PlaceHolder directDebitHolder;

        protected global::QUATAVIO.WebControls.QUATAVIOGridView directDebitGrid;

        protected global::QUATAVIO.WebControls.QUATAVIOButton buttonPrevious;

        protected global::QUATAVIO.WebControls.QUATAVIOButton buttonFinish;

        protected global::QUATAVIO.WebControls.QUATAVIOButton buttonNewPayment;

        protected global::QUATAVIO.WebControls.QUATAVIOPopUpControl PopUpTermsAndConfirm;

        protected global::QUATAVIO.WebControls.QUATAVIOAspxHiddenField HiddenFieldTermsData;

        protected global::System.Web.UI.WebControls.PlaceHolder PlaceHolderTermsIframeContainer;

        protected global::QUATAVIO.WebControls.QUATAVIOAspxCheckBox CheckBoxTermsAgree;

        protected global::QUATAVIO.WebControls.QUATAVIOButton ButtonTermsConfirmNextCredit;

        protected global::QUATAVIO.WebControls.QUATAVIOButton ButtonTermsConfirmNextDebit;

        protected global::QUATAVIO.WebControls.QUATAVIOButton ButtonTermsConfirmCancel;
    }
}
