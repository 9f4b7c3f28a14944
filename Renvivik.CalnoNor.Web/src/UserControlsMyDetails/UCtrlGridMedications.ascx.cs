/*
 * Shows a member's medications in a DevExpress master grid, where each row has a detail grid of
 * linked medical conditions, and turns the user's edits into FieldChange records for saving.
 * Client callbacks carry a JSON GridAction that switches the grid into or out of edit mode, saves
 * it, or rebuilds the detail grids after the condition-link popup closes. Each data bind stores a
 * snapshot of every visible row's original values in session, keyed by row index. Save compares
 * that snapshot with the current template control values. It derives link and unlink records from
 * the set difference between the original semicolon-delimited condition seqs and the popup's
 * selection, which is held in hiddenfieldMedications. The host must call SetLookups and
 * SetGridDataSource before BindGrid, and Save relies on a bind having filled the snapshot.
 */
#region Using Directives
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using DevExpress.Web;
using Newtonsoft.Json;
using System.Web.UI.HtmlControls;

using QUATAVIO.WebControls;

using Renvivik.Extensions;
using Renvivik.Common.SynComPort;
using static Renvivik.Common.SynComPort.PortalGlobal;
using Renvivik.CalnoNor.Manager;

#endregion

namespace Renvivik.CalnoNor.Web.UserControlsMyDetails
{
    /// <summary>
    /// Grid user control for the medication section of the details page; it builds on
    /// PortalMyDetailsUctrl, which supplies DataSource, IsReadOnly, SaveGridView and the row-field
    /// helpers used here.
    /// </summary>
    public class UCtrlGridMedications : PortalMyDetailsUctrl
    {

        #region Class Constants

        /// <summary>
        /// Serves both as the table name of every FieldChange and as the grid column and field name
        /// that holds the medication itself.
        /// </summary>
        private const string TABLE_NAME = "Medication";
        /// <summary>
        /// Session key for the per-row snapshot dictionary behind GridRowFields.
        /// </summary>
        private const string GRIDROWFIELDS_KEY = "UCtrlGridMedications_gridRowFields";
        /// <summary>
        /// Separator for lists of condition seqs; the same character is used to join the lists and
        /// to split them again.
        /// </summary>
        private const char MEDICAL_DELIMITTER = ';';

        /// <summary>
        /// The link table and its two key fields are passed into LinkFieldChange. Table1 is the
        /// medication side and Table2 is the condition side, which matches the true and false flags
        /// given to SetTableSeq in SetLinkField.
        /// </summary>
        private const string LINK_TABLE_NAME = "MedicalConditionMedication";
        private const string LINK_TABLE1_NAME = "MedicationSeq";
        private const string LINK_TABLE1_FIELDNAME = "MedicationSeq";

        private const string LINK_TABLE2_NAME = "MedicalCondition";
        private const string LINK_TABLE2_FIELDNAME = "MedicalConditionSeq";

        /// <summary>
        /// The braces are doubled so that only {0} is filled by IFormat, with the client id of the
        /// row's medication div.
        /// </summary>
        private const string CHECKBOX_CHECK_STRING = "function(s,e) {{ _Syn.MyDetails.Medication_checkboxMedicalActiveFlag_Init(s, '{0}'); }}";

        /// <summary>
        /// Compared as text against the rendered Date of the expiry editor, so it matches only when
        /// that rendering equals this string exactly.
        /// </summary>
        private const string MIN_DATE = "1/01/1900 12:00:00 AM";

        #endregion

        #region Class Fields

        private const string HF_CurrentMedicationSeq = "CurrentMedicationSeq";

        /// <summary>
        /// Keyed by medication seq; each value is the array of condition seqs currently chosen for
        /// that medication, and the client popup can change it between requests.
        /// </summary>
        protected QUATAVIOAspxHiddenField hiddenfieldMedications;
        /// <summary>
        /// Keyed by condition seq, with the condition code as the value; it is filled by
        /// SetMedicalConditionCodes and read when building link display text.
        /// </summary>
        protected QUATAVIOAspxHiddenField hiddenfieldMedicalConditionsCode;
        protected QUATAVIOGridView GridMedications;
        protected QUATAVIOPopUpControl popupMedicalLink;
        protected QUATAVIOGridView gridviewMedicalLink;
        protected QUATAVIOButton buttonClosePopupMedicalLink;

        #endregion

        #region Properties

        /// <summary>
        /// Lookup tables given through SetLookups and assigned to the row combo boxes in their Init
        /// handlers; they take effect only if set before those controls initialise.
        /// </summary>
        private DataTable LookupMedicationDataTable { get; set; }
        private DataTable LookupMedicationTypeDataTable { get; set; }
        private DataTable LookupMedicationAdministrationDataTable { get; set; }

        /// <summary>
        /// Snapshot of original values for each visible row index. Every list holds eight
        /// FieldChanges in a fixed order, and SaveExistingRows reads them by position. The
        /// dictionary is created on first read and lives in session, so it survives callbacks.
        /// </summary>
        protected Dictionary<int, List<FieldChange>> GridRowFields
        {
            get
            {
                if (Session[GRIDROWFIELDS_KEY] == null)
                {
                    Session[GRIDROWFIELDS_KEY] = new Dictionary<int, List<FieldChange>>();
                }

                return (Dictionary<int, List<FieldChange>>)Session[GRIDROWFIELDS_KEY];
            }
            set
            {
                Session[GRIDROWFIELDS_KEY] = value;
            }
        }

