/*
 * Excursion consent step. On the first request only, SetAttendeeConsents loads the attendee
 * consents. The first row of table 0 becomes the overall consent checkbox, and each row of table 1
 * with a description becomes an additional consent, with its panel shown or hidden to match. Item
 * values pack the sequence numbers, and the host reads the lists through checkboxOverallConsent
 * and checkboxlistAdditionalConsents. A client handler enables ButtonNextStep only while an
 * overall consent is ticked.
 */
using QUATAVIO.WebControls;
using DevExpress.Web;
using Renvivik.Common;
using Renvivik.Extensions;
using Renvivik.Model;
using Renvivik.CalnoNor.Manager;
using Renvivik.CalnoNor.Web.UserControlsMyDetails;
using System;
using System.Linq;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace Renvivik.CalnoNor.Web.UserControlsExcursionDetails {
    public class step6 : PortalMyDetailsUctrl {

        #region Controls

        protected HtmlGenericControl TextPanelTop;
        protected QUATAVIOAspxCheckBoxList checkboxlistExcursionOverallConsent;
        protected HtmlGenericControl DivAdditionalConsent;
        protected QUATAVIOAspxCheckBoxList checkboxlistExcursionAdditionalConsents;

        #endregion Controls

        public QUATAVIOAspxCheckBoxList checkboxOverallConsent {
            get {
                return checkboxlistExcursionOverallConsent;
            }
        }

        public QUATAVIOAspxCheckBoxList checkboxlistAdditionalConsents {
            get {
                return checkboxlistExcursionAdditionalConsents;
            }
        }

        #region Properties

        private string StudentName {
            get {
                // Looks up the current student among the page's contacts. No match gives an empty
                // name, and more than one match makes SingleOrDefault throw.
                var list = SynComPortSessionManager.Model.CurrentPageContactsList.Where(z => z.CommunityID == SynComPortSessionManager.Model.CurrentStudentID).ToList();
                if (list.Count == 0) {
                    return string.Empty;
                }

                return list.SingleOrDefault().NameExternal;
            }
        }

        #endregion Properties

        #region Events

        #region Page_Init

        /// <summary>
        /// Items are added only on the first request; postbacks do not rebuild the lists here.
        /// </summary>
        protected void Page_Init(object sender, EventArgs e) {
            if (!IsPostBack) {
                SetAttendeeConsents();
            }
        }

        #endregion Page_Init

        #region Page_Load

        protected void Page_Load(object sender, EventArgs e) {
        }

        #endregion Page_Load

        #endregion Events

        #region Methods

        /// <summary>
        /// Fallback for an overall consent row with an empty description. It adds nothing when the
        /// dataset, its first table or that table's rows are missing, or when the table lacks any
        /// of the four consent columns.
        /// </summary>
        private void AddDefaultOverallCosent(System.Data.DataSet ds) {
            if (ds == null || ds.Tables == null || ds.Tables.Count <= 0 || ds.Tables[0] == null || !ds.Tables[0].Rows.IAny()) {
                return;
            }

            // Ensure this is a real table - EventConsentDescription needs to exist.
            var cols = ds.Tables[0].IGetColumnNames();
            if (!cols.IContainsAll(new[] { "EventConsentDescription", "EventAttendeeConsentSeq", "EventConsentSeq", "ConsentGivenFlag" })) {
                return;
            }

            var rowOverallConsent = ds.Tables[0].Rows[0];

            // Default text with the student's name, passed to IToString as the fallback for the
            // description.
            var s = string.Format("I give permission for {0} to attend this excursion", StudentName);
            var regexToUse = RenvivikCommon.RegexNewLineWithoutCarriageReturn;
            // Each match of RegexNewLineWithoutCarriageReturn in the text becomes "\r\n". Value
            // joins EventConsentSeq and EventAttendeeConsentSeq with an underscore, e.g. 12 and 40
            // give "12_40". Selected restores the stored ConsentGivenFlag.
            var itemOverall = new ListEditItem {
                Text = regexToUse.Replace(rowOverallConsent["EventConsentDescription"].IToString(s), "\r\n"),
                Value = $"{rowOverallConsent["EventConsentSeq"].IToString("")}_{rowOverallConsent["EventAttendeeConsentSeq"].IToString("")}",
                Selected = rowOverallConsent["ConsentGivenFlag"].IToBool()
            };

            this.checkboxlistExcursionOverallConsent.Items.Add(itemOverall);

            // The Next button is enabled only while at least one overall item is ticked.
            // ButtonNextStep is a client-side object that the page must provide.
            checkboxlistExcursionOverallConsent.ClientSideEvents.ValueChanged = @"function(s,e){ButtonNextStep.SetEnabled(s.GetSelectedValues().length > 0);}";
        }

        private void SetAttendeeConsents() {
            // Table 0 holds the overall consent and table 1 the additional ones. Both are indexed
            // directly, so the dataset must carry at least two tables.
            var ds = ExcursionsManager.GetExcursionAttendeeConsents();

            // Attempt to bind to default option, in case data is missing
            if (ds.Tables[0] != null && ds.Tables[0].IGotRows()) {
                var rowOverallConsent = ds.Tables[0].Rows[0];
                // Only the first row of table 0 is used. A non-empty description builds the item
                // here; otherwise the default-text fallback is tried.
                if (rowOverallConsent["EventConsentDescription"].IToString("") != "") {
                    var regexToUse = RenvivikCommon.RegexNewLineWithoutCarriageReturn;
                    var listeditemoverallconsent = new ListEditItem {
                        Text = regexToUse.Replace(rowOverallConsent["EventConsentDescription"].IToString(""), "\r\n"),
                        Value = rowOverallConsent["EventConsentSeq"].IToString("") + "_" + rowOverallConsent["EventAttendeeConsentSeq"].IToString(""),
                        Selected = rowOverallConsent["ConsentGivenFlag"].IToBool()
                    };

                    this.checkboxlistExcursionOverallConsent.Items.Add(listeditemoverallconsent);

                    checkboxlistExcursionOverallConsent.ClientSideEvents.ValueChanged = @"function(s,e){ButtonNextStep.SetEnabled(s.GetSelectedValues().length > 0);}";
                } else {
                    AddDefaultOverallCosent(ds);
                }
            }
            if (ds.Tables[1] != null && ds.Tables[1].IGotRows()) {
                foreach (System.Data.DataRow dr in ds.Tables[1].Rows) {
                    if (dr["EventConsentDescription"].IToString("") != "") {
                        var regexToUse = RenvivikCommon.RegexNewLineWithoutCarriageReturn;
                        // Additional consent values carry RequiredFlag as a third
                        // underscore-separated part after the two sequence numbers.
                        var listeditemadditionalconsent = new ListEditItem {
                            Text = regexToUse.Replace(dr["EventConsentDescription"].IToString(""), "\r\n"),
                            Value = dr["EventConsentSeq"].IToString("") + "_" + dr["EventAttendeeConsentSeq"].IToString("") + "_" + dr["RequiredFlag"].IToString(""),
                            Selected = dr["ConsentGivenFlag"].IToBool()
                        };

                        this.checkboxlistExcursionAdditionalConsents.Items.Add(listeditemadditionalconsent);

                        // If we have an additional consent for parents - make the panel visible.
                        this.checkboxlistExcursionAdditionalConsents.Visible = true;
                        this.DivAdditionalConsent.Visible = true;
                    } else if (this.checkboxlistExcursionAdditionalConsents.Items.Count == 0) {
                        // A row with an empty description hides the panel only while no consents
                        // have been added. A later valid row shows the panel and the list again.
                        this.checkboxlistExcursionAdditionalConsents.Visible = false;
                        this.DivAdditionalConsent.Visible = false;
                    }
                }
            } else {
                // With no rows in the additional consent table, both the list and its panel are
                // hidden.
                this.checkboxlistExcursionAdditionalConsents.Visible = false;
                this.DivAdditionalConsent.Visible = false;
            }
        }

        #endregion Methods
    }
}
