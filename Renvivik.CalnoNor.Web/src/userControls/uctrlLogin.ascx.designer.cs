namespace Renvivik.CalnoNor.Web.userControls
{
	public partial class UctrlLogin
	{
		protected global::System.Web.UI.WebControls.Label label3;
		protected global::System.Web.UI.WebControls.Panel enterKeystrokePanel;
		protected global::System.Web.UI.WebControls.Label LabelUserName;
		protected global::System.Web.UI.WebControls.TextBox TextBoxUserName;
		protected global::System.Web.UI.WebControls.Label LabelPassword;
		protected global::System.Web.UI.WebControls.TextBox textBox2;
		protected global::System.Web.UI.WebControls.Label LabelNewPassword;
		protected global::System.Web.UI.WebControls.TextBox TextBoxNewPassword;
		protected global::System.Web.UI.WebControls.Label LabelConfirmNewPassword;
		protected global::System.Web.UI.WebControls.TextBox TextboxConfirmNewPassword;
		protected global::System.Web.UI.WebControls.Button loginButton;
		protected global::System.Web.UI.WebControls.HyperLink forgotPasswordhyperLink;
		protected global::System.Web.UI.WebControls.HyperLink returnToLoginPage;
		protected global::System.Web.UI.HtmlControls.HtmlGenericControl LoginPanelRecaptcha;
		protected global::System.Web.UI.WebControls.Label LabelFooterMessage;
		protected global::System.Web.UI.WebControls.Label labelLogoutMessage;
		protected global::System.Web.UI.WebControls.Label labelLoginMessage;
	}
}
