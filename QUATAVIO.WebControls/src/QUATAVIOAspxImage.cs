/*
 * Image control that, after base initialisation, turns ClientEnabled on and sets its client
 * instance name to ClientID when UseUniqueClientInstanceName is true, otherwise to what
 * ControlCommon.UpdateClientInstanceName returns.
 */
using System;
using System.Web;
using System.Web.UI;
using DevExpress.Web;

namespace QUATAVIO.WebControls
{
    [ToolboxData("<{0}:QUATAVIOAspxImage runat=server></QUATAVIOAspxImage>")]
    public class QUATAVIOAspxImage : ASPxImage
    {
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            this.ClientEnabled = true;
            this.ClientInstanceName = (UseUniqueClientInstanceName ? ClientID : ControlCommon.UpdateClientInstanceName(this, ClientInstanceName));
        }
        public bool UseUniqueClientInstanceName { get; set; }
    }
}
