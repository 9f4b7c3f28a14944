/*
 * Extends the DevExpress loading panel so that on every initialisation it is modal, with a black
 * overlay at opacity 25, and gets its client instance name.
 */
namespace QUATAVIO.WebControls
{
    using DevExpress.Web;
    using System;
    using System.Drawing;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    [
        ToolboxData("<{0}:QUATAVIOAspxLoadingPanel runat=server></QUATAVIOAspxLoadingPanel>"),
    ]
    public class QUATAVIOAspxLoadingPanel : ASPxLoadingPanel
    {
        public bool UseUniqueClientInstanceName { get; set; }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // These run after base.OnInit, so they override any Modal setting or overlay style
            // given in markup.
            Modal = true;
            LoadingDivStyle.BackColor = Color.Black;
            LoadingDivStyle.Opacity = 25;
            ClientInstanceName = (UseUniqueClientInstanceName) ? this.ClientID : ControlCommon.UpdateClientInstanceName(this, ClientInstanceName);
        }
    } //class
} //ns
