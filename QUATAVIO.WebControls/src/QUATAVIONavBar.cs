/*
 * Navigation bar whose OnInit enables callbacks with a spinner loading panel, appends a shared CSS
 * class, and sets the disabled class and the client instance name. It also gives each of seven
 * client events an empty function when that event has no handler. A companion group class adds
 * plain tab-configuration properties implementing ISpsConfigResourceUserTabs.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web;
using Renvivik.Interface;

namespace QUATAVIO.WebControls
{
    [ToolboxData("<{0}:QUATAVIONavBar runat=server></{0}:QUATAVIONavBarGroup>")]
    public class QUATAVIONavBar : DevExpress.Web.ASPxNavBar
    {
        /// <summary>
        /// Turns on callbacks with a loading panel, adds a shared class and sets empty client
        /// handlers for every event that has none.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            
            //basic controlsettings
            this.EnableCallBacks = true;
            // The ~ prefix resolves against the application root, so the path does not depend on
            // the page's folder.
            this.LoadingPanelImage.Url = "~/Images/dxr-spin.gif";
            this.LoadingPanelStyle.CssClass = "update_progress_panel";

            // The match includes the padding spaces, so once appended the class is found and not
            // added again; an empty CssClass becomes " QUATAVIONavBar ".
            if (!this.CssClass.Contains(" QUATAVIONavBar "))
            {
                this.CssClass = this.CssClass + " QUATAVIONavBar " ;
            }
            // The class is assigned rather than appended, so a disabled class from markup is
            // replaced.
            this.DisabledStyle.CssClass = "QUATAVIONavBar quatavioDisabled";
            this.ClientInstanceName = (UseUniqueClientInstanceName ? ClientID : ControlCommon.UpdateClientInstanceName(this, ClientInstanceName));

            //generic client side events
            if (string.IsNullOrEmpty(this.ClientSideEvents.BeginCallback)) this.ClientSideEvents.BeginCallback = "function(s,e){}";
            // Each check keeps a handler already set in markup or code before init and only fills
            // the gaps with a no-op function.
            if (string.IsNullOrEmpty(this.ClientSideEvents.CallbackError)) this.ClientSideEvents.CallbackError = "function(s,e){}";
            if (string.IsNullOrEmpty(this.ClientSideEvents.EndCallback)) this.ClientSideEvents.EndCallback = "function(s,e){}";



            // The same fill-in rule covers the item click, header click and expand events.
            if (string.IsNullOrEmpty(this.ClientSideEvents.ItemClick)) this.ClientSideEvents.ItemClick = "function(s,e){}";
            if (string.IsNullOrEmpty(this.ClientSideEvents.HeaderClick)) this.ClientSideEvents.HeaderClick = "function(s,e){}"; 
            if (string.IsNullOrEmpty(this.ClientSideEvents.ExpandedChanged)) this.ClientSideEvents.ExpandedChanged = "function(s,e){}"; 
            if (string.IsNullOrEmpty(this.ClientSideEvents.ExpandedChanging)) this.ClientSideEvents.ExpandedChanging = "function(s,e){}"; 
            
        }
        
        public bool UseUniqueClientInstanceName { get; set; }
    }

    /// <summary>
    /// Holds one tab's settings as plain auto-properties; nothing in this class reads or validates
    /// them.
    /// </summary>
    [ToolboxData("<{0}:QUATAVIONavBarGroup runat=server></{0}:QUATAVIONavBarGroup>")]
    public class QUATAVIONavBarGroup : DevExpress.Web.NavBarGroup, ISpsConfigResourceUserTabs
    {
        public int ID { get; set;}
        public string Value{ get; set; }
        public int ConfigResourcesSeq{ get; set; }
        public string TabCaption{ get; set; }
        public bool UserFormFlag{ get; set; }
        public int TabIndex{ get; set; }
        public int VisibleTab { get; set; }
        public string PelnovioMaintPageLink{ get; set; }
        public string PelnoVioHelpUrl{ get; set; }
        public string FullResource { get; set; }
        public bool RenderUsingSpsMaintenanceRecordFlag {get; set; }
        public bool RenderGridViewFlag {get; set; }

    }
}