        #endregion

        #region Callback Event Handler

        /// <summary>
        /// Handles grid callbacks. The parameters are a JSON object whose GridAction entry selects
        /// the action. cpResponse is always written in the finally block; it holds the save result,
        /// the error JSON, or an empty string for the other actions.
        /// </summary>
        protected void GridMedications_CustomCallback(object sender, ASPxGridViewCustomCallbackEventArgs e)
        {
            string json = string.Empty;

            try
            {

                Dictionary<string, object> callBackValues;
                GridActionEnum callBackAction;
                callBackValues = JsonConvert.DeserializeObject<Dictionary<string, object>>(e.Parameters.IToString());
                // Enum.Parse accepts either the enum member name or its numeric text.
                callBackAction = (GridActionEnum)Enum.Parse(typeof(GridActionEnum), callBackValues["GridAction"].IToString("0"));
                int xfriCommunityID = SynComPortSessionManager.Model.SelectedCommunityID;

                switch (callBackAction)
                {
                    // The grid is rebound before enabling so the row template controls exist when
                    // SetAllControlsEnabled looks them up.
                    case GridActionEnum.EditMode:

                        GridMedications.DataBind();
                        SetAllControlsEnabled(true);
                        break;
                    case GridActionEnum.Cancel:

                        SetAllControlsEnabled(false);
                        break;
                    case GridActionEnum.Save:

                        json = Save();
                        break;
                    // Sent when the condition-link popup closes; the detail grids are rebuilt from
                    // the popup's choices.
                    case GridActionEnum.MedicationDisplayMedicalConditions:

                        buttonClosePopupMedicalLink_Click();
                        break;
                }
            }
            catch (Exception ex)
            {

                // The exception is logged with the current page and user, and the client then
                // receives the standard save-error JSON instead of the partial result.
                ExceptionManager.AddExceptionLog(PageManager.GetCurrentPageName(), ex, SynComPortSessionManager.Model.CurrentLoggedInUserID, Request.UserAgent, false);
                json = Renvivik.CalnoNor.Manager.MyDetailsManager.SetSaveJSONError();
            }
            finally
            {

                ((ASPxGridView)sender).JSProperties["cpResponse"] = json;
            }
        }

        /// <summary>
        /// Client scripts are reattached after every callback so the hyperlinks and checkbox
        /// handlers match the current detail data.
        /// </summary>
        protected void GridMedications_AfterPerformCallback(object sender, ASPxGridViewAfterPerformCallbackEventArgs e)
        {

            SetClientsideScripts();
        }

        /// <summary>
        /// The order matters. The snapshot is taken first. Rebinding the detail grids then fills
        /// their DataSource through BeforePerformDataSelect. SetClientsideScripts reads that
        /// DataSource to build the popup arguments.
        /// </summary>
        protected void GridMedications_DataBound(object sender, EventArgs e)
        {

            SetFieldChangesListData();
            RebindMedicalConditions();
            SetClientsideScripts();
        }

        /// <summary>
        /// Loads a detail grid from its master row's MedicalConditionsXML. This happens only when
        /// no DataSource is set yet, so a table built from the popup choices is not overwritten.
        /// The handler then detaches itself, so later data selects on this grid keep the same
        /// table.
        /// </summary>
        protected void gridviewMedicalConditions_BeforePerformDataSelect(object sender, EventArgs e)
        {
            ASPxGridView gridView = (ASPxGridView)sender;

            if (gridView.DataSource == null)
            {
                DataTable dt = (gridView.GetMasterRowFieldValues("MedicalConditionsXML") as String).IGetDataTableFromXMLString();
                gridView.DataSource = dt;
                gridView.BeforePerformDataSelect -= gridviewMedicalConditions_BeforePerformDataSelect;
            }
        }

        #endregion

        #region Event Handlers

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // In read-only mode the condition-link popup is hidden.
            if (IsReadOnly)
            {
                popupMedicalLink.Visible = false;
            }
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {

            // On the first, non-postback load the session snapshot is dropped, so values left from
            // an earlier visit are not compared against this grid.
            if (!this.Page.IsPostBack)
            {
                // clear session variables
                GridRowFields = null;
            }
        }

        #endregion

        #region Non-Event Method

        /// <summary>
        /// For each visible row whose checkbox is unchecked, adds the displayNone class to the
        /// row's mainDetails element. The Contains check keeps the class from being appended twice.
        /// </summary>
        private void SetMedicationMainDetails()
        {

            QUATAVIOGridView gridView = GridMedications;

            for (int i = gridView.VisibleRowCount, j = 0; j < i; j++)
            {

                ASPxCheckBox checkboxMedicalConditionActiveFlag = gridView.FindRowTemplateControl(j, "checkboxMedicalConditionActiveFlag") as ASPxCheckBox;
                HtmlGenericControl mainDetails = gridView.FindRowTemplateControl(j, "mainDetails") as HtmlGenericControl;

                string classString = mainDetails.Attributes["class"];

                if (!checkboxMedicalConditionActiveFlag.Checked && !classString.Contains("displayNone"))
                {
                    mainDetails.Attributes["class"] += " displayNone";
                }
            }
        }

