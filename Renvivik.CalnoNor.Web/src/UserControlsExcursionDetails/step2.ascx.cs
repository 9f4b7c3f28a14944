/*
 * Shows a student's medical information for confirmation in an excursion step: medical conditions,
 * medications, allergies and ongoing consents, each in its own section with a grid and an edit
 * link. The host sets the Verify flags, MedicalPageReadOnlyFlag and StudentName before load.
 * Page_Load combines those flags with the hide and read-only settings of the "Medical" lookup form
 * items to set section visibility, then calls one loader per section. Each loader fetches its
 * table and binds its grid, or shows a "none advised" label when the table is empty. The host
 * reads the confirmation through ConfirmedFlag or StepCheckbox, and UpdateStudentName fills the
 * name into the top panel and the checkbox text.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using QUATAVIO.WebControls;
using DevExpress.Web;
using Renvivik.Extensions;
using Renvivik.CalnoNor.Manager;
using System.Collections.Generic;
using Renvivik.CalnoNor.Web.UserControlsMyDetails;

namespace Renvivik.CalnoNor.Web.UserControlsExcursionDetails
{
    public partial class step2 : PortalMyDetailsUctrl
    {

        /// <summary>
        /// Keeps rows whose ActiveFlag is exactly 'True' or begins with the literal text ~*True; in
        /// a DataView LIKE pattern, [*] matches a literal asterisk and the trailing * is the
        /// wildcard.
        /// </summary>
        private const string ACTIVE_FLAG_FILTER_STRING = "ActiveFlag = 'True' OR ActiveFlag LIKE '~[*]True*'";

        #region Public Properties

        /// <summary>
        /// Reads and writes the confirmation checkbox directly, so the value lives in the
        /// checkbox's own state rather than in a field.
        /// </summary>
        public bool ConfirmedFlag
        {
            get { return CheckboxStep2.Checked; }
            set { CheckboxStep2.Checked = value; }
        }

        public QUATAVIOAspxCheckBox StepCheckbox
        {
            get { return CheckboxStep2; }
        }

        /// <summary>
        /// Written by the host and read here. The empty-list labels use it through InnerText, which
        /// encodes it, and the consent captions HtmlEncode it explicitly.
        /// </summary>
        public string StudentName { private get; set; }

        /// <summary>
        /// These flags are set by the host before Page_Load. Each one decides whether its section
        /// starts visible and whether its form item is processed at all.
        /// </summary>
        public bool VerifyMedicalConditionsFlag { private get; set; }
        public bool VerifyMedicationFlag { private get; set; }
        public bool VerifyAllergiesFlag { private get; set; }
        public bool VerifyOngoingMedicalConsentsFlag { private get; set; }
        /// <summary>
        /// When true, every processed edit link is hidden, whatever each form item's own read-only
        /// setting is.
        /// </summary>
        public bool MedicalPageReadOnlyFlag { private get; set; }

        #endregion

        /// <summary>
        /// Runs before load: when the step is hidden, the four child grids are hidden and passed a
        /// null data source, so no data is bound for a step that is off screen.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            if (!Visible)
            {
                uxMedicalConditions.Visible = false;
                uxMedicalConditions.SetGridDataSource(null);
                uxMedicalAllergies.Visible = false;
                uxMedicalAllergies.SetGridDataSource(null);
                uxMedicalConsents.Visible = false;
                uxMedicalConsents.SetGridDataSource(null);
                uxMedications.Visible = false;
                uxMedications.SetGridDataSource(null);
            }
        }

        #region Protected and Private Events

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Visible)
                return;

            // Starting visibility comes from the Verify flags; the loop below may still hide a
            // verified section whose form item is marked hidden.
            medicalConditionsSection.Visible = VerifyMedicalConditionsFlag;
            medicationsSection.Visible = VerifyMedicationFlag;
            allergiesSection.Visible = VerifyAllergiesFlag;

            // This section is tied deliberately to Ongoing Consent
            snGeneralConsents.Visible = VerifyOngoingMedicalConsentsFlag;

            // Only the four keys with a trailing dot are handled, compared case-insensitively, and
            // other form items are ignored. When a section's flag is false, its edit link keeps
            // its markup visibility and no data is loaded for it.
            foreach (KeyValuePair<string, MyDetailsManager.FormItem> formItem in MyDetailsManager.GetLookupFormItems("Medical"))
            {
                // We want to avoid pageload if checkboxes are being hidden or shown.  So, we check each flag 
                // and if we don't want to display it, we don't invoke the displaying method.  (Medical Conditions, Medications)
                if (formItem.Key.IEquals("medications.", StringComparison.OrdinalIgnoreCase) && VerifyMedicationFlag)
                {
                    // HideFlag overrides the visibility set above, and the same value is passed to
                    // the loader so a hidden section fetches no data.
                    medicationsSection.Visible = !formItem.Value.HideFlag;
                    // The edit link shows only when neither the whole page nor this item is
                    // read-only; for example, a page flag of false with an item flag of true hides
                    // the link.
                    hyperlinkMedicationsEdit.Visible = !(MedicalPageReadOnlyFlag || formItem.Value.ReadonlyFlag);
                    LoadMedications(!formItem.Value.HideFlag);
                }
                else if (formItem.Key.IEquals("allergies.", StringComparison.OrdinalIgnoreCase) && VerifyAllergiesFlag)
                {
                    allergiesSection.Visible = !formItem.Value.HideFlag;
                    hyperlinkAllergiesEdit.Visible = !(MedicalPageReadOnlyFlag || formItem.Value.ReadonlyFlag);
                    LoadMedicalAllergies(!formItem.Value.HideFlag);
                }
                else if (formItem.Key.IEquals("medicalconditions.", StringComparison.OrdinalIgnoreCase) && VerifyMedicalConditionsFlag)
                {

                    medicalConditionsSection.Visible = !formItem.Value.HideFlag;
                    hyperlinkMedicalConditionsEdit.Visible = !(MedicalPageReadOnlyFlag || formItem.Value.ReadonlyFlag);
                    LoadMedicalConditions(!formItem.Value.HideFlag);
                }
                else if (formItem.Key.IEquals("consents.", StringComparison.OrdinalIgnoreCase) && VerifyOngoingMedicalConsentsFlag)
                {
                    // For consents, LoadMedicalConsents sets this section again, from whether any
                    // consent rows exist.
                    snGeneralConsents.Visible = !formItem.Value.HideFlag;
                    hyperlinkConsentsEdit.Visible = !(MedicalPageReadOnlyFlag || formItem.Value.ReadonlyFlag);
                    LoadMedicalConsents(!formItem.Value.HideFlag);
                }
            }

            // Now, we load up the hyperlinks.
            hyperlinkMedicalConditionsEdit.NavigateUrl = ExcursionsManager.GetMyDetailsHyperlinkSection("medical", "medicalconditions");
            // Targets are set for all four links, including hidden ones, each built from the
            // "medical" area and that section's name.
            hyperlinkAllergiesEdit.NavigateUrl = ExcursionsManager.GetMyDetailsHyperlinkSection("medical", "allergies");
            hyperlinkConsentsEdit.NavigateUrl = ExcursionsManager.GetMyDetailsHyperlinkSection("medical", "consents");
            hyperlinkMedicationsEdit.NavigateUrl = ExcursionsManager.GetMyDetailsHyperlinkSection("medical", "medications");
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Shows the medications grid when rows exist, otherwise a label naming the student; after
        /// loading, the label's visibility is the inverse of the grid's.
        /// </summary>
        private void LoadMedications(bool loadMedicationFlag = true)
        {
            if (!loadMedicationFlag)
                return;

            DataTable tblMedications = ExcursionsManager.GetMedicationCommPortalDataTable();

            if (tblMedications.Rows.Count > 0)
            {
                uxMedications.Visible = true;
                uxMedications.SetLookups(LookupTableManager.GetMedication(),
                                         LookupTableManager.GetMedicationAdministration(),
                                         LookupTableManager.GetMedicationType());
                uxMedications.SetGridDataSource(tblMedications);
                uxMedications.BindGrid();

            }
            else
            {
                lblMedications.InnerText = $"No medications have been advised for {StudentName}";
                uxMedications.Visible = false;
            }
            lblMedications.Visible = !uxMedications.Visible;
        }

        private void LoadMedicalConsents(bool loadMedicalConsents = true)
        {
            if (!loadMedicalConsents)
                return;

            DataTable tblMedicalConsents = ExcursionsManager.GetConsentCommPortalDataTable();
            // Unlike the other sections, consents have no empty-state label: with no rows, the
            // whole consents section is hidden.
            bool show = tblMedicalConsents.Rows.Count > 0;

            if (show)
            {
                // Captions are HTML, so the name is encoded here, unlike the InnerText labels in
                // the other loaders.
                string consentsGivenCaption = $"The following ongoing consents have been provided for {HttpUtility.HtmlEncode(StudentName)}";
                string consentsNotGivenCaption = $"The following ongoing consents have not been provided for {HttpUtility.HtmlEncode(StudentName)}";
                uxMedicalConsents.Visible = true;
                uxMedicalConsents.SetGridDataSource(tblMedicalConsents);
                uxMedicalConsents.BindGrid();
                // Captions are set after binding; they render as HTML, so the student name is encoded.
                uxMedicalConsents.SetGeneralConsentsCaptions(consentsGivenCaption, consentsNotGivenCaption);
            }

            // This overrides Page_Load. For example, a verified, unhidden consents section with
            // zero rows ends up hidden.
            snGeneralConsents.Visible = show;
        }

        private void LoadMedicalAllergies(bool loadMedicalAllergiesFlag = true)
        {
            if (!loadMedicalAllergiesFlag)
                return;

            string _ = MyDetailsManager.GetPendingValuePrefix();
            DataTable tblMedicalAllergies = ExcursionsManager.GetMedicalAllergyCommPortalDataTable(false);


            if (tblMedicalAllergies.Rows.Count > 0)
            {
                // The empty check above counts the unfiltered table, so a table holding only
                // inactive rows still shows the grid, bound to an empty filtered copy made by
                // ToTable.
                DataView dvAllergies = new DataView(tblMedicalAllergies);
                dvAllergies.RowFilter = ACTIVE_FLAG_FILTER_STRING;
                uxMedicalAllergies.Visible = true;

                uxMedicalAllergies.SetLookups(LookupTableManager.GetMedicalAllergyType(), LookupTableManager.GetMedicalConditionSeverity());
                uxMedicalAllergies.SetGridDataSource(dvAllergies.ToTable());
                uxMedicalAllergies.BindGrid();

            }
            else
            {
                lblAllergies.InnerText = $"No allergies have been advised for {StudentName}";
                uxMedicalAllergies.Visible = false;
            }
            lblAllergies.Visible = !uxMedicalAllergies.Visible;

        }


        /// <summary>
        /// Unlike the other loaders, this one binds the grid before checking the row count. An
        /// empty table is therefore still bound, and only afterwards is the grid hidden and the
        /// label shown.
        /// </summary>
        private void LoadMedicalConditions(bool loadMedicalConditions = true)
        {
            if (!loadMedicalConditions)
                return;

            DataTable tblMedicalConditions = ExcursionsManager.GetMedicalConditionCommPortalDataTable();

            uxMedicalConditions.Visible = true;
            uxMedicalConditions.SetLookupDataSources(LookupTableManager.GetMedicalConditionType(), LookupTableManager.GetMedicalConditionSeverity());
            uxMedicalConditions.SetGridDataSource(tblMedicalConditions);
            uxMedicalConditions.BindGrid();


            if (tblMedicalConditions.Rows.Count == 0)
            {
                lblMedicalConditions.InnerText = $"No medical conditions have been advised for {StudentName}";
                uxMedicalConditions.Visible = false;
            }

            lblMedicalConditions.Visible = !uxMedicalConditions.Visible;
        }

        /// <summary>
        /// Replaces the +studentname placeholder in the top panel's HTML and in the checkbox text
        /// with the HTML-encoded name. EncodeHtml is turned off so the checkbox renders its text as
        /// markup, and encoding the name first keeps the name itself from being read as markup.
        /// Calling this a second time changes nothing, because the placeholder is already gone.
        /// </summary>
        public void UpdateStudentName(string studentName)
        {
            string encodedStudentName = HttpUtility.HtmlEncode(studentName);
            TextPanelTop.InnerHtml = TextPanelTop.InnerHtml.Replace("+studentname", encodedStudentName);
            CheckboxStep2.Text = CheckboxStep2.Text.Replace("+studentname", encodedStudentName);
            CheckboxStep2.EncodeHtml = false;

        }
               

        #endregion



    }

}
