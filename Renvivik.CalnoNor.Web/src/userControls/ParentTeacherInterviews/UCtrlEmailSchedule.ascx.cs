/*
 * Renders a parent-teacher interview schedule email preview from a DataTable and prefills the
 * additional-emails box with the logged-in user's default address.
 */
using System;
using Renvivik.CalnoNor.Manager;
using System.Data;

namespace Renvivik.CalnoNor.Web.UserControls.ParentTeacherInterviews
{
    public partial class UCtrlEmailSchedule : System.Web.UI.UserControl
    {
        public string PTICycleCode { get; set; }

        protected void Page_Load(object sender, EventArgs e)
        {
          
        }

        public void RenderInterviewScheduleEmail(DataTable dt)
        {
            // The template type decides which preview element is used: HTML goes into a bordered,
            // padded div, and anything else goes into the textarea as plain text; the unused
            // element is hidden.
            if (PTIManager.TemplateIsHtml())
            {
                this.TextareaEmailPreview.Visible = false;
                this.DivEmailPreview.InnerHtml = PTIManager.RenderInterviewSchedule(dt, false);
                this.DivEmailPreview.Style.Add("border", "1px solid black");
                this.DivEmailPreview.Style.Add("background-color", "#f9f9f9");
                this.DivEmailPreview.Style.Add("padding", "20px");
                
            }
            else
            {
                this.DivEmailPreview.Visible = false;
                this.TextareaEmailPreview.InnerText = PTIManager.RenderInterviewSchedule(dt, false);
            }

            
            this.TextBoxAdditionalEmails.Value = CommunityManager.GetLoggedInUsersDefaultEmail();
        }
    }
}