        /// <summary>
        /// Calls DataBind on every visible row's detail grid, which raises BeforePerformDataSelect
        /// for any grid that has no DataSource yet.
        /// </summary>
        private void RebindMedicalConditions()
        {
            
            for (int i = GridMedications.VisibleRowCount, j = 0; j < i; j++)
            {
                ((ASPxGridView)GridMedications.FindDetailRowTemplateControl(j, "gridviewMedicalConditions")).DataBind();
            }
        }

        /// <summary>
        /// Builds the snapshot for each visible row. The row's detail row is expanded first so its
        /// detail template controls exist. List positions are 0 ActiveFlag, 1 medication, 2 type
        /// code, 3 details, 4 dosage, 5 administration code, 6 expiry date and 7 the delimited
        /// condition seqs.
        /// </summary>
        private void SetFieldChangesListData()
        {
            
            QUATAVIOGridView gridView = GridMedications;

            for (int r = gridView.VisibleRowCount, rowNumber = 0; rowNumber < r; rowNumber++)
            {

                GridMedications.DetailRows.ExpandRow(rowNumber);

                // create an array of key values
                string[] keys = new string[] {"Seq", "MedicationSeq", "ActiveFlag", TABLE_NAME, "MedicationTypeCode", "MedicationDetails", 
                                              "MedicationDosageDetails", "MedicationAdministrationCode", "MedicationExpiryDate", "RelatedXfriCommunityDetailSeq", "MedicalConditionsXML"};

                // get all the field values
                object[] obj = (object[])gridView.GetRowValues(rowNumber, keys);

                // tableSeq is MedicationSeq with its prefixes stripped, falling back to 0 when it
                // is not an integer; linkedSeq falls back to null.
                int seq = obj[0].IToInt();
                int tableSeq = ObjectX.IToInt(MyDetailsManager.GetDataBaseValueWithoutPrefixes(obj[1].IToString()), 0);
                int? linkedSeq = obj[9].IToInt((int?)null);

                // if we haven't already setup this row's field list then create it, otherwise retrieve what it contains
                if (!GridRowFields.ContainsKey(rowNumber))
                {

                    GridRowFields.Add(rowNumber, new List<FieldChange>());
                }

                // setup the field list for this row
                List<FieldChange> rowFields = GridRowFields[rowNumber];
                // The existing list is cleared so that rebinding replaces the row's entries rather
                // than appending a second set.
                rowFields.Clear();


                rowFields.Add(AddRowFieldData("ActiveFlag", TABLE_NAME, seq, obj[2], tableSeq, linkedSeq));
                rowFields.Add(AddRowFieldData(TABLE_NAME, TABLE_NAME, seq, obj[3], tableSeq, linkedSeq));
                rowFields.Add(AddRowFieldData("MedicationTypeCode", TABLE_NAME, seq, obj[4], tableSeq, linkedSeq));
                rowFields.Add(AddRowFieldData("MedicationDetails", TABLE_NAME, seq, obj[5], tableSeq, linkedSeq));
                rowFields.Add(AddRowFieldData("MedicationDosageDetails", TABLE_NAME, seq, obj[6], tableSeq, linkedSeq));
                rowFields.Add(AddRowFieldData("MedicationAdministrationCode", TABLE_NAME, seq, obj[7], tableSeq, linkedSeq));
                rowFields.Add(AddRowFieldData("MedicationExpiryDate", TABLE_NAME, seq, obj[8], tableSeq, linkedSeq));

                // Turns the row's linked conditions into a string; for example, rows with seqs 12
                // and 15 give "12;15".
                DataTable dt = obj[10].IToString().IGetDataTableFromXMLString();
                string delimmitted = GetRelatedMedicalConditionsDelimitted(dt);

                // This field only carries the original condition list, so it is marked to be
                // skipped by the normal field save and gets 0 as its linked seq. SaveExistingRows
                // reads its CurrentValue later as the baseline for the link difference.
                FieldChange field = AddRowFieldData("MedicalConditionsSeq", TABLE_NAME, seq, delimmitted, tableSeq, 0);
                field.IgnoreSaveFlag = true;
                field.CurrentValue = delimmitted;

                rowFields.Add(field); 
            }
        }

        /// <summary>
        /// Save the listed grid rows, can be single or multiple
        /// </summary>
        /// <returns></returns>
        private string Save()
        {
            List<FieldChange> fieldChanges = new List<FieldChange>();

            QUATAVIOGridView gridView = GridMedications;

            if (gridView.IsEditing)
            {

                fieldChanges.AddRange(SaveNewlyCreatedRow());
            }

            if (GridRowFields.Count > 0)
            {

                SetMedicalConditionCodes();
                fieldChanges.AddRange(SaveExistingRows());
            }

            string json = SaveGridView(fieldChanges, true);
            gridView.DataBind();

            return json;
        }

