/*
 * Label control whose OnInit enables it on the client and sets its client instance name to
 * ClientID when UseUniqueClientInstanceName is true, otherwise via
 * ControlCommon.UpdateClientInstanceName.
 */
using System;
using System.Web;
using System.Web.UI;
using DevExpress.Web;

namespace QUATAVIO.WebControls
{
    [ToolboxData("<{0}:QUATAVIOAspxLabel runat=server></QUATAVIOAspxLabel>")]   
  public  class QUATAVIOAspxLabel:ASPxLabel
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
