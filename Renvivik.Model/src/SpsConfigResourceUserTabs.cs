/*
 * Plain implementation of ISpsConfigResourceUserTabs made of auto-properties.
 */
using Renvivik.Interface;

namespace Renvivik.Model
{
    public class SpsConfigResourceUserTabs : ISpsConfigResourceUserTabs
    {
        public string Value { get; set; }
        public int ConfigResourcesSeq { get; set; }
        public string TabCaption { get; set; }
        public bool UserFormFlag { get; set; }
        public int TabIndex { get; set; }
        /// <summary>
        /// VisibleTab is an int rather than a bool, unlike the Flag members.
        /// </summary>
        public int VisibleTab { get; set; }
        public string PelnovioMaintPageLink { get; set; }
        public string PelnoVioHelpUrl { get; set; }
        public string FullResource { get; set; }
        public bool RenderUsingSpsMaintenanceRecordFlag { get; set; }
        public bool RenderGridViewFlag { get; set; }
    }
}
