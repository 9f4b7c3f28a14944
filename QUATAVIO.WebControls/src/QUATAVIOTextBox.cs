/*
 * Standard text box that exposes report-criteria details reading Text when requested, and that
 * prefixes its class with quatavioTextBox in the constructor. Unless markup replaces that class,
 * the base OnInit finds it non-empty and skips standardControl.
 */
using Renvivik.Model;
using System;

namespace QUATAVIO.WebControls
{
    using System.Web.UI;

    [ToolboxData("<{0}:quatavioTextBox runat=server></{0}:quatavioTextBox1>")]
    public class QUATAVIOTextBox : QUATAVIOStandardTextbox, IQueryableForReportCriteria
    {
        private readonly ReportDetailsClass _reportDetails;
        public ReportDetailsClass ReportDetails { get { return _reportDetails; } }
        public QUATAVIOTextBox()
            : base()
        {
            _reportDetails = new ReportDetailsClass { GetCriteriaValue = () => _reportDetails.GetTextCriteriaValue(Text) };
            CssClass = CssClass + " quatavioTextBox";
        }
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
        }
    }
}
