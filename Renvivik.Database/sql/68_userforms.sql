-- Renvivik database for the SQL Server stand-in (stubs/SqlServer), written for MariaDB (sql_mode=MSSQL).
-- Area: the portal's custom user forms (userform.aspx with uForm.aspx.cs and UserForm/PortalBaseUserFormUserControl)
-- — what UserFormsManager (Renvivik.CalnoNor.Manager) sends through SynComPortDataAccessManager (Renvivik.Database):
--   dbo.spsConfigResourceWebUserForm (ConfigResourcesSeq, Resource1, MasterResource1): the user forms; a portal form's
--       MasterResource1 is 'ComPortuserForm'; Resource1 is its code, the file is ~/Site/UserForm/<Resource1><ConfigResourcesSeq>.ascx
--       (written from UserFormSourceCodeInterface and UserFormSourceCodeProcess by the admin's "Create user forms");
--   and what the seeded form calls through CommunityPortalUserFromsAPI.RunStoredProc: dbo.spiUserFormUniformOrder.
-- Then the seed: the uniform order form (680) with its menu item (userform.aspx?userform=680).
-- Procedure parameters carry the SQL Server names without '@'; a procedure's COMMENT lists its defaults.
-- Re-runnable: tables are created only if missing, routines are replaced.

-- Resources of the system's configuration; the user forms are those with UserForm source code.
CREATE TABLE IF NOT EXISTS renvivik_dbo.ConfigResources (
    ConfigResourcesSeq          INT           NOT NULL AUTO_INCREMENT PRIMARY KEY,
    Resource1                   VARCHAR(100)  NOT NULL,
    Resource2                   VARCHAR(100)  NULL,
    Resource3                   VARCHAR(100)  NULL,
    Description                 VARCHAR(500)  NULL,
    UserFormSourceCodeInterface MEDIUMTEXT    NULL,
    UserFormSourceCodeProcess   MEDIUMTEXT    NULL,
    MasterResource1             VARCHAR(100)  NULL
);

-- What the seeded form stores: a parent's uniform order for one of her students.
CREATE TABLE IF NOT EXISTS renvivik_dbo.UserFormUniformOrders (
    UserFormUniformOrderSeq     INT           NOT NULL AUTO_INCREMENT PRIMARY KEY,
    ID                          INT           NOT NULL,
    StudentID                   INT           NOT NULL,
    Items                       VARCHAR(1000) NOT NULL,
    CreatedDateTime             DATETIME      NOT NULL DEFAULT CURRENT_TIMESTAMP
);

DELIMITER //

-- The user forms: one by its sequence, or by code and/or master resource (NULL: any).
CREATE OR REPLACE PROCEDURE renvivik_dbo.spsConfigResourceWebUserForm (IN ConfigResourcesSeq INT, IN Resource1 VARCHAR(100), IN MasterResource1 VARCHAR(100))
    COMMENT 'defaults: ConfigResourcesSeq=NULL, Resource1=NULL, MasterResource1=NULL'
BEGIN
    SELECT r.ConfigResourcesSeq, r.Resource1, r.Resource2, r.Resource3, r.Description, r.UserFormSourceCodeInterface,
           r.UserFormSourceCodeProcess, r.MasterResource1
    FROM renvivik_dbo.ConfigResources r
    WHERE r.UserFormSourceCodeInterface IS NOT NULL
      AND (ConfigResourcesSeq IS NULL OR r.ConfigResourcesSeq = ConfigResourcesSeq)
      AND (IFNULL(Resource1, '') = '' OR r.Resource1 = Resource1)
      AND (IFNULL(MasterResource1, '') = '' OR r.MasterResource1 = MasterResource1)
    ORDER BY r.ConfigResourcesSeq;
END //

-- Stores an order of the signed-in parent for one of HER students (a student who is not hers is refused).
CREATE OR REPLACE PROCEDURE renvivik_dbo.spiUserFormUniformOrder (IN ID INT, IN StudentID INT, IN Items VARCHAR(1000))
BEGIN
    IF NOT EXISTS (SELECT 1 FROM renvivik_dbo.StudentContacts sc WHERE sc.ContactID = ID AND sc.StudentID = StudentID) THEN
        SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'The student is not one of the member''s students.';
    END IF;
    IF IFNULL(TRIM(Items), '') = '' THEN
        SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'Nothing was ordered.';
    END IF;
    INSERT INTO renvivik_dbo.UserFormUniformOrders (ID, StudentID, Items) VALUES (ID, StudentID, TRIM(Items));
END //

DELIMITER ;

-- Seed: the uniform order form. Its two source texts are what Renvivik.CalnoNor.Web/src/Site/UserForm/ComPortForm680.ascx
-- and .ascx.cs hold (the files the admin's "Create user forms" writes from them).
INSERT INTO renvivik_dbo.ConfigResources (ConfigResourcesSeq, Resource1, Resource2, Resource3, Description, UserFormSourceCodeInterface, UserFormSourceCodeProcess, MasterResource1)
VALUES (680, 'ComPortForm', 'UniformOrder', 'Uniform Order', 'Uniform shop order',
'<%@ Control Language="C#" AutoEventWireup="true" CodeFile="ComPortForm680.ascx.cs" Inherits="UserForms.ComPortForm680" %>
<div class="UserForm UniformOrder">
    <h2>Uniform shop order</h2>
    <p>Ordered by <asp:Literal ID="parentLiteral" runat="server" /></p>
    <asp:Label ID="studentLabel" runat="server" AssociatedControlID="studentDropDownList" Text="Student" />
    <asp:DropDownList ID="studentDropDownList" runat="server" />
    <asp:Label ID="itemsLabel" runat="server" AssociatedControlID="itemsTextBox" Text="Items" />
    <asp:TextBox ID="itemsTextBox" runat="server" />
    <asp:Button ID="orderButton" runat="server" Text="Order" OnClick="orderButton_Click" />
    <asp:Label ID="resultLabel" runat="server" CssClass="UserFormResult" />
</div>
',
'using System;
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
                if (chosen != null) studentDropDownList.SelectedValue = chosen.Value;
            }
        }

        protected void orderButton_Click(object sender, EventArgs e)
        {
            try
            {
                API.RunStoredProc("dbo.spiUserFormUniformOrder", new Dictionary<string, object>
                {
                    { "@ID", API.CurrentLoggedInUserID },
                    { "@StudentID", int.Parse(studentDropDownList.SelectedValue) },
                    { "@Items", itemsTextBox.Text }
                }, false);
                resultLabel.Text = "Thank you, your order was sent to the uniform shop.";
                itemsTextBox.Text = "";
            }
            catch (Exception ex)
            {
                resultLabel.Text = "The order was not sent: " + Server.HtmlEncode(ex.Message);
            }
        }
    }
}
', 'ComPortuserForm')
ON DUPLICATE KEY UPDATE Resource1 = VALUES(Resource1), Resource2 = VALUES(Resource2), Resource3 = VALUES(Resource3), Description = VALUES(Description),
    UserFormSourceCodeInterface = VALUES(UserFormSourceCodeInterface), UserFormSourceCodeProcess = VALUES(UserFormSourceCodeProcess),
    MasterResource1 = VALUES(MasterResource1);

INSERT IGNORE INTO renvivik_dbo.Config (Key1, Key2, Key3, Key4, Key5, Type, Value, Comment) VALUES
    ('CommunityPortal', 'UserForms', 'Enabled', '', '', 'Bool', 'True', 'The portal shows its user forms');

INSERT IGNORE INTO renvivik_dbo.WebItems (WebItemSeq, PageName, PageURL, ParentWebItemSeq, SortOrder, EnabledFlag, SystemFlag, TypeCode)
VALUES (680, 'Uniform Order', 'userform.aspx?userform=680', 0, 108, 1, 1, 'PAGE');
INSERT IGNORE INTO renvivik_dbo.WebItemAttribute (WebItemSeq, AttributeType, AttributeValue, ActiveFlag, YearLevelCampus, YearLevelGroup)
VALUES (680, 'StudentContactEnabled', '1', 1, '', ''), (680, 'AllowCurrentFlag', '1', 1, '', '');
