/*
 * Shows a student's immunisation and healthcare details as a read-only confirmation step with a
 * tick box, hiding or showing each sub-section from admin form settings and the student's own
 * verify flags. Page_Load loads the form item settings into a field, binds the immunisation grid
 * when allowed, and lists any required but inactive immunisations in a message panel. It then
 * calls ShowMedicalFields, which applies hide and read-only settings and records per-section hide
 * flags. SetMedicalData reads those flags, so it must run second; it fills text boxes and tooltips
 * from the student's medical record and toggles the sections. The host sets the write-only flag
 * properties before load and may call UpdateStudentName to fill the placeholders.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Renvivik.CalnoNor.Manager;
using Renvivik.Extensions;
using Renvivik.Utilities;
using QUATAVIO.WebControls;
using DevExpress.Data.Filtering;
using log4net;
using DevExpress.Web;
using System.Configuration;
using System.Web.UI.WebControls;
using System.Drawing.Drawing2D;
using Renvivik.Common;
using System.Reflection.Emit;
using Renvivik.Database;

namespace Renvivik.CalnoNor.Web.UserControlsExcursionDetails
{
    public partial class step3 : PortalMyDetailsUctrl
    {
        #region Page-level variables
        /// <summary>
        /// Loaded in Page_Load and read by both ShowMedicalFields and SetMedicalData, so neither
        /// helper can run before Page_Load sets it.
        /// </summary>
        Dictionary<string, MyDetailsManager.FormItem> immunisationsHealthcareFormItems;
        /// <summary>
        /// The four flags copy HideFlag from the matching "section." form item in
        /// ShowMedicalFields; true means the admin setting hides that section, and SetMedicalData
        /// reads them afterwards. They stay false when no matching item exists.
        /// </summary>
        bool bloodTypeFlag = false;
        bool emergencyContactFlag = false;
        bool medicalContactsFlag = false;
        bool medicalInsuranceFlag = false;
        /// <summary>
        /// Reads and writes the confirmation tick box directly, so the value follows the box's own
        /// posted state.
        /// </summary>
        public bool ConfirmedFlag { get => CheckboxStep3.Checked; set => CheckboxStep3.Checked = value; }
        /// <summary>
        /// The flag properties are write-only to callers and must be set by the host before
        /// Page_Load runs; blood type is shown only when this is true and the admin setting does
        /// not hide it.
        /// </summary>
        public bool ShowBloodType { private get; set; }
        /// <summary>
        /// When false, the immunisation grid is hidden and no required-immunisation message is
        /// built, whatever the other settings say.
        /// </summary>
        public bool VerifyImmunisationsFlag { private get; set; }
        /// <summary>
        /// When true, every edit hyperlink is hidden, whatever each item's own ReadonlyFlag says.
        /// </summary>
        public bool ImmunisationHealthcarePageReadOnlyFlag { private get; set; }
        public QUATAVIOAspxCheckBox StepCheckbox { get => CheckboxStep3; }
        #endregion

        /// <summary>
        /// Runs the whole step: the immunisation grid and message, then field visibility, then
        /// data, then edit links.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Stays null unless the immunisation branch below fetches data.
            DataTable immuniseData = null;
            #region ShowImmunisationHealthcarePage Admin Setting checks for this Page
            // Set when the admin setting hides the whole "immunisations." item, which blocks the
            // grid below.
            bool hideImmunisationFlag = false;

            // Kept in a field because ShowMedicalFields and SetMedicalData both walk the same
            // settings.
            immunisationsHealthcareFormItems = MyDetailsManager.GetLookupFormItems("ImmunisationsHealthcare");

            // Checks every entry instead of stopping at the first match, so any matching hidden
            // item is enough to set the flag.
            foreach (KeyValuePair<string, MyDetailsManager.FormItem> kv in immunisationsHealthcareFormItems)
            {
                if (kv.Key.IEquals("immunisations.", StringComparison.OrdinalIgnoreCase) && kv.Value.HideFlag)
                {
                    hideImmunisationFlag = true;
                }
            }
            #endregion
            // A hidden control skips all data fetching, binding and field setup; only the settings
            // lookup above has run.
            if (!Visible)
            {
                return;
            }

            // All three must hold: immunisation data is available, the admin has not hidden
            // immunisations, and the host asked for them to be verified.
            if (ExcursionsManager.IsStudentImmunisationsAvailableFlag() && !hideImmunisationFlag && VerifyImmunisationsFlag)
            {
                immuniseData = ExcursionsManager.GetMedicalImmunisation();
                divMedicalImmunisation.Visible = true;
                GridViewMedicalImmunisation.DataSource = immuniseData;
                GridViewMedicalImmunisation.DataBind();

                // disaplay the message if there are some required immunisations which are not met for excursion
                var requiredImmuniseData = immuniseData.AsEnumerable().Where(r => r["ActiveFlag"].IToString() == "False" && r["RequiredFlag"].IToString() == "True");
                // CopyToDataTable throws InvalidOperationException on an empty sequence, so an
                // empty result falls back to Clone, which copies only the schema and gives an
                // empty table with the same columns.
                var reqImmuniseDataTable = requiredImmuniseData.Any() ? requiredImmuniseData.CopyToDataTable() : immuniseData.Clone();
                if (reqImmuniseDataTable.IGotRows())
                {
                    var immunisationsDetails = "";
                    // The last row is taken from the copied table itself, so the reference
                    // comparison in the loop matches the same row objects it iterates.
                    var lastRow = reqImmuniseDataTable.AsEnumerable().Last();
                    foreach (DataRow dr in reqImmuniseDataTable.Rows)
                    {
                        // Each name comes from the sixth column and is HTML-encoded here, because
                        // DisplayImmunisationMessage inserts it into markup as is. For two rows
                        // holding "Tetanus" and "Polio", the loop builds " Tetanus," then "
                        // Tetanus, Polio".
                        immunisationsDetails = immunisationsDetails + " " + HttpUtility.HtmlEncode(dr.ItemArray[5].IToString());
                        // Every row except the last gets a trailing comma, so the list has no
                        // comma before the final full stop.
                        if (lastRow != dr)
                        {
                            immunisationsDetails += ",";
                        }
                    }
                    // Ends the list, giving " Tetanus, Polio." in the two-row example.
                    immunisationsDetails += ".";
                    DisplayImmunisationMessage(immunisationsDetails);
                }
            }
            else
            {
                divMedicalImmunisation.Visible = false;
            }

            // Order matters: ShowMedicalFields sets the hide flags that SetMedicalData reads.
            ShowMedicalFields();
            SetMedicalData();
            // Each edit link points to its own section of the details page; whether it shows was
            // already set in ShowMedicalFields.
            hyperlinkImmunisationsEdit.NavigateUrl = ExcursionsManager.GetMyDetailsHyperlinkSection("immunisationshealthcare", "immunisations");
            hyperlinkBloodTypeEdit.NavigateUrl = ExcursionsManager.GetMyDetailsHyperlinkSection("immunisationshealthcare", "bloodtype");
            hyperlinkMedicalInsuranceEdit.NavigateUrl = ExcursionsManager.GetMyDetailsHyperlinkSection("immunisationshealthcare", "medicalinsurance");
            hyperlinkEmergencyContactsEdit.NavigateUrl = ExcursionsManager.GetMyDetailsHyperlinkSection("immunisationshealthcare", "emergencycontacts");
            hyperlinkMedicalContactsEdit.NavigateUrl = ExcursionsManager.GetMyDetailsHyperlinkSection("immunisationshealthcare", "medicalcontacts");
        }

        /// <summary>
        /// Handles visibility of the sub-sections based on admin settings, and sets the flags that we look at in SetMedicalData
        /// </summary>
        private void ShowMedicalFields()
        {
            // Each form item hides the control whose ID is in its Field value; when FindControl
            // finds no match, only the switch below applies.
            foreach (KeyValuePair<string, MyDetailsManager.FormItem> kv in immunisationsHealthcareFormItems)
            {
                Control fieldControl = FindControl(kv.Value.Field);
                if (fieldControl != null)
                {
                    fieldControl.Visible = !kv.Value.HideFlag;
                }
                // Keys are lowercased before matching, so section keys match in any case. Keys for
                // individual fields fall to default, and only their control visibility above
                // applies.
                switch (kv.Key.ToLower())
                {
                    case "bloodtype.":
                        bloodTypeFlag = kv.Value.HideFlag;
                        // Each edit link is shown only when neither the whole page nor that
                        // section is read-only.
                        hyperlinkBloodTypeEdit.Visible = !ImmunisationHealthcarePageReadOnlyFlag && !kv.Value.ReadonlyFlag;
                        break;
                    case "emergencycontacts.":
                        emergencyContactFlag = kv.Value.HideFlag;
                        hyperlinkEmergencyContactsEdit.Visible = !ImmunisationHealthcarePageReadOnlyFlag && !kv.Value.ReadonlyFlag;
                        break;
                    case "medicalcontacts.":
                        medicalContactsFlag = kv.Value.HideFlag;
                        hyperlinkMedicalContactsEdit.Visible = !ImmunisationHealthcarePageReadOnlyFlag && !kv.Value.ReadonlyFlag;
                        break;
                    case "medicalinsurance.":
                        medicalInsuranceFlag = kv.Value.HideFlag;
                        hyperlinkMedicalInsuranceEdit.Visible = !ImmunisationHealthcarePageReadOnlyFlag && !kv.Value.ReadonlyFlag;
                        break;
                    case "immunisations.":
                        hyperlinkImmunisationsEdit.Visible = !ImmunisationHealthcarePageReadOnlyFlag && !kv.Value.ReadonlyFlag;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Handles visibility and values of sub-sections
        /// </summary>
        private void SetMedicalData()
        {
            // When no medical record comes back, none of the sections below are filled or toggled,
            // and they keep whatever visibility ShowMedicalFields or the markup gave them.
            DataRow studentMedicalDetails = ExcursionsManager.GetStudentMedicalDetails();
            if (studentMedicalDetails != null)
            {
                // Values are read by name with the dictionary indexer, which throws
                // KeyNotFoundException if a name is missing, so every name used below must be
                // present. Tooltips instead get the raw DataRow value.
                Dictionary<string, string> fieldValueByDatabaseField = MyDetailsManager.GetCurrentValuesWithoutPrefixesFromDataRow(studentMedicalDetails);

                // Blood type needs both the host's ShowBloodType and no admin hide; otherwise the
                // whole blood type span is hidden.
                if (ShowBloodType && !bloodTypeFlag)
                {
                    // Encoded because it goes into InnerHtml as markup; text box values are set
                    // through Text.
                    EventBloodType.InnerHtml = HttpUtility.HtmlEncode(fieldValueByDatabaseField["BloodGroup"]);
                    // The third tooltip argument is true only for the tick/cross flag fields and
                    // false for every text and date field.
                    dbTooltipBloodType.InnerHtml = MyDetailsManager.GenerateDatabaseValueTooltipHTML(studentMedicalDetails["BloodGroup"], false, false);
                }
                else
                {
                    snBloodType.Visible = false;
                }

                TextBoxEventMedicareNumber.Text = fieldValueByDatabaseField["MedicareNo"];
                dbTooltipMedicareNumber.InnerHtml = MyDetailsManager.GenerateDatabaseValueTooltipHTML(studentMedicalDetails["MedicareNo"], false, false);
                TextBoxEventMedicareLineNumber.Text = fieldValueByDatabaseField["MedicareLineNo"];
                dbTooltipMedicareLineNumber.InnerHtml = MyDetailsManager.GenerateDatabaseValueTooltipHTML(studentMedicalDetails["MedicareLineNo"], false, false);
                // An empty date stays empty. Any other value is parsed with DateTime.Parse under
                // the current culture, which throws FormatException on unreadable text, and is
                // shown as day/month/year, so 2025-03-07 becomes "07/03/2025".
                TextBoxEventMedicareExpires.Text = fieldValueByDatabaseField["MedicareExpiryDate"].IToString() == "" ? "" :
                    DateTime.Parse(fieldValueByDatabaseField["MedicareExpiryDate"].IToString()).ToString("dd/MM/yyyy");
                dbTooltipMedicareExpires.InnerHtml = MyDetailsManager.GenerateDatabaseValueTooltipHTML(studentMedicalDetails["MedicareExpiryDate"], false, false);

                // Health insurance and Medicare show only when the student's record asks for each
                // to be verified.
                divHealthInsurance.Visible = fieldValueByDatabaseField["VerifyHealthInsurance"].IToBool();
                divMedicare.Visible = fieldValueByDatabaseField["VerifyMedicareDetails"].IToBool();
                // The whole insurance section hides when neither part is to be verified or when
                // the admin hides it. This code only ever sets it to hidden, so otherwise it keeps
                // its earlier visibility.
                if ((!fieldValueByDatabaseField["VerifyHealthInsurance"].IToBool() && !fieldValueByDatabaseField["VerifyMedicareDetails"].IToBool()) || medicalInsuranceFlag)
                {
                    // hide all divisions under this section
                    sectionMedicalInsurance.Visible = false;
                }

                // Flag fields render as a tick or cross through SetTickCross rather than as text.
                MyDetailsManager.SetTickCross(checkBoxPrivateHealthFlag, fieldValueByDatabaseField["PrivateInsuranceFlag"].IToBool());
                dbTooltipPrivateHealthFlag.InnerHtml = MyDetailsManager.GenerateDatabaseValueTooltipHTML(studentMedicalDetails["PrivateInsuranceFlag"], false, true);
                TextBoxPrivateHealthFund.Text = fieldValueByDatabaseField["PrivateInsuranceFund"].IToString();
                dbTooltipPrivateHealthFund.InnerHtml = MyDetailsManager.GenerateDatabaseValueTooltipHTML(studentMedicalDetails["PrivateInsuranceFund"], false, false);
                TextBoxPrivateHealthNumber.Text = fieldValueByDatabaseField["PrivateInsuranceNo"].IToString();
                dbTooltipPrivateHealthNumber.InnerHtml = MyDetailsManager.GenerateDatabaseValueTooltipHTML(studentMedicalDetails["PrivateInsuranceNo"], false, false);
                textboxPrivateHealthCoverage.Text = fieldValueByDatabaseField["PrivateCoverageLevel"].IToString();
                dbTooltipPrivateHealthCoverage.InnerHtml = MyDetailsManager.GenerateDatabaseValueTooltipHTML(studentMedicalDetails["PrivateCoverageLevel"], false, false);
                MyDetailsManager.SetTickCross(checkBoxPrivateHealthExtraCover, fieldValueByDatabaseField["PrivateInsuranceExtraCoverFlag"].IToBool());
                dbTooltipPrivateHealthExtraCover.InnerHtml = MyDetailsManager.GenerateDatabaseValueTooltipHTML(studentMedicalDetails["PrivateInsuranceExtraCoverFlag"], false, true);
                // Same empty-or-parse rule as the Medicare expiry date.
                TextBoxPrivateHealthExpires.Text = fieldValueByDatabaseField["PrivateHealthFundExpiryDate"].IToString() == "" ? "" :
                    DateTime.Parse(fieldValueByDatabaseField["PrivateHealthFundExpiryDate"].IToString()).ToString("dd/MM/yyyy");
                dbTooltipPrivateHealthExpires.InnerHtml = MyDetailsManager.GenerateDatabaseValueTooltipHTML(studentMedicalDetails["PrivateHealthFundExpiryDate"], false, false);

                MyDetailsManager.SetTickCross(checkBoxAmbulanceFlag, fieldValueByDatabaseField["AmbulanceFlag"].IToBool());
                dbTooltipAmbulanceFlag.InnerHtml = MyDetailsManager.GenerateDatabaseValueTooltipHTML(studentMedicalDetails["AmbulanceFlag"], false, true);
                TextBoxAmbulanceNumber.Text = fieldValueByDatabaseField["AmbulanceNo"].IToString();
                dbTooltipAmbulanceNumber.InnerHtml = MyDetailsManager.GenerateDatabaseValueTooltipHTML(studentMedicalDetails["AmbulanceNo"], false, false);
                MyDetailsManager.SetTickCross(checkBoxHealthcareCardFlag, fieldValueByDatabaseField["HealthCareCardFlag"].IToBool());
                dbTooltipHealthcareCardFlag.InnerHtml = MyDetailsManager.GenerateDatabaseValueTooltipHTML(studentMedicalDetails["HealthCareCardFlag"], false, true);
                TextBoxHealthcareNumber.Text = fieldValueByDatabaseField["HealthCareCardNo"].IToString();
                dbTooltipHealthcareNumber.InnerHtml = MyDetailsManager.GenerateDatabaseValueTooltipHTML(studentMedicalDetails["HealthCareCardNo"], false, false);
                // Same empty-or-parse rule as the other expiry dates.
                TextBoxHealthcareExpires.Text = fieldValueByDatabaseField["HealthCareCardExpiryDate"].IToString() == "" ? "" :
                    DateTime.Parse(fieldValueByDatabaseField["HealthCareCardExpiryDate"].IToString()).ToString("dd/MM/yyyy");
                dbTooltipHealthcareExpires.InnerHtml = MyDetailsManager.GenerateDatabaseValueTooltipHTML(studentMedicalDetails["HealthCareCardExpiryDate"], false, false);

                // The doctor block needs at least one visible "medicalcontacts.doctor" form item
                // and the record's doctor verify flag. StartsWith is case-sensitive here, so these
                // keys must already be lowercase, unlike the switch in ShowMedicalFields.
                divDoctor.Visible = immunisationsHealthcareFormItems.Where(x => x.Key.StartsWith("medicalcontacts.doctor") && !x.Value.HideFlag).Any() && fieldValueByDatabaseField[("VerifyDoctorDetails")].IToBool();
                TextBoxDocName.Text = fieldValueByDatabaseField["DoctorName"].IToString();
                dbTooltipDocName.InnerHtml = MyDetailsManager.GenerateDatabaseValueTooltipHTML(studentMedicalDetails["DoctorName"], false, false);
                TextBoxDocPhone.Text = fieldValueByDatabaseField["DoctorPhone"].IToString();
                dbTooltipDocPhone.InnerHtml = MyDetailsManager.GenerateDatabaseValueTooltipHTML(studentMedicalDetails["DoctorPhone"], false, false);
                TextBoxDocAltPhone.Text = fieldValueByDatabaseField["DoctorPhoneAlt"].IToString();
                dbTooltipDocAltPhone.InnerHtml = MyDetailsManager.GenerateDatabaseValueTooltipHTML(studentMedicalDetails["DoctorPhoneAlt"], false, false);
                TextBoxDocSpec.Text = fieldValueByDatabaseField["DoctorSpecialisation"].IToString();
                dbTooltipDocSpec.InnerHtml = MyDetailsManager.GenerateDatabaseValueTooltipHTML(studentMedicalDetails["DoctorSpecialisation"], false, false);
                TextBoxDocAddress.Text = fieldValueByDatabaseField["DoctorAddress"].IToString();
                dbTooltipDocAddress.InnerHtml = MyDetailsManager.GenerateDatabaseValueTooltipHTML(studentMedicalDetails["DoctorAddress"], false, false);
                // Second doctor fields fill the same doctor block; no separate visibility is set
                // for them.
                TextBoxDocName2.Text = fieldValueByDatabaseField["Doctor2Name"].IToString();
                dbTooltipDocName2.InnerHtml = MyDetailsManager.GenerateDatabaseValueTooltipHTML(studentMedicalDetails["Doctor2Name"], false, false);
                TextBoxDocPhone2.Text = fieldValueByDatabaseField["Doctor2Phone"].IToString();
                dbTooltipDocPhone2.InnerHtml = MyDetailsManager.GenerateDatabaseValueTooltipHTML(studentMedicalDetails["Doctor2Phone"], false, false);
                TextBoxDocAltPhone2.Text = fieldValueByDatabaseField["Doctor2PhoneAlt"].IToString();
                dbTooltipDocAltPhone2.InnerHtml = MyDetailsManager.GenerateDatabaseValueTooltipHTML(studentMedicalDetails["Doctor2PhoneAlt"], false, false);
                TextBoxDocSpec2.Text = fieldValueByDatabaseField["Doctor2Specialisation"].IToString();
                dbTooltipDocSpec2.InnerHtml = MyDetailsManager.GenerateDatabaseValueTooltipHTML(studentMedicalDetails["Doctor2Specialisation"], false, false);
                TextBoxDocAddress2.Text = fieldValueByDatabaseField["Doctor2Address"].IToString();
                dbTooltipDocAddress2.InnerHtml = MyDetailsManager.GenerateDatabaseValueTooltipHTML(studentMedicalDetails["Doctor2Address"], false, false);

                // Same rule as the doctor block, using "medicalcontacts.dentist" items and the
                // dentist verify flag.
                divDentist.Visible = immunisationsHealthcareFormItems.Where(x => x.Key.StartsWith("medicalcontacts.dentist") && !x.Value.HideFlag).Any() && fieldValueByDatabaseField["VerifyDentistDetails"].IToBool();
                TextBoxDentistName.Text = fieldValueByDatabaseField["DentistName"].IToString();
                dbTooltipDentistName.InnerHtml = MyDetailsManager.GenerateDatabaseValueTooltipHTML(studentMedicalDetails["DentistName"], false, false);
                TextBoxDentistPhone.Text = fieldValueByDatabaseField["DentistPhone"].IToString();
                dbTooltipDentistPhone.InnerHtml = MyDetailsManager.GenerateDatabaseValueTooltipHTML(studentMedicalDetails["DentistPhone"], false, false);
                TextBoxDentistAltPhone.Text = fieldValueByDatabaseField["DentistPhoneAlt"].IToString();
                dbTooltipDentistAltPhone.InnerHtml = MyDetailsManager.GenerateDatabaseValueTooltipHTML(studentMedicalDetails["DentistPhoneAlt"], false, false);
                TextBoxDentistAddress.Text = fieldValueByDatabaseField["DentistAddress"].IToString();
                dbTooltipDentistAddress.InnerHtml = MyDetailsManager.GenerateDatabaseValueTooltipHTML(studentMedicalDetails["DentistAddress"], false, false);

                // The contacts section hides when neither doctor nor dentist is to be verified, or
                // when the admin hides it; like the insurance section, it is never set visible
                // here.
                if ((!fieldValueByDatabaseField["VerifyDoctorDetails"].IToBool() && !fieldValueByDatabaseField["VerifyDentistDetails"].IToBool()) || medicalContactsFlag)
                {
                    // hide all divisions under this section
                    sectionMedicalContacts.Visible = false;
                }
                // Unlike the two sections above, this is assigned both ways, so it can also turn
                // the section back on.
                sectionEmergencyContacts.Visible = fieldValueByDatabaseField["VerifyEmergencyContactDetails"].IToBool() && !emergencyContactFlag;
                TextBoxEmgName.Text = fieldValueByDatabaseField["EmergencyName"].IToString();
                dbTooltipEmgName.InnerHtml = MyDetailsManager.GenerateDatabaseValueTooltipHTML(studentMedicalDetails["EmergencyName"], false, false);
                TextBoxEmgPhone.Text = fieldValueByDatabaseField["EmergencyPhone"].IToString();
                dbTooltipEmgPhone.InnerHtml = MyDetailsManager.GenerateDatabaseValueTooltipHTML(studentMedicalDetails["EmergencyPhone"], false, false);
                TextBoxEmgAltPhone.Text = fieldValueByDatabaseField["EmergencyPhoneAlt"].IToString();
                dbTooltipEmgAltPhone.InnerHtml = MyDetailsManager.GenerateDatabaseValueTooltipHTML(studentMedicalDetails["EmergencyPhoneAlt"], false, false);
                TextBoxEmgRelationship.Text = fieldValueByDatabaseField["EmergencyRelatDescription"].IToString();
                dbTooltipEmgRelationship.InnerHtml = MyDetailsManager.GenerateDatabaseValueTooltipHTML(studentMedicalDetails["EmergencyRelatDescription"], false, false);
                TextBoxEmgAddress.Text = fieldValueByDatabaseField["EmergencyAddress"].IToString();
                dbTooltipEmgAddress.InnerHtml = MyDetailsManager.GenerateDatabaseValueTooltipHTML(studentMedicalDetails["EmergencyAddress"], false, false);

                // The second and third contact prefixes are excluded because they also start with
                // "emergencycontacts.emergency". Without this, a visible key such as
                // "emergencycontacts.emergency2name" would show the first contact block.
                divEmergencyContact.Visible = immunisationsHealthcareFormItems.Where(x => x.Key.StartsWith("emergencycontacts.emergency")
                    && !x.Key.StartsWith("emergencycontacts.emergency2") && !x.Key.StartsWith("emergencycontacts.emergency3") && !x.Value.HideFlag).Any();
                TextBoxEmgName2.Text = fieldValueByDatabaseField["Emergency2Name"].IToString();
                dbTooltipEmgName2.InnerHtml = MyDetailsManager.GenerateDatabaseValueTooltipHTML(studentMedicalDetails["Emergency2Name"], false, false);
                TextBoxEmgPhone2.Text = fieldValueByDatabaseField["Emergency2Phone"].IToString();
                dbTooltipEmgPhone2.InnerHtml = MyDetailsManager.GenerateDatabaseValueTooltipHTML(studentMedicalDetails["Emergency2Phone"], false, false);
                TextBoxEmgAltPhone2.Text = fieldValueByDatabaseField["Emergency2PhoneAlt"].IToString();
                dbTooltipEmgAltPhone2.InnerHtml = MyDetailsManager.GenerateDatabaseValueTooltipHTML(studentMedicalDetails["Emergency2PhoneAlt"], false, false);
                TextBoxEmgRelationship2.Text = fieldValueByDatabaseField["Emergency2RelatDescription"].IToString();
                dbTooltipEmgRelationship2.InnerHtml = MyDetailsManager.GenerateDatabaseValueTooltipHTML(studentMedicalDetails["Emergency2RelatDescription"], false, false);
                TextBoxEmgAddress2.Text = fieldValueByDatabaseField["Emergency2Address"].IToString();
                dbTooltipEmgAddress2.InnerHtml = MyDetailsManager.GenerateDatabaseValueTooltipHTML(studentMedicalDetails["Emergency2Address"], false, false);
                // The second and third contact blocks depend only on their own form items, not on
                // a verify flag; the section line above already covers that.
                divEmergencyContact2.Visible = immunisationsHealthcareFormItems.Where(x => x.Key.StartsWith("emergencycontacts.emergency2") && !x.Value.HideFlag).Any();
                TextBoxEmgName3.Text = fieldValueByDatabaseField["Emergency3Name"].IToString();
                dbTooltipEmgName3.InnerHtml = MyDetailsManager.GenerateDatabaseValueTooltipHTML(studentMedicalDetails["Emergency3Name"], false, false);
                TextBoxEmgPhone3.Text = fieldValueByDatabaseField["Emergency3Phone"].IToString();
                dbTooltipEmgPhone3.InnerHtml = MyDetailsManager.GenerateDatabaseValueTooltipHTML(studentMedicalDetails["Emergency3Phone"], false, false);
                TextBoxEmgAltPhone3.Text = fieldValueByDatabaseField["Emergency3PhoneAlt"].IToString();
                dbTooltipEmgAltPhone3.InnerHtml = MyDetailsManager.GenerateDatabaseValueTooltipHTML(studentMedicalDetails["Emergency3PhoneAlt"], false, false);
                TextBoxEmgRelationship3.Text = fieldValueByDatabaseField["Emergency3RelatDescription"].IToString();
                dbTooltipEmgRelationship3.InnerHtml = MyDetailsManager.GenerateDatabaseValueTooltipHTML(studentMedicalDetails["Emergency3RelatDescription"], false, false);
                TextBoxEmgAddress3.Text = fieldValueByDatabaseField["Emergency3Address"].IToString();
                dbTooltipEmgAddress3.InnerHtml = MyDetailsManager.GenerateDatabaseValueTooltipHTML(studentMedicalDetails["Emergency3Address"], false, false);
                divEmergencyContact3.Visible = immunisationsHealthcareFormItems.Where(x => x.Key.StartsWith("emergencycontacts.emergency3") && !x.Value.HideFlag).Any();
            }
        }

        /// <summary>
        /// The host calls this to put the student's name into the top panel and the tick box label.
        /// </summary>
        public void UpdateStudentName(string studentName)
        {
            string encodedStudentName = HttpUtility.HtmlEncode(studentName);
            // Only the first call has an effect, since the "+studentname" placeholder is gone once
            // replaced.
            TextPanelTop.InnerHtml = TextPanelTop.InnerHtml.Replace("+studentname", encodedStudentName);
            CheckboxStep3.Text = CheckboxStep3.Text.Replace("+studentname", encodedStudentName);
            // The tick box label renders as raw markup after this, which is why the name is
            // encoded first.
            CheckboxStep3.EncodeHtml = false;
        }

        /// <summary>
        /// The caller must pass HTML-safe text, since the list goes into InnerHtml as is; Page_Load
        /// encodes each name before calling.
        /// </summary>
        public void DisplayImmunisationMessage(string requiredImmunisations)
        {
            TextPanelImmunisation.Visible = true;
            // The configured text replaces "+message" first, so any "+immunisations" inside that
            // text is also replaced on the next line. A second call finds no placeholders and
            // leaves the panel unchanged.
            TextPanelImmunisation.InnerHtml = TextPanelImmunisation.InnerHtml.Replace("+message", ConfigManager.GetExcursionImmunisationRequiredText());
            TextPanelImmunisation.InnerHtml = TextPanelImmunisation.InnerHtml.Replace("+immunisations", requiredImmunisations);
        }
    }
}
