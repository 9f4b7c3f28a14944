/*
 * Extends the DevExpress panel so that child controls' client instance names can be grouped under
 * a script namespace. SetClientNameSpace walks the child tree, prefixes each non-empty
 * ClientInstanceName, and collects one entry per control in the shared nsCode builder. The
 * outermost call then registers a startup script that defines ns<namespace>.
 */
namespace QUATAVIO.WebControls
{
    using DevExpress.Web;
    using Renvivik.Extensions;
    using System;
    using System.ComponentModel;
    using System.Text;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    [
        ToolboxData("<{0}:QUATAVIOAspxPanel runat=server></QUATAVIOAspxPanel>"),
    ]

    public class QUATAVIOAspxPanel : ASPxPanel
    {
        public bool UseUniqueClientInstanceName { get; set; }
        public string jsNameSpace { get; set; }

        private string jsNameSpaceObject = string.Empty;

        /// <summary>
        /// This is non-null only while a walk is in progress; when it is null, the next call counts
        /// as the outermost one.
        /// </summary>
        private StringBuilder nsCode;

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            ClientInstanceName = (UseUniqueClientInstanceName) ? this.ClientID : ControlCommon.UpdateClientInstanceName(this, ClientInstanceName);
        }
        
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!jsNameSpace.IIsNullOrEmpty())
            {
                this.SetClientNameSpace(jsNameSpace);
            }
        }

        public void SetClientNameSpace(string nameSpace)
        {
            if (!nameSpace.IIsNullOrEmpty())
            {
                SetClientNameSpace(Controls, nameSpace);
            }
        }

        /// <summary>
        /// Recurses depth first; nested collections add their entries to one shared object, which
        /// the outermost call registers once as a startup script.
        /// </summary>
        public void SetClientNameSpace(ControlCollection cList, string nameSpace)
        {
            bool lIsRoot = (this.nsCode == null);
            if (lIsRoot)
                this.nsCode = new StringBuilder();
            StringBuilder lnsCode = this.nsCode;
            foreach (Control lCtl in cList)
            {
                if (lCtl.HasControls())
                {
                    this.SetClientNameSpace(lCtl.Controls, nameSpace);
                }

                lCtl.GetType().ToString().ToLower();

                // Scans the control's property descriptors for one named ClientInstanceName, so
                // any control type that exposes it takes part.
                foreach (PropertyDescriptor p in lCtl.IGetPropertyDescriptors())
                {
                    if (p.Name == "ClientInstanceName")
                    {
                        string lCIN = p.GetValue(lCtl).IToString();
                        // An empty name ends the scan for this control only; the loop moves on to
                        // the next control.
                        if (lCIN.IIsNullOrEmpty())
                            break;
                        string lName = lCIN;

                        // Names that already contain the namespace anywhere are kept, e.g.
                        // Orders_grid stays as it is, while grid becomes Orders_grid for namespace
                        // Orders.
                        if ((lCIN.IndexOf(nameSpace) == -1))
                        {
                            lName = "{0}_{1}".IFormat(nameSpace, lCIN);
                        }

                        // Each entry is keyed by the original name, e.g. grid:{
                        // name:'Orders_grid', control:Orders_grid }, with a leading comma on every
                        // entry after the first.
                        if (lnsCode.Length == 0)
                            lnsCode.AppendLine("{0}:{{ name:'{1}', control:{2} }}".IFormat(lCIN, lName, lName));
                        else
                            lnsCode.AppendLine(",{0}:{{ name:'{1}', control:{2} }}".IFormat(lCIN, lName, lName));

                        p.SetValue(lCtl, lName);
                        break;
                    }
                }
            }

            if (!lIsRoot)
                return;
            this.nsCode = null;

            this.jsNameSpaceObject = "<script>var ns{0} = {{{1}}};</script>".IFormat(nameSpace, lnsCode.ToString());
            // This gives e.g. <script>var nsOrders = {grid:{...}};</script>, or var nsOrders = {};
            // when no child has a name. ClientScriptManager ignores a second registration under
            // the same page type and namespace key.
            this.Page.ClientScript.RegisterStartupScript(this.Page.GetType(), nameSpace, this.jsNameSpaceObject);
        }
    } //class
} //ns
