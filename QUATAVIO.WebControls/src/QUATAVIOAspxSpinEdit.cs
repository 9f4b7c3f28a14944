/*
 * Extends the DevExpress spin editor so OnInit appends a marker CSS class once and sets the client
 * instance name and a disabled CSS class. OnLoad and OnDataBound copy the current value into a
 * CurrentValue attribute when UseUniqueClientInstanceName is set.
 */
namespace QUATAVIO.WebControls
{
    using DevExpress.Web;
    using Renvivik.Extensions;
    using System;
    using System.Linq;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    [
        ToolboxData("<{0}:QUATAVIOAspxSpinEdit runat=server></QUATAVIOAspxSpinEdit>"),
    ]
    public class QUATAVIOAspxSpinEdit : ASPxSpinEdit
    {
        public bool UseUniqueClientInstanceName { get; set; }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            if (!CssClass.Contains(" QUATAVIOAspxSpinEdit "))
            {
                CssClass = CssClass + " QUATAVIOAspxSpinEdit ";
            }
            ClientInstanceName = (UseUniqueClientInstanceName) ? this.ClientID : ControlCommon.UpdateClientInstanceName(this, ClientInstanceName);
            DisabledStyle.CssClass = "QUATAVIOAspxSpinEdit quatavioDisabled";
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (UseUniqueClientInstanceName)
            {
                // The attribute is refreshed again in OnDataBound, since binding may replace the
                // value after load; the string form comes from IToString.
                this.Attributes["CurrentValue"] = this.Value.IToString();
            }
        }

        protected override void OnDataBound(EventArgs e)
        {
            base.OnDataBound(e);

            if (UseUniqueClientInstanceName)
            {
                this.Attributes["CurrentValue"] = this.Value.IToString();
            }
        }
    } //class
} //ns
