namespace Renvivik.CalnoNor.Web
{
    public partial class UctrlPaymentDetailUpdate
    {
        protected global::System.Web.UI.WebControls.PlaceHolder successPlaceholder;
        protected global::System.Web.UI.WebControls.Label succssActionTxt;
        protected global::System.Web.UI.WebControls.PlaceHolder ddPlaceholder;
        protected global::System.Web.UI.WebControls.Label ddFinancialInstitution;
        protected global::System.Web.UI.WebControls.Label ddBranchName;
        protected global::System.Web.UI.WebControls.Label ddAccountName;
        protected global::System.Web.UI.WebControls.Label ddBSB;
        protected global::System.Web.UI.WebControls.Label ddAccountNo;
        protected global::System.Web.UI.WebControls.PlaceHolder ccPlaceholder;
        protected global::System.Web.UI.WebControls.Label ccType;
        protected global::System.Web.UI.WebControls.Label ccHolderName;
        protected global::System.Web.UI.WebControls.Label ccIssuingBank;
        protected global::System.Web.UI.WebControls.Label ccNumber;
        protected global::System.Web.UI.WebControls.Label ccExpiry;
        protected global::System.Web.UI.WebControls.PlaceHolder failPlaceholder;
        protected global::System.Web.UI.WebControls.Label failActionTxt;
    }
}
