/*
 * Gives the standard ASP.NET check box the same sticky and report-criteria members as
 * QUATAVIOAspxCheckBox. These are two flags combined into a synstickyajax attribute, a composed
 * StickyConfigKey, Checked as the sticky value and "1" or "0" as the criterion. Its OnInit only
 * wires the select-all header for an enclosing QUATAVIOGridView and sets no CSS class, client name
 * or script handler.
 */
namespace QUATAVIO.WebControls
{
    using QUATAVIO.WebControls;
    using DevExpress.Web;
    using Renvivik.Common;
    using Renvivik.Extensions;
    using Renvivik.Model;
    using System;
    using System.IO;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    [
        ToolboxData("<{0}:quatavioCheckBox runat=server></quatavioCheckBox>"),
    ]
    public class QUATAVIOCheckBox : CheckBox, IStickyControl<bool>, IStickyControlBase, IQueryableForReportCriteria
    {
        /// <summary>
        /// This is a public field; when it is true, OnInit makes a click call SelectAllRowsOnPage
        /// on the enclosing grid's client object.
        /// </summary>
        public bool UseAsGridViewHeaderTemplate;
        private readonly ReportDetailsClass _reportDetails;

        public ReportDetailsClass ReportDetails => _reportDetails;

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            if (this.UseAsGridViewHeaderTemplate)
            {
                var lGridView = this.IGetNamingContainer<QUATAVIOGridView>();
                // With no enclosing grid, no click handler is added.
                if (lGridView == null) return;

                this.Attributes.Add("onclick", string.Format("{0}.SelectAllRowsOnPage(this.checked)", lGridView.ClientID));
            }
        }

        public QUATAVIOCheckBox() : base()
        {
            StickyFlag = false;
            StickyConfigKey = "";
            OverrideStickyConfigKey = "";
            StickyHandleSaveManually = false;
            // The lambda reads Checked when it is called, so the criterion follows the current
            // state rather than the value at construction.
            this._reportDetails = new ReportDetailsClass
            {
                GetCriteriaValue = () => this.Checked ? "1": "0",
            };
        }

        public WebControl Control => this;

        public string StickySessionKey => StickyConstants.GetSessionKey(ClientID);

        private bool m_StickyEnableAjax;
        public bool StickyEnableAjax
        {
            get { return m_StickyEnableAjax; }
            set
            {
                m_StickyEnableAjax = value;
                // The attribute reads "True" only when both StickyEnableAjax and StickyFlag are
                // true; each setter checks the other flag, so the order of setting does not
                // matter.
                this.Attributes["synstickyajax"] = (value && m_StickyFlag).ToString();
            }
        }

        private bool m_StickyFlag;
        public bool StickyFlag
        {
            get { return m_StickyFlag; }
            set
            {
                m_StickyFlag = value;
                this.Attributes["synstickyajax"] = (value && m_StickyEnableAjax).ToString();
            }
        }
        public string OverrideStickyConfigKey { get; set; }

        private string m_StickyConfigKey;
        public string StickyConfigKey
        {
            get
            {
                if (!OverrideStickyConfigKey.IIsNullOrEmpty())
                    return OverrideStickyConfigKey;

                var lPagePath = new FileInfo(HttpContext.Current.Request.Url.AbsolutePath).Name;
                // The key has the same form as in the DevExpress check box: SelectionHistory|<top
                // naming container>|{0}|<stored key>, with the {0} left literal; a non-empty
                // override is returned unchanged.
                return "SelectionHistory|" + this.IGetTopNamingContainer() + "|{0}|" + m_StickyConfigKey;
            }
            set
            {
                m_StickyConfigKey = value;
            }
        }
        public bool StickyHandleSaveManually { get; set; }
        /// <summary>
        /// Applies a restored sticky value to Checked, which is the same value
        /// GetStickyControlValue returns.
        /// </summary>
        public void ApplyStickyConfigKey(bool aValue)
        {
            this.Checked = aValue;
        }

        private bool m_StickyDefaultValue;
        public bool StickyDefaultValue
        {
            get
            {
                return m_StickyDefaultValue;
            }
            set
            {
                m_StickyDefaultValue = value;
            }
        }
        public bool GetStickyControlValue()
        {
            return this.Checked;
        }
    } //class
} //ns
