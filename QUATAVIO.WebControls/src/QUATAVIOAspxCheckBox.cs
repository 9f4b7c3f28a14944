/*
 * Extends the DevExpress check box to serve as an optional select-all header for an enclosing
 * QUATAVIOGridView, as a sticky control whose checked state is passed to _Syn.CDAASPxSticky, and
 * as a report criterion. OnInit does the wiring from properties already set in markup, while the
 * two sticky flags together drive the synstickyajax attribute. OnLoad and OnDataBound copy the
 * value into a CurrentValue attribute when UseUniqueClientInstanceName is set.
 */
namespace QUATAVIO.WebControls
{
    using DevExpress.Web;
    using Renvivik.Common;
    using Renvivik.Extensions;
    using Renvivik.Model;
    using System;
    using System.Linq;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web;

    [
        ToolboxData("<{0}:QUATAVIOAspxCheckBox runat=server></QUATAVIOAspxCheckBox>"),
    ]
    public class QUATAVIOAspxCheckBox : ASPxCheckBox, IStickyControl<bool>, IStickyControlBase, IQueryableForReportCriteria
    {
        /// <summary>
        /// Public field rather than property; when set, the box acts as a select-all header for the
        /// enclosing QUATAVIOGridView.
        /// </summary>
        public bool UseAsGridViewHeaderTemplate;
        /// <summary>
        /// Created in the constructor; its GetCriteriaValue reads Checked at each call, so it
        /// reports the current state as "1" when checked and "0" otherwise.
        /// </summary>
        private readonly ReportDetailsClass _reportDetails;

        public ReportDetailsClass ReportDetails => _reportDetails;
        public bool IgnoreClientsideChangeAlert { get; set; }
        public bool UseUniqueClientInstanceName { get; set; }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            if (UseAsGridViewHeaderTemplate)
            {
                QUATAVIOGridView lGridView = this.IGetNamingContainer<QUATAVIOGridView>();
                // Without an enclosing grid the method returns here, so the marker class, client
                // instance name, disabled style, sticky wiring and alert attribute below are not
                // applied.
                if (lGridView == null) return;

                // The grid's ClientID serves as the script object name, e.g.
                // "gvOrders.SelectAllRowsOnPage(this.checked)".
                this.Attributes.Add("onclick", string.Format("{0}.SelectAllRowsOnPage(this.checked)", lGridView.ClientID));
            }

            if(!CssClass.Contains(" QUATAVIOAspxCheckBox "))
            {
                CssClass = CssClass + " QUATAVIOAspxCheckBox ";
            }

            ClientInstanceName = (UseUniqueClientInstanceName) ? this.ClientID : ControlCommon.UpdateClientInstanceName(this, ClientInstanceName);
            DisabledStyle.CssClass = " QUATAVIOAspxCheckBox quatavioDisabled ";

            if (StickyEnableAjax)
            {
                AutoPostBack = false;
                // Static mode makes ClientID equal to ID, so the ID embedded in the handler below
                // and the ClientID-based StickySessionKey use the same name; with AutoPostBack
                // off, a change raises no postback.
                ClientIDMode = System.Web.UI.ClientIDMode.Static;

                // A markup handler must be a bare call such as Recalc(), because it is pasted in
                // as a statement; a handler containing "function" throws.
                if (ClientSideEvents.CheckedChanged.IContains("function"))
                {
                    throw new Exception("CDAASPxCheckbox StickyEnabled Format Error, Client side checked changed event is malformed. The correct method is YourMethod() not function(s,e){YourMethod()} for  sticky enabled CDAASPxControls.");
                }

                // For ID chkActive and handler Recalc() this gives function(s,e){
                // _Syn.CDAASPxSticky('chkActive',s.GetChecked()); Recalc(); }, with the doubled
                // braces becoming single ones.
                ClientSideEvents.CheckedChanged = "function(s,e){{ _Syn.CDAASPxSticky('{1}',s.GetChecked()); {0}; }}".IFormat(ClientSideEvents.CheckedChanged, ID);
            }

            if (IgnoreClientsideChangeAlert)
            {
                this.Attributes["IgnoreClientsideChangeAlert"] = true.ToString();
            }
        }

        public QUATAVIOAspxCheckBox() : base()
        {
            StickyFlag = false;
            StickyConfigKey = "";
            OverrideStickyConfigKey = "";
            StickyHandleSaveManually = false;
            this._reportDetails = new ReportDetailsClass
            {
                GetCriteriaValue = () => this.Checked ? "1": "0",
            };
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (UseUniqueClientInstanceName)
            {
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

        public WebControl Control => this;

        public string StickySessionKey => StickyConstants.GetSessionKey(ClientID);

        private bool m_StickyEnableAjax;
        public bool StickyEnableAjax
        {
            get { return m_StickyEnableAjax; }
            set
            {
                m_StickyEnableAjax = value;
                // Each setter combines its new value with the other flag, so the attribute reads
                // "True" only when both are set, whichever is set last.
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

                // Without an override the key is SelectionHistory|<top naming
                // container>|{0}|<stored key>, e.g. ending in |{0}|Active for "Active"; the {0}
                // stays literal for a caller to fill.
                return "SelectionHistory|" + this.IGetTopNamingContainer() + "|{0}|" + m_StickyConfigKey;
            }
            set
            {
                m_StickyConfigKey = value;
            }
        }
        public bool StickyHandleSaveManually { get; set; }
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