        /// <summary>
        /// Save the newly created row's controls
        /// </summary>
        /// <returns></returns>
        private IEnumerable<FieldChange> SaveNewlyCreatedRow()
        {

            ASPxGridView gridView = GridMedications;

            // get the rowNumber; it the visible row count plus one for a new row
            int rowNumber = gridView.VisibleRowCount + 1;

            // find the controls in the editfrom template
            ASPxComboBox comboboxMedication = gridView.FindEditFormTemplateControl("comboboxMedication") as ASPxComboBox;
            ASPxMemo memoMedicationDetails = gridView.FindEditFormTemplateControl("memoMedicationDetails") as ASPxMemo;
            ASPxMemo memoMedicationDosage = gridView.FindEditFormTemplateControl("memoMedicationDosage") as ASPxMemo;
            ASPxComboBox comboboxMedicationTypeCode = gridView.FindEditFormTemplateControl("comboboxMedicationTypeCode") as ASPxComboBox;
            ASPxComboBox comboboxMedicationAdministrationMethod = gridView.FindEditFormTemplateControl("comboboxMedicationAdministrationMethod") as ASPxComboBox;
            ASPxDateEdit datetimeMedicationExpiry = gridView.FindEditFormTemplateControl("datetimeMedicationExpiry") as ASPxDateEdit;
            

            // The row number is VisibleRowCount plus one; with 3 rows, for example, it is 4, which
            // is above the existing indices 0 to 2. A new medication always starts active.
            List<FieldChange> fields = new List<FieldChange>();
            fields.Add(AddNewlyCreatedRowField("ActiveFlag", TABLE_NAME, rowNumber, true));
            fields.Add(AddNewlyCreatedRowField(TABLE_NAME, TABLE_NAME, rowNumber, comboboxMedication.Value));
            fields.Add(AddNewlyCreatedRowField("MedicationTypeCode", TABLE_NAME, rowNumber, comboboxMedicationTypeCode.Value));
            fields.Add(AddNewlyCreatedRowField("MedicationDetails", TABLE_NAME, rowNumber, memoMedicationDetails.Value));
            fields.Add(AddNewlyCreatedRowField("MedicationDosageDetails", TABLE_NAME, rowNumber, memoMedicationDosage.Value));
            fields.Add(AddNewlyCreatedRowField("MedicationAdministrationCode", TABLE_NAME, rowNumber, comboboxMedicationAdministrationMethod.Value));
            fields.Add(AddNewlyCreatedRowField("MedicationExpiryDate", TABLE_NAME, rowNumber, datetimeMedicationExpiry.Value));

            // cancel the edit mode of the grid
            gridView.CancelEdit();

            return fields;
        }

        /// <summary>
        /// return a list of FieldChanges ready to be saved
        /// </summary>
        /// <returns></returns>
        private IEnumerable<FieldChange> SaveExistingRows()
        {

            ASPxGridView gridView = GridMedications;


            int r = gridView.VisibleRowCount;
            List<FieldChange> fieldChanges = new List<FieldChange>();

            for (int rowNumber = 0; rowNumber < r; rowNumber++)
            {

                // get the Medication seq for the row being saved
                string medicationSeq = gridView.GetRowValues(rowNumber, "MedicationSeq") as string;
                

                // retrieve the old vales for this row
                List<FieldChange> rowFields = GridRowFields[rowNumber];

                // get the controls for the row
                ASPxCheckBox checkboxMedicationActiveFlag = gridView.FindRowTemplateControl(rowNumber, "checkboxMedicationActiveFlag") as ASPxCheckBox;
                rowFields[0].SetActionType(checkboxMedicationActiveFlag.Checked);

                ASPxComboBox comboboxMedication = gridView.FindRowTemplateControl(rowNumber, "comboboxMedication") as ASPxComboBox;
                rowFields[1].SetActionType(comboboxMedication.Value);

                ASPxComboBox comboboxMedicationTypeCode = gridView.FindRowTemplateControl(rowNumber, "comboboxMedicationTypeCode") as ASPxComboBox;
                rowFields[2].SetActionType(comboboxMedicationTypeCode.Value);

                ASPxMemo memoMedicationDetails = gridView.FindRowTemplateControl(rowNumber, "memoMedicationDetails") as ASPxMemo;
                rowFields[3].SetActionType(memoMedicationDetails.Value);

                ASPxMemo memoMedicationDosage = gridView.FindRowTemplateControl(rowNumber, "memoMedicationDosage") as ASPxMemo;
                rowFields[4].SetActionType(memoMedicationDosage.Value);

                ASPxComboBox comboboxMedicationAdministrationMethod = gridView.FindRowTemplateControl(rowNumber, "comboboxMedicationAdministrationMethod") as ASPxComboBox;
                rowFields[5].SetActionType(comboboxMedicationAdministrationMethod.Value);

                ASPxDateEdit datetimeMedicationExpiry = gridView.FindRowTemplateControl(rowNumber, "datetimeMedicationExpiry") as ASPxDateEdit;
                rowFields[6].SetActionType(datetimeMedicationExpiry.Value);

                // Position 7 holds the condition seqs the row had when it was bound, for example
                // "12;15".
                string medicalConditionsDelimmittedCurrent = rowFields[7].CurrentValue.IToString();

                fieldChanges.AddRange(rowFields);

                if (!hiddenfieldMedications.Contains(medicationSeq))
                {
                    
                    // Stores the original list as a plain string only when the medication has no
                    // entry yet.
                    hiddenfieldMedications.Set(medicationSeq, medicalConditionsDelimmittedCurrent);
                }

                object[] medications = hiddenfieldMedications.Get(medicationSeq) as object[];

                if (medications != null)
                {

                    string[] medicalConditionPopupStringArray = new string[medications.Length];
                    medications.CopyTo(medicalConditionPopupStringArray, 0);

                    if (medicalConditionPopupStringArray != null)
                    {

                        // Example: the original list is "12;15" and the popup now holds 15 and 20.
                        // This gives a link for 20 and an unlink for 12.
                        string[] medicalConditionsDelimmittedStringArray = medicalConditionsDelimmittedCurrent.Split(MEDICAL_DELIMITTER);
                        fieldChanges.AddRange(SaveMedicalConditionLinks(medicationSeq, medicalConditionsDelimmittedStringArray, medicalConditionPopupStringArray));
                    }
                    
                }
            }

            return fieldChanges;
        }

