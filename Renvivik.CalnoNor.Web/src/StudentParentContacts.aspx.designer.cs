namespace Renvivik.CalnoNor.Web
{
    public partial class StudentParentContacts
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl CustomHtml;

        protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtStdId;

        protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtFileYear;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl OptionsHeadingText;

        protected global::QUATAVIO.WebControls.QUATAVIOAspxCheckBox CheckboxShareEmail;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl spanShareEmailPreview;

        protected global::QUATAVIO.WebControls.QUATAVIOAspxCheckBox CheckboxShareMobile;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl spanShareMobilePreview;

        protected global::QUATAVIO.WebControls.QUATAVIOAspxCheckBox CheckboxSharePhone;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl spanSharePhonePreview;

        protected global::QUATAVIO.WebControls.QUATAVIOAspxCheckBox CheckboxShareAddress;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl spanShareAddressPreview;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl ShareSettingsNotesHTML;

        protected global::QUATAVIO.WebControls.QUATAVIOAspxTextBox TextBoxContactsFilter;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl ContactsGridHeading;

        protected global::QUATAVIO.WebControls.QUATAVIOGridView GridViewContacts;
    }
}
