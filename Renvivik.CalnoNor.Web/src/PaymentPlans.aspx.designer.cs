namespace Renvivik.CalnoNor.Web
{
    public partial class PaymentPlans
    {
        protected global::QUATAVIO.WebControls.QUATAVIOAspxLoadingPanel LoadingPanelPortalPaymentPlans;
        protected global::QUATAVIO.WebControls.QUATAVIOAspxCallbackPanel CallbackPanelPlans;
        protected global::DevExpress.Web.PanelContent PanelContent1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl tdBreadCrumbsColumn;
        protected global::Renvivik.CalnoNor.Web.userControls.UserCtrlBreadCrumbs UCtrlBreadCrumbs;
        protected global::QUATAVIO.WebControls.QUATAVIOPopUpControl PopUpPaymentPlansConfirm;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divConfirmReviewText;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl PConfirmSelectionText;
        protected global::QUATAVIO.WebControls.QUATAVIOButton buttonPopupContinue;
        protected global::QUATAVIO.WebControls.QUATAVIOButton buttonPopupBack;
        protected UCtrlEmailRequirement uctrlEmailRequirement;
        protected global::System.Web.UI.WebControls.Literal customHTMLTopLiteral;
        protected global::QUATAVIO.WebControls.QUATAVIOAspxHiddenField HiddenfieldPaymentPlans;
        protected global::DevExpress.Web.ASPxHiddenField ASPxHiddenField1;
        protected global::System.Web.UI.WebControls.PlaceHolder placeholderContent;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl h2YourAccountBalanceSummary;
        protected global::QUATAVIO.WebControls.QUATAVIOGridView GridViewBalanceSummary;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DivExpiredPlans;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl h2CurrentPlanNotSelectable;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DivActivePlanPostPublishDates;
        protected global::System.Web.UI.WebControls.ListView ListViewSelectedExpiredPlans;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DivRegionAvailablePaymentMethods;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl h2AvailablePaymentMethods;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divAvailablePaymentMethodsInfo;
        protected global::System.Web.UI.WebControls.ListView ListViewSchoolAdministerdMethod;
        protected global::System.Web.UI.WebControls.ListView ListViewSelfAdministerdMethod;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divRegionAvailablePaymentPlans;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DivActivePlans;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl H2AvailablePaymentPlans;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divAvailablePaymentInfo;
        protected global::System.Web.UI.WebControls.ListView ListViewPaymentOptionsOne;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DivRegionCommitPlan;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl h2SubmitSection;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divSubmitSelectionInfo;
        protected global::QUATAVIO.WebControls.QUATAVIOAspxCheckBox CheckBoxTCAgree;
        protected global::System.Web.UI.WebControls.Label agreeTextLabel;
        protected global::QUATAVIO.WebControls.QUATAVIOButton ButtonSubmitOptions;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divReviewMessageTemplate;
        protected global::DevExpress.Web.ASPxGlobalEvents globalEventsPaymentPlans;
    }
}