        /// <summary>
        /// Builds a list of FieldChanges to be saved as a DataEntryVisitActivity medication's list of linked Medical Conditions
        /// </summary>
        /// <param name="medicationsSeq"></param>
        /// <param name="medicalConditionsDelimmittedCurrentArray"></param>
        /// <param name="medicalCondtionsPopupArray"></param>
        /// <returns></returns>
        private IEnumerable<FieldChange> SaveMedicalConditionLinks(string medicationsSeq, string[] medicalConditionsDelimmittedCurrentArray, string[] medicalCondtionsPopupArray)
        {

            string[] linkedMedicalConditionStringArray = GetLinkedMedicalConditions(medicalCondtionsPopupArray, medicalConditionsDelimmittedCurrentArray);
            string[] unlinkedMedicalConditionStringArray = medicalConditionsDelimmittedCurrentArray.Except(medicalCondtionsPopupArray).ToArray();

            List<FieldChange> fieldChanges = new List<FieldChange>();

            // if we don't have anything to link or unlink then just exit our method and return the empty list
            if (linkedMedicalConditionStringArray.Length == 0 && unlinkedMedicalConditionStringArray.Length == 0)
            {

                return fieldChanges;
            }

            // loop through all the newly linked conditions
            foreach (string linkedMedicalConditionsSeq in linkedMedicalConditionStringArray)
            {

                if (!linkedMedicalConditionsSeq.IIsNullOrEmpty(true))
                {

                    fieldChanges.Add(SetLinkField(Renvivik.Common.SynComPort.PortalGlobal.FieldActionTypeEnum.Link, medicationsSeq, linkedMedicalConditionsSeq));
                }
            }

            // loop through all recently removed conditions
            foreach (string unlinkedMedicalConditionsSeq in unlinkedMedicalConditionStringArray)
            {

                if (!unlinkedMedicalConditionsSeq.IIsNullOrEmpty(true))
                {

                    fieldChanges.Add(SetLinkField(Renvivik.Common.SynComPort.PortalGlobal.FieldActionTypeEnum.Unlink, medicationsSeq, unlinkedMedicalConditionsSeq));
                }
            }

            return fieldChanges;
        }

        /// <summary>
        /// Popup entries minus the original entries give the newly linked conditions.
        /// </summary>
        private string[] GetLinkedMedicalConditions(string[] medicalCondtionsPopupArray, string[] medicalConditionsDelimmittedCurrentArray)
        {
            return medicalCondtionsPopupArray.Except(medicalConditionsDelimmittedCurrentArray).ToArray();
        }

        /// <summary>
        /// Creates a FieldChange containing a LinkTableFieldChange
        /// </summary>
        /// <param name="linkType"></param>
        /// <param name="medicationsSeq"></param>
        /// <param name="linkedMedicalConditionsSeq"></param>
        private FieldChange SetLinkField(FieldActionTypeEnum linkType, string medicationsSeq, string linkedMedicalConditionsSeq)
        {
            FieldChange mcField = new FieldChange
            {
                ActionType = linkType,
                IgnoreSaveFlag = true,
            };

            LinkFieldChange linkInfo = new LinkFieldChange
            {
                ActionType = linkType,
                TableName = LINK_TABLE_NAME,

                Table1FieldName = LINK_TABLE1_FIELDNAME,
                Table2FieldName = LINK_TABLE2_FIELDNAME
            };

            linkInfo.SetTableSeq(medicationsSeq, true);
            linkInfo.SetTableSeq(linkedMedicalConditionsSeq, false);
            linkInfo.XfriCommunityDetailFieldNameDisplayText = GetLinkFieldFieldNameDisplayText(linkType);
            linkInfo.XfriCommunityDetailNewValueDisplayText = GetLinkFieldNewValueDisplayText(linkType, medicationsSeq, linkedMedicalConditionsSeq);

            mcField.LinkFieldChange = linkInfo;

            return mcField;
        }

        /// <summary>
        /// Gives "Link medication to medical condition" for Link and "Unlink medication from
        /// medical condition" for any other action type.
        /// </summary>
        private string GetLinkFieldFieldNameDisplayText(FieldActionTypeEnum linkType)
        {
            string linkActionText = linkType == FieldActionTypeEnum.Link ? "Link" : "Unlink";
            string directionOfLinkActionText = linkType == FieldActionTypeEnum.Link ? "to" : "from";

            return "{0} medication {1} medical condition".IFormat(linkActionText, directionOfLinkActionText);
        }

