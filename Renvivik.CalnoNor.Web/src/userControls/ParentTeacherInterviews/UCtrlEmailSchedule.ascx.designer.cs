namespace Renvivik.CalnoNor.Web.UserControls.ParentTeacherInterviews
{
    public partial class UCtrlEmailSchedule
    {
        protected global::System.Web.UI.HtmlControls.HtmlTextArea TextareaEmailPreview;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DivEmailPreview;

        protected global::System.Web.UI.HtmlControls.HtmlInputText TextBoxAdditionalEmails;

        protected global::System.Web.UI.HtmlControls.HtmlButton ButtonScheduleClose;

        protected global::System.Web.UI.HtmlControls.HtmlButton ButtonCopyToClipboard;

        protected global::System.Web.UI.HtmlControls.HtmlButton ButtonSendEmailSchedule;
    }
}
