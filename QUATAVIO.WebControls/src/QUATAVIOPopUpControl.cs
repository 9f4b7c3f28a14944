/*
 * Popup control whose OnInit fixes modal, window-centred, draggable and non-resizable behaviour,
 * with fade animation, a shadow, close-button closing and an Arial font of size 11. It also
 * appends a padded shared CSS class once, defaults the width to 300 pixels and picks its client
 * instance name.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Drawing;
using System.Web.UI.WebControls;
using DevExpress.Web;

namespace QUATAVIO.WebControls
{
    [ToolboxData("<{0}:QUATAVIOPopUpControl runat=serve></{0}:QUATAVIOPopUpControl>")]
    public class QUATAVIOPopUpControl : ASPxPopupControl
    {
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // All of these follow base.OnInit and are assigned unconditionally, so matching values
            // in markup are overridden; only CssClass and Width keep what markup gave.
            base.ShowPageScrollbarWhenModal = true;
            this.AllowResize = false;
            this.AllowDragging = true;
            base.ShowShadow = true;
            base.ShowSizeGrip = ShowSizeGrip.Auto;

            base.PopupHorizontalAlign =PopupHorizontalAlign.WindowCenter ;
            base.PopupVerticalAlign = PopupVerticalAlign.WindowCenter ;
            
            base.Modal = true;
            base.CloseAction = CloseAction.CloseButton;
            base.PopupAnimationType = AnimationType.Fade;

            //color stuff
            base.Font.Size = 11;
            base.Font.Name = "Arial";

            if (!this.CssClass.Contains(" QUATAVIOAspxPopUp "))
            {
                this.CssClass = this.CssClass + " QUATAVIOAspxPopUp ";
            }
            if (this.Width == Unit.Empty)
            {
                this.Width = Unit.Pixel(300);
            }

            //ClientInstanceName derived from ID for duplicate avoidence
            this.ClientInstanceName = (UseUniqueClientInstanceName ? ClientID : ControlCommon.UpdateClientInstanceName(this, ClientInstanceName));
        }
       
        public bool UseUniqueClientInstanceName { get; set; }
    }
}
