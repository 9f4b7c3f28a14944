namespace Renvivik.CalnoNor.Web.UserControlsExcursionDetails
{

    public partial class step2
    {

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl TextPanelTop;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl medicalConditionsSection;

        protected global::System.Web.UI.WebControls.HyperLink hyperlinkMedicalConditionsEdit;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblMedicalConditions;

        protected global::Renvivik.CalnoNor.Web.UserControlsMyDetails.UCtrlGridMedicalConditions uxMedicalConditions;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl medicationsSection;

        protected global::System.Web.UI.WebControls.HyperLink hyperlinkMedicationsEdit;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblMedications;

        protected global::Renvivik.CalnoNor.Web.UserControlsMyDetails.UCtrlGridMedications uxMedications;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl allergiesSection;

        protected global::System.Web.UI.WebControls.HyperLink hyperlinkAllergiesEdit;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl lblAllergies;

        protected global::Renvivik.CalnoNor.Web.UserControlsMyDetails.UCtrlGridMedicalAllergies uxMedicalAllergies;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl snGeneralConsents;

        protected global::System.Web.UI.WebControls.HyperLink hyperlinkConsentsEdit;

        protected global::Renvivik.CalnoNor.Web.UserControlsMyDetails.UCtrlGridConsents uxMedicalConsents;

        protected global::QUATAVIO.WebControls.QUATAVIOAspxCheckBox CheckboxStep2;

    }

}
