/*
 * Lets a signed-in parent send a uniform order for one of their current students. The first load
 * fills the student list and preselects the side-menu student; the order button passes the user,
 * the chosen student and the typed items to a stored procedure and reports the outcome in the
 * result label.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Renvivik.CalnoNor.Web.UserForm;
using API = Renvivik.CalnoNor.Web.UserForm.PortalBaseUserFormUserControl.CommunityPortalUserFromsAPI;

namespace UserForms
{
    public partial class ComPortForm680 : PortalBaseUserFormUserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            SetMenu(MenuTypes.Student);
            parentLiteral.Text = Server.HtmlEncode(API.GetUsersFullName);
            if (!IsPostBack)
            {
                DataTable students = API.CurrentStudentsOnly;
                studentDropDownList.DataSource = students;
                studentDropDownList.DataTextField = "StudentName";
                studentDropDownList.DataValueField = "StudentID";
                studentDropDownList.DataBind();
                // the student chosen on the side menu
                var chosen = studentDropDownList.Items.FindByValue(API.CurrentStudentID.ToString());
                // If the side-menu student is not among the current students, FindByValue gives
                // null and the list keeps its default selection.
                if (chosen != null) studentDropDownList.SelectedValue = chosen.Value;
            }
        }

        protected void orderButton_Click(object sender, EventArgs e)
        {
            try
            {
                // With no students listed, SelectedValue is empty and int.Parse throws, so the
                // catch shows that error instead.
                API.RunStoredProc("dbo.spiUserFormUniformOrder", new Dictionary<string, object>
                {
                    { "@ID", API.CurrentLoggedInUserID },
                    { "@StudentID", int.Parse(studentDropDownList.SelectedValue) },
                    { "@Items", itemsTextBox.Text }
                }, false);
                resultLabel.Text = "Thank you, your order was sent to the uniform shop.";
                // The items are cleared only after the procedure returns, so a failed order keeps
                // the typed text.
                itemsTextBox.Text = "";
            }
            catch (Exception ex)
            {
                resultLabel.Text = "The order was not sent: " + Server.HtmlEncode(ex.Message);
            }
        }
    }
}
