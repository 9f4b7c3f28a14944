/*
 * Extends the DevExpress memo so OnInit appends a marker CSS class once, sets the client instance
 * name, fills five empty client events with no-op handlers, widens pixel widths for Chrome user
 * agents and sets a disabled CSS class. The OnLoad and OnDataBound overrides only call their base
 * methods.
 */
namespace QUATAVIO.WebControls
{
    using DevExpress.Web;
    using System;
    using System.Linq;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web;

    [
        ToolboxData("<{0}:QUATAVIOAspxMemo runat=server></{0}:QUATAVIOAspxMemo>"),
    ]
    public class QUATAVIOAspxMemo : ASPxMemo
    {
        public bool UseUniqueClientInstanceName { get; set; }
       
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            if (!CssClass.Contains(" QUATAVIOAspxMemo "))
            {
                CssClass = CssClass + " QUATAVIOAspxMemo ";
            }
            ClientInstanceName = (UseUniqueClientInstanceName) ? this.ClientID : ControlCommon.UpdateClientInstanceName(this, ClientInstanceName);

            // An empty handler is replaced by function(s,e){}, so each of these five events has a
            // handler; a handler set in markup is kept.
            if (ClientSideEvents.ValueChanged == "") ClientSideEvents.ValueChanged = "function(s,e){}";
            if (ClientSideEvents.TextChanged == "") ClientSideEvents.TextChanged = "function(s,e){}";
            if (ClientSideEvents.KeyDown == "") ClientSideEvents.KeyDown = "function(s,e){}";
            if (ClientSideEvents.KeyUp == "") ClientSideEvents.KeyUp = "function(s,e){}";
            if (ClientSideEvents.KeyPress == "") ClientSideEvents.KeyPress = "function(s,e){}";

            //Fix for google chrome, where we otherwise loose a pixel...
            if (Request.UserAgent != null && Request.UserAgent.Contains("Chrome"))
            {
                // Empty, percentage and other non-pixel widths are left alone; only pixel widths gain 2 pixels, e.g.
                // 300px becomes 302px.
                if (!Width.IsEmpty)
                {
                    // The user agent test above matches any string containing "Chrome", and other
                    // Chromium-based browsers also send that text.
                    if (Width.Type == System.Web.UI.WebControls.UnitType.Pixel)
                    {
                        // Convert.ToInt32 rounds a fractional width to the nearest integer, with
                        // halves going to even, before the 2 is added.
                        Width = Unit.Pixel(Convert.ToInt32(Width.Value) + 2);
                    }
                }
            }

            DisabledStyle.CssClass = "quatavioDisabled";
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e); 
        }
       
        protected override void OnDataBound(EventArgs e)
        {
            base.OnDataBound(e);
        }
    } //class
} //ns
