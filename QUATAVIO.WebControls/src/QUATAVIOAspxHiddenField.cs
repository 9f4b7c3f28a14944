/*
 * Hidden-field control that, after base initialisation, picks its client instance name. _SynAdd
 * updates a stored name with Set when the name is already present and adds it otherwise.
 */
using System.Web.UI;
using DevExpress.Web;
using System;
using System.Linq;
using System.Web;


namespace QUATAVIO.WebControls
{
    [ToolboxData("<{0}:QUATAVIOAspxHiddenField runat=server></QUATAVIOAspxHiddenField>")]   
    public class QUATAVIOAspxHiddenField : ASPxHiddenField
    {
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // When UseUniqueClientInstanceName is true, the ClientID is used as the client name
            // unchanged.
            this.ClientInstanceName = (UseUniqueClientInstanceName ? ClientID : ControlCommon.UpdateClientInstanceName(this, ClientInstanceName));
        }

        public bool UseUniqueClientInstanceName { get; set; }

        public void _SynAdd(string name, object value)
        {
            if (this.Contains(name))
            {
                this.Set(name, value);
                return;
            }
            this.Add(name, value);
        }
    }
}
