namespace Renvivik.CalnoNor.Web
{
    public partial class UctrlPaymentDetail
    {
        protected global::System.Web.UI.WebControls.PlaceHolder headingPlaceholder;
        protected global::System.Web.UI.WebControls.HiddenField EPS_FINGERPRINT;
        protected global::System.Web.UI.WebControls.HiddenField EPS_REDIRECT;
        protected global::System.Web.UI.WebControls.HiddenField EPS_RESULTURL;
        protected global::System.Web.UI.WebControls.HiddenField EPS_RESULTPARAMS;
        protected global::System.Web.UI.WebControls.HiddenField EPS_TIMESTAMP;
        protected global::System.Web.UI.WebControls.HiddenField EPS_MERCHANT;
        protected global::System.Web.UI.WebControls.HiddenField EPS_TYPE;
        protected global::System.Web.UI.WebControls.HiddenField EPS_CRN;
        protected global::System.Web.UI.WebControls.HiddenField EPS_ACTION;
        protected global::System.Web.UI.WebControls.PlaceHolder placeHolderFail;
        protected global::System.Web.UI.WebControls.Label errorNotifyTxt;
        protected global::System.Web.UI.WebControls.PlaceHolder paymentPlaceholder;
        protected global::System.Web.UI.WebControls.PlaceHolder placeholderStep1;
        protected global::System.Web.UI.WebControls.PlaceHolder placeholderDebtors;
        protected global::QUATAVIO.WebControls.QUATAVIOComboBox dropdownDebtors;
        protected global::System.Web.UI.WebControls.PlaceHolder placeholderStep2;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl paymentTypeDiv;
        protected global::System.Web.UI.WebControls.RadioButtonList radioButtonListPaymentType;
        protected global::System.Web.UI.WebControls.PlaceHolder editPaymentOptionInfoPlaceholder;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl HTMLeditInfoText;
        protected global::System.Web.UI.WebControls.PlaceHolder placeHolderCreditCard;
        protected global::QUATAVIO.WebControls.QUATAVIOComboBox comboBoxCardType;
        protected global::DevExpress.Web.ASPxTextBox cardHolderName;
        protected global::DevExpress.Web.ASPxTextBox cardIssuingBank;
        protected global::DevExpress.Web.ASPxImage imagePreviousCardNumberHint;
        protected global::DevExpress.Web.ASPxTextBox EPS_CARDNUMBER;
        protected global::QUATAVIO.WebControls.QUATAVIOComboBox EPS_EXPIRYMONTH;
        protected global::QUATAVIO.WebControls.QUATAVIOComboBox EPS_EXPIRYYEAR;
        protected global::System.Web.UI.WebControls.PlaceHolder placeholderDirectDebit;
        protected global::System.Web.UI.WebControls.PlaceHolder customHTMLTopPlaceholder;
        protected global::System.Web.UI.WebControls.Label customHtmlTopTxt;
        protected global::DevExpress.Web.ASPxTextBox ddFinancialInstitution;
        protected global::DevExpress.Web.ASPxTextBox ddBranchName;
        protected global::DevExpress.Web.ASPxTextBox ddAccountName;
        protected global::DevExpress.Web.ASPxTextBox ddBSB;
        protected global::DevExpress.Web.ASPxTextBox ddAccountNo;
        protected global::System.Web.UI.WebControls.PlaceHolder customHTMLBottomPlaceholder;
        protected global::System.Web.UI.WebControls.Label customHtmlBottomTxt;
        protected global::System.Web.UI.WebControls.PlaceHolder buttonPlaceholder;
        protected global::DevExpress.Web.ASPxButton buttonNextCreditCard;
        protected global::QUATAVIO.WebControls.QUATAVIOButton btnDebtorSelectionNext;
        protected global::DevExpress.Web.ASPxButton nextDirectDebitBtn;
        protected global::QUATAVIO.WebControls.QUATAVIOButton buttonPrevious;
    }
}
