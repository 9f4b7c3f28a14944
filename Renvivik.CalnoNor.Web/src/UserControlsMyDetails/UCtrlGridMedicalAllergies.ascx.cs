/*
 * Shows a person's medical allergies in a DevExpress grid whose row templates hold a checkbox, a
 * severity combobox and two memos, and turns the user's edits into FieldChange lists that
 * SaveGridView stores. On each DataBound, every visible row gets a baseline list of four
 * FieldChange entries (ActiveFlag, SeverityCode, AllergyDescription, AllergyTreatment), kept in
 * Session under its row index, and its checkbox gets client-side scripts. Client custom callbacks
 * send a JSON GridAction that enables the row editors, rebinds to cancel, or saves. Saving reads
 * the edit form's new row and the current template values of the existing rows, and lets
 * SetActionType compare each value with the session baseline. The lookup tables only reach the
 * comboboxes if SetLookups runs before their Init events fire.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Renvivik.Common.SynComPort;
using Renvivik.Extensions;
using DevExpress.Web;
using Renvivik.Manager;
using Renvivik.CalnoNor.Manager;
using Newtonsoft.Json;
using QUATAVIO.WebControls;

namespace Renvivik.CalnoNor.Web.UserControlsMyDetails
{
    /// <seealso cref="Renvivik.SynComPort.Web.UserControlsMyDetails.PortalMyDetailsUctrl" />
    public partial class UCtrlGridMedicalAllergies : PortalMyDetailsUctrl
    {
        #region Constants
        
        /// <summary>
        /// Table name put on every FieldChange this control builds, for both new and existing rows.
        /// </summary>
        private const string TABLE_NAME = "MedicalAllergy";
        /// <summary>
        /// The Session key is constant, so all instances of this control in one session share the
        /// same row dictionary.
        /// </summary>
        private const string GRIDROWFIELDS_KEY = "UCtrlGridAllergies_gridRowFields";
        /// <summary>
        /// Client handler template for the active-flag checkbox; the doubled braces leave literal
        /// braces after formatting, and placeholders {0} to {4} are filled in SetClientsideScripts.
        /// </summary>
        private const string CHECKBOX_CHECK_STRING = "function(s,e) {{ _Syn.MyDetails.MedicalAllergies_checkboxMedicalAllergiesActivateFlag_Init(s, '{0}', '{1}', '{2}', '{3}', '{4}'); }}";
        #endregion

        #region Public Properties
        
        protected QUATAVIOGridView GridMedicalAllergies;

        private DataTable LookupMedicalAllergyTypeDataTable { get; set; }
        private DataTable LookupMedicalAllergySeverityDataTable { get; set; }

        /// <summary>
        /// Baseline FieldChange lists keyed by visible row index, not by record seq, and kept in
        /// Session so they survive grid callbacks. The getter creates an empty dictionary when none
        /// is stored, so callers never get null.
        /// </summary>
        protected Dictionary<int, List<FieldChange>> GridRowFields
        {
            get
            {
                if (Session[GRIDROWFIELDS_KEY] == null)
                {
                    Session[GRIDROWFIELDS_KEY] = new Dictionary<int, List<FieldChange>>();
                }
                return (Session[GRIDROWFIELDS_KEY] as Dictionary<int, List<FieldChange>>);
            }
            set
            {
                Session[GRIDROWFIELDS_KEY] = value;
            }
        }

        #endregion

        #region Page & Control Events
        
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // On a first, non-postback load this drops lists left from an earlier visit; the
                // next read of the getter creates a fresh empty dictionary.
                GridRowFields = null;
            }
        }

        protected void GridMedicalAllergies_CustomCallback(object sender, ASPxGridViewCustomCallbackEventArgs e)
        {
            // Parameters must be a JSON object with a "GridAction" key; a missing key makes the
            // dictionary indexer throw, and Enum.Parse throws on a name or number it does not
            // recognise.
            Dictionary<string, object> callbackDictionary = JsonConvert.DeserializeObject<Dictionary<string, object>>(e.Parameters.IToString());
            GridActionEnum gridAction = (GridActionEnum)Enum.Parse(typeof(GridActionEnum), callbackDictionary["GridAction"].IToString("0"));
            int communitySeq = SynComPortSessionManager.Model.SelectedCommunityID;

            // Any action other than these three leaves the grid unchanged.
            switch (gridAction)
            {
                case GridActionEnum.EditMode:
                    SetAllControlsEnabled(true);
                    break;

                case GridActionEnum.Cancel:
                    SetAllControlsEnabled(false);
                    break;

                case GridActionEnum.Save:
                    Save();
                    break;
            }
        }

        private void Save()
        {
            List<FieldChange> fieldChanges = new List<FieldChange>();

            // Save newly created row first.
            if (GridMedicalAllergies.IsEditing == true)
            {
                // New-row values are read here, before any rebind, because SaveNewlyCreatedRow
                // takes them from the edit form template and then closes the form.
                fieldChanges.AddRange(SaveNewlyCreatedRow());
            }

            // Save all other exisiting rows.
            if (GridRowFields.Count > 0)
            {
                // The baseline exists only after a DataBound has run SetFieldChangesListData; an
                // empty dictionary means there are no existing rows to compare.
                fieldChanges.AddRange(SaveExistingRows());
            }
            
            // Save all changes to the DataSource; the client shows the result
            GridMedicalAllergies.JSProperties["cpResponse"] = SaveGridView(fieldChanges, true);
            // Rebinding raises DataBound, which rebuilds the session baseline from the reloaded
            // data and reattaches the checkbox scripts.
            GridMedicalAllergies.DataBind();
        }

        private List<FieldChange> SaveNewlyCreatedRow()
        {
            // The new row's seq follows the visible rows; for example, with three rows shown the
            // new record gets seq 4, and all five of its field changes share that seq.
            int seq = GridMedicalAllergies.VisibleRowCount + 1;
            ASPxComboBox comboboxMedicalAllergyTypeCode = (GridMedicalAllergies.FindEditFormTemplateControl("comboboxMedicalAllergyTypeCode") as ASPxComboBox);
            ASPxComboBox comboboxMedicalAllergiesSeverity = (GridMedicalAllergies.FindEditFormTemplateControl("comboboxMedicalAllergiesSeverity") as ASPxComboBox);
            ASPxMemo memoMedicalAllergiesAllergyDescription = (GridMedicalAllergies.FindEditFormTemplateControl("memoMedicalAllergiesAllergyDescription") as ASPxMemo);
            ASPxMemo memoMedicalAllergiesAllergyTreatment = (GridMedicalAllergies.FindEditFormTemplateControl("memoMedicalAllergiesAllergyTreatment") as ASPxMemo);

            List<FieldChange> fieldChanges = new List<FieldChange>();
            // A newly created allergy is always saved as active; only its type, severity and two
            // texts come from the edit form.
            fieldChanges.Add(AddNewlyCreatedRowField("ActiveFlag", TABLE_NAME, seq, true));
            fieldChanges.Add(AddNewlyCreatedRowField("MedicalAllergyTypeCode", TABLE_NAME, seq, comboboxMedicalAllergyTypeCode.Value.IToString()));
            fieldChanges.Add(AddNewlyCreatedRowField("SeverityCode", TABLE_NAME, seq, comboboxMedicalAllergiesSeverity.Value.IToString()));
            fieldChanges.Add(AddNewlyCreatedRowField("AllergyDescription", TABLE_NAME, seq, memoMedicalAllergiesAllergyDescription.Value.IToString()));
            fieldChanges.Add(AddNewlyCreatedRowField("AllergyTreatment", TABLE_NAME, seq, memoMedicalAllergiesAllergyTreatment.Value.IToString()));

            // Closes the edit form only after all four editor values have been copied into the
            // list.
            GridMedicalAllergies.CancelEdit();

            return fieldChanges;
        }

        private List<FieldChange> SaveExistingRows()
        {
            int visibleRowCount = GridMedicalAllergies.VisibleRowCount;
            List<FieldChange> fieldChanges = new List<FieldChange>();

            for (int i = 0; i < visibleRowCount; i++)
            {
                // Get FieldChange object from session
                List<FieldChange> fieldChangesForRow = GridRowFields[i];

                ASPxCheckBox checkboxMedicalAllergiesActivateFlag = (GridMedicalAllergies.FindRowTemplateControl(i, "checkboxMedicalAllergiesActivateFlag") as ASPxCheckBox);

                // Update ActiveFlag
                FieldChange fieldChangeActiveFlag = fieldChangesForRow[0];
                // The action type returned for the active flag decides below whether an unsaved
                // row needs its type code added.
                PortalGlobal.FieldActionTypeEnum activeFlagFieldActionType = fieldChangeActiveFlag.SetActionType(checkboxMedicalAllergiesActivateFlag.Checked);

                int tableSeq = fieldChangeActiveFlag.TableSeq;
                // Editor values are taken when the row already has a database record (tableSeq
                // above 0), or when it has none but is now checked. An unchecked row without a
                // record is skipped entirely unless its active flag still has a pending value.
                if ((checkboxMedicalAllergiesActivateFlag.Checked == true && tableSeq == 0) || tableSeq > 0)
                {
                    // Update SeverityCode
                    ASPxComboBox comboboxMedicalAllergiesSeverity = (GridMedicalAllergies.FindRowTemplateControl(i, "comboboxMedicalAllergiesSeverity") as ASPxComboBox);
                    // Severity is compared by the combobox Value, while the two memos below are
                    // compared by their Text.
                    fieldChangesForRow[1].SetActionType(comboboxMedicalAllergiesSeverity.Value);

                    // Update AllergyDescription
                    ASPxMemo memoMedicalAllergiesAllergyDescription = (GridMedicalAllergies.FindRowTemplateControl(i, "memoMedicalAllergiesAllergyDescription") as ASPxMemo);
                    fieldChangesForRow[2].SetActionType(memoMedicalAllergiesAllergyDescription.Text);

                    // Update AllergyTreatment
                    ASPxMemo memoMedicalAllergiesAllergyTreatment = (GridMedicalAllergies.FindRowTemplateControl(i, "memoMedicalAllergiesAllergyTreatment") as ASPxMemo);
                    fieldChangesForRow[3].SetActionType(memoMedicalAllergiesAllergyTreatment.Text);
                }
                else if (fieldChangeActiveFlag.IsPendingValueFlag == false)
                {
                    continue;
                }

                // A row without a database record that is being inserted needs its allergy type,
                // which is not in the baseline, so it is read from the row's hidden field under
                // the active flag's Seq.
                if (tableSeq == 0
                    && activeFlagFieldActionType == PortalGlobal.FieldActionTypeEnum.Insert)
                {
                    HiddenField hiddenfieldMedicalAllergyTypeCode = (GridMedicalAllergies.FindRowTemplateControl(i, "hiddenfieldMedicalAllergyTypeCode") as HiddenField);
                    // This adds to the session list itself; the Clear in SetFieldChangesListData
                    // removes the extra entry when Save rebinds.
                    fieldChangesForRow.Add(AddNewlyCreatedRowField("MedicalAllergyTypeCode", TABLE_NAME, fieldChangeActiveFlag.Seq, hiddenfieldMedicalAllergyTypeCode.Value.IToString()));
                }

                // Every entry of the row is passed on with the action type SetActionType gave it,
                // whether or not its value changed.
                fieldChanges.AddRange(fieldChangesForRow);
            }

            return fieldChanges;
        }

        /// <summary>
        /// With false, the grid is rebound, so the templates show the stored data again and
        /// DataBound rebuilds the baseline. With true, every row's checkbox is enabled, and its
        /// other editors are enabled only where that checkbox is already checked.
        /// </summary>
        private void SetAllControlsEnabled(bool setEnabledFlag)
        {
            ASPxGridView gridView = GridMedicalAllergies;
            
            if (setEnabledFlag == false)
            {
                gridView.DataBind();
            }
            else
            {
                int visibleRowCount = GridMedicalAllergies.VisibleRowCount;

                // Enable checkboxes for editing.
                for (int i = 0; i < visibleRowCount; i++)
                {
                    // Adds an empty list for a row that has none yet, so later lookups by index do
                    // not throw.
                    if (!GridRowFields.ContainsKey(i))
                    {
                        GridRowFields.Add(i, new List<FieldChange>());
                    }

                    List<FieldChange> fieldChanges = GridRowFields[i];
                    
                    ASPxCheckBox checkboxMedicalAllergiesActivateFlag = (gridView.FindRowTemplateControl(i, "checkboxMedicalAllergiesActivateFlag") as ASPxCheckBox);
                    checkboxMedicalAllergiesActivateFlag.ClientEnabled = setEnabledFlag;
                    // For example, an unchecked row gets an enabled checkbox, but its severity
                    // combobox and memos stay disabled.
                    bool updateControlsEnabled = setEnabledFlag && checkboxMedicalAllergiesActivateFlag.Checked;

                    HtmlGenericControl mainDetails = (gridView.FindRowTemplateControl(i, "mainDetails") as HtmlGenericControl);
                    (gridView.FindRowTemplateControl(i, "comboboxMedicalAllergiesSeverity") as ASPxComboBox).ClientEnabled = updateControlsEnabled;
                    (gridView.FindRowTemplateControl(i, "memoMedicalAllergiesAllergyDescription") as ASPxMemo).ClientEnabled = updateControlsEnabled;
                    (gridView.FindRowTemplateControl(i, "memoMedicalAllergiesAllergyTreatment") as ASPxMemo).ClientEnabled = updateControlsEnabled;
                }
            }
        }

        /// <summary>
        /// Sets the client-side scripts for the active flag checkboxes.
        /// Must be done after custom callback and after data bound.
        /// </summary>
        private void SetClientsideScripts()
        {
            // Runs once per visible row, and must run again after every callback and data bind
            // because only then do the row templates exist.
            int visibleRowCount = GridMedicalAllergies.VisibleRowCount;
            for (int i = 0; i < visibleRowCount; i++)
            {
                ASPxCheckBox checkboxMedicalAllergiesActivateFlag = (GridMedicalAllergies.FindRowTemplateControl(i, "checkboxMedicalAllergiesActivateFlag") as ASPxCheckBox);
                HtmlGenericControl mainDetails = (GridMedicalAllergies.FindRowTemplateControl(i, "mainDetails") as HtmlGenericControl);
                ASPxComboBox comboboxMedicalAllergiesSeverity = (GridMedicalAllergies.FindRowTemplateControl(i, "comboboxMedicalAllergiesSeverity") as ASPxComboBox);
                ASPxMemo memoMedicalAllergiesAllergyDescription = (GridMedicalAllergies.FindRowTemplateControl(i, "memoMedicalAllergiesAllergyDescription") as ASPxMemo);
                ASPxMemo memoMedicalAllergiesAllergyTreatment = (GridMedicalAllergies.FindRowTemplateControl(i, "memoMedicalAllergiesAllergyTreatment") as ASPxMemo);
                HtmlGenericControl divSeverity = (GridMedicalAllergies.FindRowTemplateControl(i, "divSeverity") as HtmlGenericControl);

                // Argument order matches placeholders {0} to {4}: container ID, severity,
                // description and treatment instance names, then the severity div ID.
                string clientSideScripts = CHECKBOX_CHECK_STRING.IFormat(mainDetails.ClientID, comboboxMedicalAllergiesSeverity.ClientInstanceName, memoMedicalAllergiesAllergyDescription.ClientInstanceName, memoMedicalAllergiesAllergyTreatment.ClientInstanceName, divSeverity.ClientID);

                // The same script handles Init and CheckedChanged, so the client applies it once
                // when the page loads and again on every toggle, with the same element references.
                checkboxMedicalAllergiesActivateFlag.ClientSideEvents.CheckedChanged = clientSideScripts;
                checkboxMedicalAllergiesActivateFlag.ClientSideEvents.Init = clientSideScripts;
            }
        }

        /// <summary>
        /// Handles the AfterPerformCallback event of the GridMedicalAllergies control.
        /// Used to re-set the client-side scripts.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ASPxGridViewAfterPerformCallbackEventArgs"/> instance containing the event data.</param>
        protected void GridMedicalAllergies_AfterPerformCallback(object sender, ASPxGridViewAfterPerformCallbackEventArgs e)
        {
            // EditMode callbacks do not rebind, so the scripts are attached here as well as in
            // DataBound.
            SetClientsideScripts();
        }

        /// <summary>
        /// Handles the DataBound event of the GridMedicalAllergies control.
        /// Used to set client-side scripts, and control state.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        protected void GridMedicalAllergies_DataBound(object sender, EventArgs e)
        {
            SetClientsideScripts();
            // Scripts are set first, then the session baseline is replaced with values read from
            // the freshly bound rows.
            SetFieldChangesListData();
        }

        private void SetFieldChangesListData()
        {
            int visibleRowCount = GridMedicalAllergies.VisibleRowCount;
            for (int i = 0; i < visibleRowCount; i++)
            {
                // Retrieve vars to create the field change objects. Must be in this order.
                object[] rowValues = (object[])GridMedicalAllergies.GetRowValues(i, "Seq", "MedicalAllergySeq", "ActiveFlag", "SeverityCode", "AllergyDescription", "AllergyTreatment", "RelatedXfriCommunityDetailSeq");
                int seq = rowValues[0].IToInt();
                // Prefixes are stripped before the MedicalAllergySeq is parsed; a row without a
                // record parses to 0, which SaveExistingRows treats as not yet inserted.
                int tableSeq = MyDetailsManager.GetDataBaseValueWithoutPrefixes(rowValues[1]).IToInt(0);
                // Null when the row has no related community detail.
                int? relatedXfriCommunityDetailSeq = rowValues[6].IToInt(default(int?));

                if (!GridRowFields.ContainsKey(i))
                {
                    GridRowFields.Add(i, new List<FieldChange>());
                }
                List<FieldChange> fieldChanges = GridRowFields[i];
                // Clear makes rebinding replace the previous baseline instead of adding to it.
                // Entries for indexes at or beyond the new row count stay in the dictionary, but
                // the loops ignore them because they stop at VisibleRowCount.
                fieldChanges.Clear();
                // These four are added in the same order in which SaveExistingRows reads them, at
                // positions 0 to 3.
                fieldChanges.Add(AddRowFieldData("ActiveFlag", TABLE_NAME, seq, rowValues[2], tableSeq, relatedXfriCommunityDetailSeq));
                fieldChanges.Add(AddRowFieldData("SeverityCode", TABLE_NAME, seq, rowValues[3], tableSeq, relatedXfriCommunityDetailSeq));
                fieldChanges.Add(AddRowFieldData("AllergyDescription", TABLE_NAME, seq, rowValues[4], tableSeq, relatedXfriCommunityDetailSeq));
                fieldChanges.Add(AddRowFieldData("AllergyTreatment", TABLE_NAME, seq, rowValues[5], tableSeq, relatedXfriCommunityDetailSeq));
            }
        }

        /// <summary>
        /// Sets the lookups for both the grid, (Type and Severity) and the maintanain (Type) popup (for the data entry row).
        /// </summary>
        /// <param name="allergyTypeDT">The allergy type dt.</param>
        /// <param name="severityDT">The severity dt.</param>
        public void SetLookups(DataTable allergyTypeDT, DataTable severityDT)
        {
            // Only keeps the references; the combobox Init handlers assign them when the grid or
            // edit form creates its controls.
            LookupMedicalAllergyTypeDataTable = allergyTypeDT;
            LookupMedicalAllergySeverityDataTable = severityDT;
        }

        /// <summary>
        /// Sets the grid data source.
        /// </summary>
        /// <param name="dt">The dt.</param>
        public void SetGridDataSource(DataTable dt)
        {
            // The table is kept for BindGrid; DataSourceID is cleared so the grid does not hold a
            // source ID and an object source at once.
            DataSource = dt;
            GridMedicalAllergies.DataSourceID = null;
        }

        /// <summary>
        /// Rebinds the grids.
        /// </summary>
        public void BindGrid()
        {
            // When no table has been set, DataBind reuses whatever source the grid already has.
            if (DataSource != null)
            {
                GridMedicalAllergies.DataSource = DataSource;
            }
            GridMedicalAllergies.DataBind();
        }

        /// <summary>
        /// Handles the Init event of the comboboxMedicalAllergiesSeverity control.
        /// Controls are used twice, once as template in the GRID, and once for the popup control. Global propeties used for look data.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        protected void comboboxMedicalAllergiesSeverity_Init(object sender, EventArgs e)
        {
            ASPxComboBox combobox = sender as ASPxComboBox;
            // Without a lookup table the combobox keeps the source declared in its markup;
            // clearing DataSourceID avoids having two sources set.
            if (LookupMedicalAllergySeverityDataTable != null)
            {
                combobox.DataSource = LookupMedicalAllergySeverityDataTable;
                combobox.DataSourceID = null;
            }
        }

        /// <summary>
        /// Handles the Init event of the comboboxMedicalAllergyTypeCode control.
        /// Controls are used twice, once as template in the GRID, and once for the popup control. Global propeties used for look data.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        protected void comboboxMedicalAllergyTypeCode_Init(object sender, EventArgs e)
        {
            ASPxComboBox combobox = sender as ASPxComboBox;
            // Same rule as the severity handler: the type lookup is applied only when SetLookups
            // has supplied a table.
            if (LookupMedicalAllergyTypeDataTable != null)
            {
                combobox.DataSource = LookupMedicalAllergyTypeDataTable;
                combobox.DataSourceID = null;
            }
        }
        #endregion
    }
}
