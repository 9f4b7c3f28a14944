namespace Renvivik.CalnoNor.Web.UserControlsAdminConfiguration
{
    public partial class UCtrlAdminSideMenuSetting
    {
        protected global::QUATAVIO.WebControls.QUATAVIOAspxCheckBox checkboxEnableCommunityMemberMenuIntro;
        protected global::QUATAVIO.WebControls.QUATAVIOAspxCheckBox CheckBoxLeftHandSideMenuFlag;
        protected global::QUATAVIO.WebControls.QUATAVIOAspxCheckBox CheckBoxEnableYearLevelFiltering;
        protected global::QUATAVIO.WebControls.QUATAVIOComboBox comboBoxMenuType;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl MenuTypesAndURLS;
        protected global::QUATAVIO.WebControls.QUATAVIOAspxCheckBox CheckBoxFamily;
        protected global::QUATAVIO.WebControls.QUATAVIOAspxCheckBox CheckBoxParentGuardian;
        protected global::QUATAVIO.WebControls.QUATAVIOAspxCheckBox CheckBoxCurrentStudents;
        protected global::QUATAVIO.WebControls.QUATAVIOAspxCheckBox CheckBoxFutureStudents;
        protected global::QUATAVIO.WebControls.QUATAVIOAspxCheckBox CheckBoxPastStudents;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl YearLevelConfigData;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl CheckboxSideMenuRegion;
    }
}