        /// <summary>
        /// Builds text of the form "name --&gt; code" for a link or "name X code" otherwise. The
        /// medication name is found by grid key value and the code by the hidden field, and
        /// "Unknown" replaces either one when it is empty. Prefixes are removed from both parts
        /// before formatting.
        /// </summary>
        private string GetLinkFieldNewValueDisplayText(FieldActionTypeEnum linkType, string medicationSeq, string medicalCondtionSeq)
        {
            string directionOfLinkActionText = linkType == FieldActionTypeEnum.Link ? "-->" : "X";

            string medicationName = GridMedications.GetRowValuesByKeyValue(medicationSeq, TABLE_NAME).IToString();
            medicationName = medicationName.IIsNullOrEmpty(true) ? "Unknown" : medicationName;
            
            string medicalConditionCode = medicalCondtionSeq.IIsNullOrEmpty(true) ? string.Empty : hiddenfieldMedicalConditionsCode.Get(medicalCondtionSeq).IToString();
            medicalConditionCode = medicalConditionCode.IIsNullOrEmpty(true) ? "Unknown" : medicalConditionCode;

            return "{0} {1} {2}".IFormat(MyDetailsManager.GetCurrentValueWithoutPrefixes(medicationName), directionOfLinkActionText, MyDetailsManager.GetCurrentValueWithoutPrefixes(medicalConditionCode));
        }

        /// <summary>
        /// Sets the clientside scripts for each row
        /// </summary>
        private void SetClientsideScripts()
        {
            QUATAVIOGridView gridView = GridMedications;

            for (int r = gridView.VisibleRowCount, rowNumber = 0; rowNumber < r; rowNumber++)
            {

                ASPxGridView gridviewMedicalCondition = gridView.FindDetailRowTemplateControl(rowNumber, "gridviewMedicalConditions") as ASPxGridView;

                string rowMedicationSeq = gridView.GetRowValues(rowNumber, "MedicationSeq") as string;

                HtmlGenericControl divMedication = gridView.FindRowTemplateControl(rowNumber, "divMedication") as HtmlGenericControl;
                ASPxCheckBox checkboxMedicationActiveFlag = gridView.FindRowTemplateControl(rowNumber, "checkboxMedicationActiveFlag") as ASPxCheckBox;
                
                ASPxHyperLink hyperlinkAddRelatedMedicalCondition = gridView.FindRowTemplateControl(rowNumber, "hyperlinkAddRelatedMedicalCondition") as ASPxHyperLink;
                hyperlinkAddRelatedMedicalCondition.ClientSideEvents.Click = GetAddRelatedMedicalCondtionScript((DataTable)gridviewMedicalCondition.DataSource, rowMedicationSeq);

                string checkBoxCheckedChangedFunction = CHECKBOX_CHECK_STRING.IFormat(divMedication.ClientID);
                checkboxMedicationActiveFlag.ClientSideEvents.CheckedChanged = checkBoxCheckedChangedFunction;
                checkboxMedicationActiveFlag.ClientSideEvents.Init = checkBoxCheckedChangedFunction;
            }
        }

        /// <summary>
        /// Also records the row's current condition list in hiddenfieldMedications as an array,
        /// which becomes the starting selection the popup edits. An empty list is stored as a
        /// single empty string.
        /// </summary>
        private string GetAddRelatedMedicalCondtionScript(DataTable dataSourceDT, string medicationSeq)
        {

            string delimmittedList = GetRelatedMedicalConditionsDelimitted(dataSourceDT);

            Dictionary<string, string> scriptArguments = new Dictionary<string, string>();
            scriptArguments.Add(LINK_TABLE2_FIELDNAME, delimmittedList.IToString());
            scriptArguments.Add(LINK_TABLE1_FIELDNAME, medicationSeq);

            hiddenfieldMedications.Set(medicationSeq, delimmittedList.IToString().Split(MEDICAL_DELIMITTER));

            return "function(s,e) {{ _Syn.MyDetails.PopupMedicalLink.DisplayPopup(s,e, {0}); }}".IFormat(scriptArguments.IToJSON());
        }

        /// <summary>
        /// Create a semicolon delimitted list from all the linked medical conditions in the datatasource
        /// </summary>
        /// <param name="dataSourceDT"></param>
        /// <returns></returns>
        private string GetRelatedMedicalConditionsDelimitted(DataTable dataSourceDT)
        {
            if (dataSourceDT == null)
            {
                return string.Empty;
            }

            StringBuilder sbDelimiittedList = new StringBuilder();
            DataRowCollection dataRow = dataSourceDT.Rows;

            for (int j = 0; j < dataRow.Count; j++)
            {

                string mcSeq = dataRow[j][LINK_TABLE2_FIELDNAME].IToString();
                sbDelimiittedList.Append(mcSeq);
                sbDelimiittedList.Append(MEDICAL_DELIMITTER);
            }

            int x = sbDelimiittedList.Length;
            if (x > 0)
            {
                sbDelimiittedList.Remove(x - 1, 1);
            }

            return sbDelimiittedList.IToString();
        }

