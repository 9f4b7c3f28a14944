using Renvivik.Extensions;
using Renvivik.Model;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Renvivik.CalnoNor.Web.userControls
{
    /// <summary>
    /// User Control for a Breadcrumbs Menu. 
    /// </summary>
    public partial class UserCtrlBreadCrumbs : PortalBaseUctrl
    {
        /// <summary>
        /// Keyed by the index passed to AddBreadCrumb, so adding the same index twice replaces the
        /// stored step, while both rendered items stay in the list.
        /// </summary>
        private Dictionary<int, BreadCrumb> _items = new Dictionary<int, BreadCrumb>();

        // Private properties
        private int _width = 200;

        // Public properties
        public Dictionary<int, BreadCrumb> Items { get; set; }

        public int Width
        {
            get
            {
                return _width;
            }
            set
            {
                this._width = value;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // The width is applied on every load, so a Width set after Page_Load has run does not
            // reach the rendered list until the next request.
            this.ULBreadCrumbs.Style.Add("width", "{0}px".IFormat(this._width.IToString()));
        }

        /// <summary>
        /// Add a standard Breadcrumb Step to the BreadCrumbs.
        /// </summary>
        /// <param name="id">The id of the Breadcrumb</param>
        /// <param name="text">The text to display in the Breadcrumb</param>
        /// <param name="index">The index of the Breadcrumb - how many you have already added (+1)</param>
        /// <param name="enabled">Flag indictaing whether the Breadcrumb is enabled or not</param>
        /// <param name="enabledStyle">If enabled determine the style the Breadcrumb should have</param>
        /// <param name="disabledStyle">If NOT enabled determine the style the Breadcrumb should have</param>
        /// <param name="CurrentStep">indicates whetehr the Breadcrumb is the current step</param>
        /// <param name="visible">Whether the Visibility</param>
        public void AddBreadCrumb(string id, string text, int index, bool enabled, string enabledStyle,
            string disabledStyle, bool CurrentStep, bool visible = true)
        {
            // The step is rendered into the list right away, so steps show in the order they are
            // added, whatever their index values.
            BreadCrumb item = new BreadCrumb(id, text, index, enabled, enabledStyle, disabledStyle, CurrentStep, visible);
            this.ULBreadCrumbs.Controls.Add(item.Item());
            this._items[index] = item;
        }

        /// <summary>
        /// Add a Breadcrumb Step with the default styles; activeBreadCrumb marks the current step.
        /// </summary>
        public void AddBreadCrumb(string id, string text, int index, bool enabled, bool activeBreadCrumb = false)
        {
            this.AddBreadCrumb(id, text, index, enabled, string.Empty, string.Empty, activeBreadCrumb);
        }
    }
}
