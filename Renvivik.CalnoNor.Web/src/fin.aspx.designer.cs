namespace Renvivik.CalnoNor.Web
{
    public partial class FinancePage
    {
        protected global::System.Web.UI.WebControls.Panel panel1;

        protected global::System.Web.UI.WebControls.Table res_table;

        protected global::System.Web.UI.WebControls.Literal LiteralRightMenu;

        protected global::System.Web.UI.WebControls.Literal customHTMLTopLiteral;

        protected global::DevExpress.Web.ASPxButton buttonMakePayment;

        protected global::DevExpress.Web.ASPxPageControl pageContolTabs;

        protected global::DevExpress.Web.ContentControl receiptAndStatementTab;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl fin_ReceiptHistoryHeader;

        protected global::System.Web.UI.WebControls.Label lb_name;

        protected global::System.Web.UI.WebControls.DropDownList dropDownEditReceiptHistoryYear;

        protected global::System.Web.UI.WebControls.DropDownList dropDownEditReceiptHistoryMonth;

        protected global::System.Web.UI.WebControls.Table tab_rec;

        protected global::System.Web.UI.WebControls.Label Label1;

        protected global::System.Web.UI.WebControls.DropDownList dropDownEditStatementHistoryYear;

        protected global::System.Web.UI.WebControls.DropDownList dropDownEditStatementHistoryMonth;

        protected global::System.Web.UI.WebControls.Table tab_sta;

        protected global::System.Web.UI.WebControls.Button fin_but;

        protected global::DevExpress.Web.ContentControl transactionHistoryTab;

        protected global::System.Web.UI.WebControls.DropDownList dropDownEditTransactionHistoryYear;

        protected global::System.Web.UI.WebControls.DropDownList dropDownEditTransactionHistoryMonth;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl labelTransactionHistoryBalance;

        protected global::System.Web.UI.WebControls.ListView listViewTransactionHistory;

        protected global::DevExpress.Web.ASPxPopupControl popupPayment;

        protected UctrlMakePaymentAmount uxMakePaymentAmount;

        protected global::System.Web.UI.WebControls.HiddenField hiddenfieldStatementNumber;

        protected global::DevExpress.Web.ASPxCallback callbackAdditionalCharges;
    }
}