        /// <summary>
        /// Sets ClientEnabled on every row editor and shows or hides the add-condition link to
        /// match. Disabling also closes any open edit form and rebinds the grid, which redraws the
        /// rows from the data source.
        /// </summary>
        private void SetAllControlsEnabled(bool setEnabledFlag)
        {

            ASPxGridView gridView = GridMedications;

            for (int r = gridView.VisibleRowCount, i = 0; i < r; i++)
            {
                ((ASPxCheckBox)gridView.FindRowTemplateControl(i, "checkboxMedicationActiveFlag")).ClientEnabled = setEnabledFlag;
                ((ASPxComboBox)gridView.FindRowTemplateControl(i, "comboboxMedication")).ClientEnabled = setEnabledFlag;
                ((ASPxComboBox)gridView.FindRowTemplateControl(i, "comboboxMedicationTypeCode")).ClientEnabled = setEnabledFlag;
                ((ASPxComboBox)gridView.FindRowTemplateControl(i, "comboboxMedicationAdministrationMethod")).ClientEnabled = setEnabledFlag;
                ((ASPxDateEdit)gridView.FindRowTemplateControl(i, "datetimeMedicationExpiry")).ClientEnabled = setEnabledFlag;
                ((ASPxMemo)gridView.FindRowTemplateControl(i, "memoMedicationDetails")).ClientEnabled = setEnabledFlag;
                ((ASPxMemo)gridView.FindRowTemplateControl(i, "memoMedicationDosage")).ClientEnabled = setEnabledFlag;

                SetEditMedicalConditionHyperlinkVisibility(setEnabledFlag, gridView, i);
            }

            if (!setEnabledFlag)
            {
                gridView.CancelEdit();
            }

            if (!setEnabledFlag)
            {
                gridView.DataBind();

                return;
            }

        }

        private static void SetEditMedicalConditionHyperlinkVisibility(bool setEnabledFlag, ASPxGridView grid, int i)
        {
            ((ASPxHyperLink)grid.FindRowTemplateControl(i, "hyperlinkAddRelatedMedicalCondition")).ClientVisible = setEnabledFlag;
        }


        /// <summary>
        /// Each time the popup's condition grid binds, the seq-to-code map used for link display
        /// text is refreshed.
        /// </summary>
        protected void gridviewMedicalLink_DataBound(object sender, EventArgs e)
        {

            SetMedicalConditionCodes();
        }

        /// <summary>
        /// Points each detail row's condition hyperlink at the scroll script for that row's cleaned
        /// seq.
        /// </summary>
        protected void gridviewMedicalConditions_DataBound(object sender, EventArgs e)
        {

            ASPxGridView grid = (ASPxGridView)sender;

            for (int r = grid.VisibleRowCount, i = 0; i < r; i++)
            {
                string mcSeq = grid.GetRowValues(i, LINK_TABLE2_FIELDNAME) as string;
                ASPxHyperLink hyperlinkMedicalCondition = grid.FindRowTemplateControl(i, "hyperlinkMedicalCondition") as ASPxHyperLink;

                hyperlinkMedicalCondition.ClientSideEvents.Click = GetScrollToMedicalConditionScript(FormatCleanMedicalSeq(mcSeq));
            }

        }


        /// <summary>
        /// The client script scrolls to the element whose id is "mcAnchor_" followed by the cleaned
        /// seq.
        /// </summary>
        protected string GetScrollToMedicalConditionScript(string medicalCondtionSeq)
        {

            return "function(s,e) {{ ScrollToID('{0}{1}'); }}".IFormat("mcAnchor_", FormatCleanMedicalSeq(medicalCondtionSeq));
        }

        /// <summary>
        /// Sets the html anchor tag value used for the medication
        /// </summary>
        /// <param name="medicationSeq"></param>
        /// <returns></returns>
        protected string SetMedicationAnchor(object medicationSeq)
        {

            return "{0}{1}".IFormat("medAnchor_", FormatCleanMedicalSeq(medicationSeq));
        }

        protected string FormatCleanMedicalSeq(object seq)
        {
            return MyDetailsManager.FormatCleanMedicalSeq(seq);
        }

        /// <summary>
        /// Clears time the default date
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void datetimeMedicationExpiry_DataBound(object sender, EventArgs e)
        {

            ASPxDateEdit medicationExpiry = sender as ASPxDateEdit;

            if (medicationExpiry.Date.IToString() == MIN_DATE)
            {
                medicationExpiry.Value = null;
            }
        }


        /// <summary>
        /// Reads the seq and code of every visible row in the popup's condition grid into
        /// hiddenfieldMedicalConditionsCode; a seq that is already present gets its code
        /// overwritten.
        /// </summary>
        private void SetMedicalConditionCodes()
        {

            for (int rowNumber = 0; rowNumber < gridviewMedicalLink.VisibleRowCount; rowNumber++)
            {
                // get the medical codition values for this row
                object[] objs = gridviewMedicalLink.GetRowValues(rowNumber, new string[] { LINK_TABLE2_FIELDNAME, "MedicalConditionCode" }) as object[];

                string seq = objs[0].IToString();
                string code = objs[1].IToString();

                // add the conditioncode with the seq as the key 
                hiddenfieldMedicalConditionsCode.Set(seq, code);
            }
        }

