namespace Renvivik.CalnoNor.Web
{
    public partial class MakePayment
    {
        protected global::DevExpress.Web.ASPxGlobalEvents globalEvents;

        protected global::QUATAVIO.WebControls.QUATAVIOPopUpControl popupConfirmPayment;

        protected global::QUATAVIO.WebControls.QUATAVIOAspxLabel labelPopupConfirmMessage;

        protected global::QUATAVIO.WebControls.QUATAVIOButton buttonPopupConfirmPaymentOK;

        protected global::QUATAVIO.WebControls.QUATAVIOButton buttonPopupConfirmPaymentCancel;

        protected global::System.Web.UI.WebControls.Literal customHTMLTopLiteral;

        protected global::System.Web.UI.WebControls.PlaceHolder placeHolderContainer;

        protected global::System.Web.UI.WebControls.Label labelPaymentDescription;

        protected global::System.Web.UI.WebControls.PlaceHolder placeHolderSurcharge;

        protected global::System.Web.UI.WebControls.Label labelPaymentBeforeSurcharge;

        protected global::System.Web.UI.WebControls.Label labelSurchargeAmount;

        protected global::System.Web.UI.WebControls.Label amountToPay;

        protected global::System.Web.UI.WebControls.PlaceHolder placeholderEvents;

        protected global::System.Web.UI.WebControls.Label labelEventTicketTimeLeftCounter;

        protected global::System.Web.UI.WebControls.PlaceHolder placeHolderNoAmount;

        protected global::DevExpress.Web.ASPxPopupControl popupPayment;

        protected global::Renvivik.CalnoNor.Web.UctrlMakePaymentAmount uxMakePaymentAmount;

        protected global::System.Web.UI.WebControls.PlaceHolder placeHolderMain;

        protected global::DevExpress.Web.ASPxRadioButtonList newExistingType;

        protected global::System.Web.UI.WebControls.PlaceHolder placeHolderSaveDetailsForNextTime;

        protected global::DevExpress.Web.ASPxCheckBox toggleSaveDetailsForNextTime;

        protected global::Renvivik.CalnoNor.Web.UctrlPaymentDetailUpdate uxPaymentDetailResult;

        protected global::Renvivik.CalnoNor.Web.UCtrlAdhocPaymentDetail uxAdhocPayment;

        protected global::Renvivik.CalnoNor.Web.UctrlPaymentDetail uxSaveNewPayment;

        protected global::Renvivik.CalnoNor.Web.UctrlPaymentExisting uxExisting;

        protected global::DevExpress.Web.ASPxButton buttonNextCreditCard;

        protected global::DevExpress.Web.ASPxButton buttonPayNowAdhoc;

        protected global::DevExpress.Web.ASPxButton buttonPayNowExisting;

        protected global::QUATAVIO.WebControls.QUATAVIOButton buttonCancel;

        protected global::QUATAVIO.WebControls.QUATAVIOButton btnEnterAmount;
    }
}
