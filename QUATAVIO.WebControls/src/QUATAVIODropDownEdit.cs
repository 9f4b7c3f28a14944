/*
 * A DevExpress drop-down editor whose OnInit applies a fixed font, flat white button styling and
 * shared arrow images, then sets the client instance name and marker CSS classes. Nothing else is
 * overridden, so all other behaviour is the base control's.
 */
using System.Web.UI;
using DevExpress.Web;
using System;
using System.Drawing;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using Renvivik.Common;
using System.Web.UI.HtmlControls;
using Renvivik.Extensions;

namespace QUATAVIO.WebControls
{
    [ToolboxData("<{0}:QUATAVIODropDownEdit runat=server EnableTheming=false></QUATAVIODropDownEdit>")]
    public class QUATAVIODropDownEdit : ASPxDropDownEdit
    {
	    public bool UseUniqueClientInstanceName { get; set; }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
			


            // Runs after base.OnInit, so these values replace any the markup set.
            Font.Size = FontUnit.Parse("11px");
            Font.Name = "Arial";

            Spacing = 0;
            AnimationType = AnimationType.Fade;
            Cursor = "default";

            ButtonStyle.Border.BorderWidth = Unit.Pixel(0);
            ButtonStyle.BackColor = Color.White;

            ButtonStyle.Paddings.PaddingTop = Unit.Pixel(0);
            ButtonStyle.Paddings.PaddingLeft = Unit.Pixel(0);
            ButtonStyle.Paddings.PaddingRight = Unit.Pixel(0);
            ButtonStyle.Paddings.PaddingBottom = Unit.Pixel(0);
            ButtonStyle.PressedStyle.BackColor = Color.White;

            FocusedStyle.Border.BorderColor = ColorTranslator.FromHtml("#9F9F9F");
            FocusedStyle.BackColor = Color.White;

            ButtonStyle.BackgroundImage.ImageUrl = @"~/Images/dropdownbuttonbackground.png";
            DropDownButton.Image.Url = @"~/Images/dropdownarrow.png";
            DropDownButton.Image.UrlDisabled = @"~/Images/dropdownarrowDisabled.png";
            DropDownButton.Image.UrlHottracked = @"~/Images/dropdownarrowSelected.png";
            DropDownButton.Image.UrlPressed = @"~/Images/dropdownarrowSelected.png";

            // ClientID gives a name unique to each instance; otherwise UpdateClientInstanceName
            // keeps a name set in markup, or else uses the last '_' segment of ID.
            if(this.UseUniqueClientInstanceName == true)
            {
                 this.ClientInstanceName = this.ClientID;
            }
            else
            {
                 this.ClientInstanceName = ControlCommon.UpdateClientInstanceName(this, this.ClientInstanceName);
            }
            
            DisabledStyle.CssClass = "quatavioDisabledCheckBoxList";

            // Padding with spaces makes the check match the whole class token, so a class already
            // given in markup is not added twice.
            if (!this.CssClass.Contains(" quatavioDropDownEdit "))
            {
                this.CssClass = this.CssClass + " quatavioDropDownEdit ";
            }
            DisabledStyle.CssClass = " quatavioDropDownEdit quatavioDisabled ";
        }
    }
}
