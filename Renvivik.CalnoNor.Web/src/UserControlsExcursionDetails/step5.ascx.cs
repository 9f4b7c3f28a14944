/*
 * Excursion step that lists the student's abilities in a grid for confirmation. OnInit parks the
 * grid when the step is hidden. When the step is visible, Page_Load moves straight on to step 6 if
 * the student has no ability rows; otherwise it binds the grid and sets up the edit link and
 * section visibility. The host reads ConfirmedFlag or StepCheckbox and calls UpdateStudentName.
 */
using System;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using QUATAVIO.WebControls;
using Renvivik.Common;
using Renvivik.Extensions;
using Renvivik.CalnoNor.Manager;
using Renvivik.CalnoNor.Web.UserControlsMyDetails;

namespace Renvivik.CalnoNor.Web.UserControlsExcursionDetails {

    public class step5 : PortalBaseUctrl {

        #region Controls

        protected HtmlGenericControl TextPanelTop;
        protected HtmlGenericControl snAbilities;
        protected HyperLink hyperlinkAbilitiesEdit;
        protected UCtrlGridAbilities uxAbilities;
        protected QUATAVIOAspxCheckBox CheckboxStep5;

        #endregion Controls

        #region Properties

        public bool ConfirmedFlag {
            get {
                return this.CheckboxStep5.Checked;
            }
            set {
                this.CheckboxStep5.Checked = value;
            }
        }

        public QUATAVIOAspxCheckBox StepCheckbox {
            get {
                return CheckboxStep5;
            }
        }

        public bool VerifyAbilitiesFlag { private get;  set; }

        public bool AbilitiesPageReadOnlyFlag { private get;  set; }

        #endregion //Properties

        #region Events

        #region Page_Init

        /// <summary>
        /// When hidden, the grid is hidden with a null data source but still receives its skill
        /// level lookup.
        /// </summary>
        protected override void OnInit(EventArgs e) {
            if (!Visible) {
                this.uxAbilities.Visible = false;
                this.uxAbilities.SetGridDataSource(null);
                this.uxAbilities.SetLookupSkillLevelDataSource(LookupTableManager.GetLookupSkillLevel());
                return;
            }
        }

        #endregion Page_Init

        #region Page_Load

        protected void Page_Load(object sender, EventArgs e) {
            // Fetched before the Visible check, so this call runs even for a hidden step.
            var studentAbilities = ExcursionsManager.GetStudentAbilites();
            if (Visible) {
                // A student with no ability rows is sent on to step 6 without binding the grid.
                if (studentAbilities == null || studentAbilities.Rows.Count == 0) {
                    PageManager.Redirect("~/ExcursionDetails.aspx?step=6", true);
                }

                uxAbilities.Visible = true;
                uxAbilities.SetLookupSkillLevelDataSource(LookupTableManager.GetLookupSkillLevel());
                uxAbilities.SetGridDataSource(studentAbilities);
                uxAbilities.BindGrid();
                hyperlinkAbilitiesEdit.NavigateUrl = ExcursionsManager.GetMyDetailsHyperlinkSection("abilities", "abilities");

                var abilitiesFormLookup = MyDetailsManager.GetLookupFormItems("abilities");
                foreach (var formItem in abilitiesFormLookup) {
                    if (formItem.Key.IEquals("abilities.", StringComparison.OrdinalIgnoreCase)) {
                        snAbilities.Visible = !formItem.Value.HideFlag;
                        hyperlinkAbilitiesEdit.Visible = !AbilitiesPageReadOnlyFlag && !formItem.Value.ReadonlyFlag;
                    }
                }

                // This assignment replaces the visibility set from the hide flag above, so the
                // section's visibility depends on VerifyAbilitiesFlag alone.
                snAbilities.Visible = VerifyAbilitiesFlag;
            }
        }

        #endregion Page_Load

        /// <summary>
        /// As in step 4, the name is HTML-encoded because EncodeHtml is turned off so that markup
        /// in the checkbox text renders.
        /// </summary>
        public void UpdateStudentName(string studentName) {
            this.TextPanelTop.InnerHtml = this.TextPanelTop.InnerHtml.Replace("+studentname", System.Web.HttpUtility.HtmlEncode(studentName));
            this.CheckboxStep5.Text = this.CheckboxStep5.Text.Replace("+studentname", System.Web.HttpUtility.HtmlEncode(studentName));
            this.CheckboxStep5.EncodeHtml = false;
        }

        #endregion Events
    }
}
