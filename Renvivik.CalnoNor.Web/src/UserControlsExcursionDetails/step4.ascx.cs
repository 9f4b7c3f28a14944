/*
 * Excursion step that shows the student's dietary and physical requirements for confirmation.
 * Page_Load reads the "Requirements" form item settings to hide fields and edit links, then fills
 * the visible sections from the student's requirement row. Each field gets a tooltip built from
 * the stored database value. The hosting page sets ShowPhysicalRequirements and
 * RequirementPageReadOnlyFlag, reads the confirmation through ConfirmedFlag or StepCheckbox and
 * calls UpdateStudentName to personalise the texts.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using QUATAVIO.WebControls;
using Renvivik.Common;
using Renvivik.Extensions;
using Renvivik.CalnoNor.Manager;
using Renvivik.CalnoNor.Web.UserControlsMyDetails;

namespace Renvivik.CalnoNor.Web.UserControlsExcursionDetails {
    public class step4 : PortalMyDetailsUctrl {

        #region Controls

        protected HtmlGenericControl TextPanelTop;
        protected HtmlGenericControl sectionDietary;
        protected HyperLink hyperlinkDietaryRequirementsEdit;
        protected HtmlGenericControl DietaryRequirementCode;
        protected QUATAVIOAspxTextBox textboxDietaryRequirements;
        protected HtmlGenericControl dbTooltipDietaryRequirements;
        protected HtmlGenericControl DietaryRequirements;
        protected QUATAVIOAspxMemo MemoDietaryRequirements;
        protected HtmlGenericControl dbTooltipMemoDietaryRequirements;
        protected HtmlGenericControl snPhysicalRequirements;
        protected HyperLink hyperlinkPhysicalRequirementsEdit;
        protected HtmlGenericControl PhysicalRequirements;
        protected QUATAVIOAspxMemo MemoPhysicalRequirements;
        protected HtmlGenericControl dbTooltipPhysicalRequirements;
        protected QUATAVIOAspxCheckBox CheckboxStep4;

        #endregion Controls

        #region Properties

        /// <summary>
        /// Reads and writes CheckboxStep4.Checked directly; there is no separate field.
        /// </summary>
        public bool ConfirmedFlag {
            get {
                return CheckboxStep4.Checked;
            }
            set {
                CheckboxStep4.Checked = value;
            }
        }

        public QUATAVIOAspxCheckBox StepCheckbox {
            get {
                return CheckboxStep4;
            }
        }

        /// <summary>
        /// Read only in Page_Load, so it has an effect only if set before this control loads. The
        /// setter is public and the getter private.
        /// </summary>
        public bool ShowPhysicalRequirements { private get;  set; }

        public bool RequirementPageReadOnlyFlag { private get;  set; }

        #endregion //Properties

        #region Events

        #region Page_Load

        protected void Page_Load(object sender, EventArgs e) {
            // A hidden step skips every lookup and data call.
            if (!Visible) {
                return;
            }

            var requirementsFormLookup = MyDetailsManager.GetLookupFormItems("Requirements");
            bool hideDietaryRequirements = false;
            bool hidePhysicalRequirements = false;
            foreach (var formItem in requirementsFormLookup) {
                // Item keys end in a dot and are matched case-insensitively. An edit link shows
                // only when neither the whole page nor the item is read-only.
                if (formItem.Key.IEquals("dietaryrequirements.", StringComparison.OrdinalIgnoreCase)) {
                    hideDietaryRequirements = formItem.Value.HideFlag;
                    this.hyperlinkDietaryRequirementsEdit.Visible = !RequirementPageReadOnlyFlag && !formItem.Value.ReadonlyFlag;
                } else if (formItem.Key.IEquals("physicalrequirements.", StringComparison.OrdinalIgnoreCase)) {
                    hidePhysicalRequirements = formItem.Value.HideFlag;
                    hyperlinkPhysicalRequirementsEdit.Visible = !RequirementPageReadOnlyFlag && !formItem.Value.ReadonlyFlag;
                }

                // Every form item, not just the two above, hides the control whose ID is in its
                // Field value. Items whose ID is not found in this control are ignored.
                var control = FindControl(formItem.Value.Field);
                if (control != null) {
                    control.Visible = !formItem.Value.HideFlag;
                }
            }

            var studentRequirementRow = ExcursionsManager.GetStudentRequirements();
            var currentValues = MyDetailsManager.GetCurrentValuesWithoutPrefixesFromDataRow(studentRequirementRow);

            // The dietary section needs a true VerifyDietaryRequirements value and no hide flag
            // from the form settings.
            this.sectionDietary.Visible = currentValues["VerifyDietaryRequirements"].IToBool() && !hideDietaryRequirements;
            if (this.sectionDietary.Visible) {
                // The placeholder "Not Selected" is stripped, so an unset description shows as an
                // empty box.
                this.textboxDietaryRequirements.Text = currentValues["Description"].IToString().Replace("Not Selected", "");
                // Tooltips use the raw row values, while the boxes show the values taken from
                // currentValues.
                this.dbTooltipDietaryRequirements.InnerHtml = MyDetailsManager.GenerateDatabaseValueTooltipHTML(studentRequirementRow["Description"], false);

                this.MemoDietaryRequirements.Text = currentValues["DietaryRequirements"].IToString();
                this.dbTooltipMemoDietaryRequirements.InnerHtml = MyDetailsManager.GenerateDatabaseValueTooltipHTML(studentRequirementRow["DietaryRequirements"], false);
            }

            this.snPhysicalRequirements.Visible = this.ShowPhysicalRequirements && !hidePhysicalRequirements;
            if (snPhysicalRequirements.Visible) {
                this.MemoPhysicalRequirements.Text = currentValues["PhysicalRequirements"].IToString();
                this.dbTooltipPhysicalRequirements.InnerHtml = MyDetailsManager.GenerateDatabaseValueTooltipHTML(studentRequirementRow["PhysicalRequirements"], false);
            }

            // Both links get their URL even when Page_Load hid them above.
            this.hyperlinkDietaryRequirementsEdit.NavigateUrl = ExcursionsManager.GetMyDetailsHyperlinkSection("requirements", "dietaryrequirements");
            this.hyperlinkPhysicalRequirementsEdit.NavigateUrl = ExcursionsManager.GetMyDetailsHyperlinkSection("requirements", "physicalrequirements");
        }

        #endregion Page_Load

        /// <summary>
        /// Replaces the "+studentname" placeholder in the intro and checkbox text. HTML encoding is
        /// turned off so markup in the checkbox text renders, so the name is HTML-encoded before
        /// it is inserted.
        /// </summary>
        public void UpdateStudentName(string studentName) {
            string encodedStudentName = HttpUtility.HtmlEncode(studentName);
            this.TextPanelTop.InnerHtml = this.TextPanelTop.InnerHtml.Replace("+studentname", encodedStudentName);
            this.CheckboxStep4.Text = this.CheckboxStep4.Text.Replace("+studentname", encodedStudentName);
            this.CheckboxStep4.EncodeHtml = false;
        }

        #endregion Events
    }
}