        /// <summary>
        /// this saves the value to a hiddenfield object which is then used to keep track of changes made in the popup
        /// </summary>
        protected void buttonClosePopupMedicalLink_Click()
        {

            for (int rowNumber = 0; rowNumber < GridMedications.VisibleRowCount; rowNumber++)
            {


                // get the Medication seq for the row being saved
                string medicationSeq = GridMedications.GetRowValues(rowNumber, "MedicationSeq") as string;

                // get the current medicalcondition value for the current row from the hidden field object
                object objectHiddenField = hiddenfieldMedications.Get(medicationSeq);

                // The entry is expected to be an object array, as written by
                // GetAddRelatedMedicalCondtionScript.
                string[] medicalConditionStringArray = new string[(objectHiddenField as object[]).Length];
                (objectHiddenField as object[]).CopyTo(medicalConditionStringArray, 0);

                if (medicalConditionStringArray != null)
                {

                        // The row is found again by its seq; when seqs are unique this is the same
                        // index as rowNumber.
                        int rowNumberSource = GetMedicationRowNumberByMedicationSeq(medicationSeq);
                        ASPxGridView gridviewMedicalCondition = GridMedications.FindDetailRowTemplateControl(rowNumberSource, "gridviewMedicalConditions") as ASPxGridView;
                        gridviewMedicalCondition.DataSource = CreateMedicalConditionsLinkDataTable(medicalConditionStringArray);
                        gridviewMedicalCondition.DataBind();
                }
            }

            SetAllControlsEnabled(true);
        }

        /// <summary>
        /// Builds a two-column table of seq and description. Each description comes from the popup
        /// grid row whose key value equals the seq.
        /// </summary>
        private DataTable CreateMedicalConditionsLinkDataTable(string[] medicalConditionStringArray)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add(new DataColumn(LINK_TABLE2_FIELDNAME));
            dt.Columns.Add(new DataColumn("MedicalConditionDescription"));

            foreach (string medicalCondition in medicalConditionStringArray)
            {

                DataRow dr = dt.NewRow();
                dr[LINK_TABLE2_FIELDNAME] = medicalCondition;
                dr["MedicalConditionDescription"] = (gridviewMedicalLink.GetRowValuesByKeyValue(medicalCondition, "MedicalConditionDescription"));
                dt.Rows.Add(dr);
            }

            return dt;
        }

        /// <summary>
        /// Returns the first visible row whose MedicationSeq text equals the given seq, or -1 if
        /// none does.
        /// </summary>
        private int GetMedicationRowNumberByMedicationSeq(string medicationSeq)
        {
            for (int i = 0; i < GridMedications.VisibleRowCount; i++)
            {

                if ((GridMedications.GetRowValues(i, "MedicationSeq")).IToString() == medicationSeq)
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Splits a field's CurrentValue on the separator; an empty value gives a single empty
        /// string.
        /// </summary>
        private string[] GetInitialLinkedMedicalConditions(FieldChange field)
        {

            string delim = field.CurrentValue.IToString();
            return delim.Split(MEDICAL_DELIMITTER);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Stores the combo lookup tables; call this before the row template controls initialise,
        /// or the combos keep their declared data sources.
        /// </summary>
        public void SetLookups(DataTable medicationDT, DataTable administrationDT, DataTable medicationTypeDT)
        {

            LookupMedicationDataTable = medicationDT;
            LookupMedicationAdministrationDataTable = administrationDT;
            LookupMedicationTypeDataTable = medicationTypeDT;
        }

        /// <summary>
        /// Sets the datatable object being displayed in the grid.
        /// </summary>
        /// <param name="dt"></param>
        public void SetGridDataSource(DataTable dt)
        {
            this.DataSource = dt;
            GridMedications.DataSourceID = null;
        }

        public void BindGrid()
        {
            // The control's DataSource is assigned only when one was set. Binding raises
            // GridMedications_DataBound, which rebuilds the snapshot.
            if (this.DataSource != null)
            {
                GridMedications.DataSource = this.DataSource;
            }
            GridMedications.DataBind();
        }

        #endregion

        /// <summary>
        /// This and the two Init handlers below swap in the lookup table when one was supplied and
        /// clear DataSourceID so the table takes precedence.
        /// </summary>
        protected void comboboxMedication_Init(object sender, EventArgs e)
        {
            ASPxComboBox comboboxMedication = sender as ASPxComboBox;

            if (LookupMedicationDataTable != null)
            {
                comboboxMedication.DataSource = LookupMedicationDataTable;
                comboboxMedication.DataSourceID = null;
            }
        }


        protected void comboboxMedicationTypeCode_Init(object sender, EventArgs e)
        {
            ASPxComboBox comboboxMedicationTypeCode = sender as ASPxComboBox;

            if (LookupMedicationTypeDataTable != null)
            {
                comboboxMedicationTypeCode.DataSource = LookupMedicationTypeDataTable;
                comboboxMedicationTypeCode.DataSourceID = null;
            }
        }

        protected void comboboxMedicationAdministrationMethod_Init(object sender, EventArgs e)
        {
            ASPxComboBox comboboxMedicationAdministrationMethod = sender as ASPxComboBox;

            if (LookupMedicationAdministrationDataTable != null)
            {
                comboboxMedicationAdministrationMethod.DataSource = LookupMedicationAdministrationDataTable;
                comboboxMedicationAdministrationMethod.DataSourceID = null;
            }
        }
    }
}
