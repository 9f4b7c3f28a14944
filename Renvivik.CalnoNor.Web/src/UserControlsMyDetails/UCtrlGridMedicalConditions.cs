/*
 * Shows a member's medical conditions in a DevExpress grid, each row with a detail grid of
 * medications read from the row's MedicationsXML column, and saves edits made through grid
 * callbacks. Every data bind rebuilds a per-row list of FieldChange objects from the bound values,
 * keeps it in session keyed by visible row index, reattaches client scripts and rebinds the
 * medication grids. A client callback carrying GridAction drives editing: EditMode rebinds and
 * enables row controls, Cancel disables them and rebinds, and Save collects changes from the edit
 * form and from existing rows and hands them to SaveGridView. The session dictionary survives
 * postbacks and is reset on the first, non-postback load.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Newtonsoft.Json;
using Renvivik.Extensions;
using Renvivik.CalnoNor.Manager;
using Renvivik.Common.SynComPort;
using QUATAVIO.WebControls;
using DevExpress.Web;
using Renvivik.Utilities;

namespace Renvivik.CalnoNor.Web.UserControlsMyDetails
{
	public class UCtrlGridMedicalConditions : PortalMyDetailsUctrl
	{
		private const string TABLE_NAME = "MedicalCondition";
		private const string GRIDROWFIELDS_KEY = "UCtrlGridMedicalCondition_gridRowFields";
		/// <summary>
		/// The doubled braces are the composite-format escape for the JavaScript function's literal
		/// braces; SetMedicalConditionClientsideScripts fills the eight placeholders, in order,
		/// with the row's details container, severity combo, confidential checkbox, three memos,
		/// and severity and confidential divs.
		/// </summary>
		private const string CHECKBOX_CHECK_STRING = "function(s,e) {{ _Syn.MyDetails.MedicalCondition_checkboxMedicalConditionActiveFlag_Init(s, '{0}', '{1}', '{2}', '{3}', '{4}', '{5}', '{6}', '{7}'); }}";
		private const string ADD_MEDICATION_STRING = "function(s,e) {{ _Syn.MyDetails.AddOtherMedication_Click(s,e, '{0}'); }}";
		private const string MEDICATION_TABLE_NAME = "Medication";
		
		protected QUATAVIOGridView GridMedicalConditions;

		private DataTable LookupMedicalConditionDataTable { get; set; }
		private DataTable LookupSeverityDataTable { get; set; }

		public string MedicalConditionDefaultVisibility { get { return LookupTableManager.GetMedicalConditionDefaultVisibility(); } }

		/// <summary>
		/// Maps visible row index to that row's field changes and lives in session under
		/// GRIDROWFIELDS_KEY, so every instance of this control in a session shares it. The getter
		/// creates an empty dictionary on demand, so assigning null clears it and the next read
		/// returns a fresh, empty one.
		/// </summary>
		protected Dictionary<int, MedicalConditionFieldChange> GridRowFields
		{
			get
			{
				if (Session[GRIDROWFIELDS_KEY] == null)
				{
					Session[GRIDROWFIELDS_KEY] = new Dictionary<int, MedicalConditionFieldChange>();
				}
				return (Dictionary<int, MedicalConditionFieldChange>)Session[GRIDROWFIELDS_KEY];
			}
			set
			{
				Session[GRIDROWFIELDS_KEY] = value;
			}
		}

		#region Page events

		protected void Page_Load(object sender, EventArgs e)
		{
			if (!this.Page.IsPostBack)
			{
				// Discards entries left from an earlier visit; the getter supplies a new
				// dictionary the next time it is read.
				GridRowFields = null;
			}
		}

		protected void GridMedicalConditions_CustomCallback(object sender, DevExpress.Web.ASPxGridViewCustomCallbackEventArgs e)
		{
			string jsonSaveResults = string.Empty;

			try
			{
				// The parameters must be a JSON object with a "GridAction" key; a missing key or
				// an unparsable value throws and ends up in the catch block.
				var inputParameters = JsonConvert.DeserializeObject<Dictionary<string, object>>(e.Parameters.IToString());
				var gridAction = (GridActionEnum)Enum.Parse(typeof(GridActionEnum), inputParameters["GridAction"].IToString("0"));
				var communityID = SynComPortSessionManager.Model.SelectedCommunityID;
				switch (gridAction)
				{
					case GridActionEnum.EditMode:
						// Rebinding first makes DataBound rebuild the row controls and field lists
						// before they are enabled.
						GridMedicalConditions.DataBind();
						SetAllControlsEnabled(true);
						break;
					case GridActionEnum.Cancel:
						SetAllControlsEnabled(false);
						break;
					case GridActionEnum.Save:
						jsonSaveResults = Save();
						break;
				}
			}
			catch (Exception ex)
			{
				// Any failure is logged and turned into the generic save-error JSON; the finally
				// block always sets cpResponse, which stays empty for EditMode and Cancel.
				ExceptionManager.AddExceptionLog(PageManager.GetCurrentPageName(), ex, SynComPortSessionManager.Model.CurrentLoggedInUserID, Request.UserAgent, false);
				jsonSaveResults = MyDetailsManager.SetSaveJSONError();
			}
			finally
			{
				((ASPxGridView)sender).JSProperties["cpResponse"] = jsonSaveResults;
			}
		}

		#endregion

		/// <summary>
		/// Clearing DataSourceID makes BindGrid bind to this table instead of a declared data
		/// source control.
		/// </summary>
		public void SetGridDataSource(DataTable dt)
		{
			this.DataSource = dt;
			this.GridMedicalConditions.DataSourceID = null;
		}

		/// <summary>
		/// Turns each row's active checkbox and add-medication link on or off on the client.
		/// Disabling also rebinds, and DataBound then rebuilds the field lists from the stored
		/// values.
		/// </summary>
		private void SetAllControlsEnabled(bool setEnabledFlag)
		{
			var grid = GridMedicalConditions;
			var gridRowCount = grid.VisibleRowCount;
			for (var i = 0; i < gridRowCount; i++)
			{
				var checkBoxActive = grid.FindRowTemplateControl(i, "checkboxMedicalConditionActiveFlag") as ASPxCheckBox;
				var hyperLinkfindmedication = grid.FindRowTemplateControl(i, "hyperlinkAddMedication") as ASPxHyperLink;
				var col = grid.FindRowTemplateControl(i, "AddOtherMedicalCondtion");
				hyperLinkfindmedication.ClientVisible = setEnabledFlag;

				checkBoxActive.ClientEnabled = setEnabledFlag;
			}

			if (!setEnabledFlag)
			{
				grid.DataBind();
			}
		}

		/// <summary>
		/// The edit-form row is read first, while the grid is still editing, because
		/// SaveNewlyCreatedRow ends by cancelling the edit. The rebind afterwards refreshes the
		/// rows and rebuilds GridRowFields.
		/// </summary>
		private string Save()
		{
			var saveResults = new List<FieldChange>();

			if (GridMedicalConditions.IsEditing)
			{
				saveResults.AddRange(SaveNewlyCreatedRow());
			}
			if (GridRowFields.Count > 0)
			{
				saveResults.AddRange(SaveExistingRows());
			}

			string jsonResult = SaveGridView(saveResults, true);
			this.GridMedicalConditions.DataBind();

			return jsonResult;
		}

		/// <summary>
		/// Each rebind of a detail grid fires gridviewMedications_BeforePerformDataSelect, which
		/// reloads that row's medications from its XML.
		/// </summary>
		private void RebindMedications()
		{
			int gridRowCount = GridMedicalConditions.VisibleRowCount;
			for (int i = 0; i < gridRowCount; i++)
			{
				var medicationGrid = (ASPxGridView)GridMedicalConditions.FindDetailRowTemplateControl(i, "gridviewMedications");
				medicationGrid.DataBind();
			}
		}

		/// <summary>
		/// Relies on GridRowFields[i] holding the six fields in the order SetFieldChangesListData
		/// adds them: 0 ActiveFlag, 1 SeverityCode, 2 ConfidentialFlag, 3 ConditionDetails, 4
		/// EmergencyTreatmentDetails, 5 OtherTreatmentDetails. A row index with no entry throws
		/// KeyNotFoundException.
		/// </summary>
		private IEnumerable<FieldChange> SaveExistingRows()
		{
			ASPxGridView grid = GridMedicalConditions;
			int gridRowCount = grid.VisibleRowCount;
			List<FieldChange> saveResults = new List<FieldChange>();

			for (int i = 0; i < gridRowCount; i++)
			{
				List<FieldChange> rowFields = GridRowFields[i].MedicalConditions;

				#region Checkbox Active flag
				var checkboxMedicalConditionActiveFlag = grid.FindRowTemplateControl(i, "checkboxMedicalConditionActiveFlag") as ASPxCheckBox;
				var activeFlagRowField = rowFields[0];
				// The returned action type is kept because it decides below whether the row needs
				// its insert-only fields.
				var checkboxMedicalConditionActiveFlagChange = activeFlagRowField.SetActionType(checkboxMedicalConditionActiveFlag.Checked);
				#endregion

				// A row is skipped only when it is unchecked, has no stored record (TableSeq 0)
				// and no pending value, so a condition that was never activated produces no
				// changes. A checked row yields its six fields, plus three more if it is being
				// inserted.
				if (checkboxMedicalConditionActiveFlag.Checked ||
					(activeFlagRowField.TableSeq != 0) ||
					(activeFlagRowField.IsPendingValueFlag))
				{
					#region Combobox Severity
					var comboboxMedicalConditionSeverity = grid.FindRowTemplateControl(i, "comboboxMedicalConditionSeverity") as ASPxComboBox;
					rowFields[1].SetActionType(comboboxMedicalConditionSeverity.Value);
					#endregion

					#region Checkboxt Confidential flag
					var checkboxMedicalConditionConfidentialFlag = grid.FindRowTemplateControl(i, "checkboxMedicalConditionConfidentialFlag") as ASPxCheckBox;
					rowFields[2].SetActionType(checkboxMedicalConditionConfidentialFlag.Value);
					#endregion

					#region Memo condition details
					var memoMedicalConditionConditionDetails = grid.FindRowTemplateControl(i, "memoMedicalConditionConditionDetails") as ASPxMemo;
					rowFields[3].SetActionType(memoMedicalConditionConditionDetails.Value);
					#endregion

					#region Memo emergency treatment details
					var memoMedicalConditionEmergencyTreatmentDetails = grid.FindRowTemplateControl(i, "memoMedicalConditionEmergencyTreatmentDetails") as ASPxMemo;
					rowFields[4].SetActionType(memoMedicalConditionEmergencyTreatmentDetails.Value);
					#endregion

					#region Memo other treatment details
					var memoMedicalConditionOtherTreatmentDetails = grid.FindRowTemplateControl(i, "memoMedicalConditionOtherTreatmentDetails") as ASPxMemo;
					rowFields[5].SetActionType(memoMedicalConditionOtherTreatmentDetails.Value);
					#endregion

					// When a condition with no stored record is first ticked, the fields an insert
					// needs are added under the ActiveFlag field's Seq: default visibility, the
					// code from the row's hidden field, and the notifying user.
					if ((activeFlagRowField.TableSeq == 0) &&
						(checkboxMedicalConditionActiveFlagChange == PortalGlobal.FieldActionTypeEnum.Insert))
					{
						var newMedicalConditionSeq = activeFlagRowField.Seq;

						rowFields.Add(AddNewlyCreatedRowField("Visibility", TABLE_NAME, newMedicalConditionSeq, MedicalConditionDefaultVisibility));

						var medConditionCodeControl = grid.FindRowTemplateControl(i, "hiddenfieldMedicalConditionCode") as HiddenField;
						rowFields.Add(AddNewlyCreatedRowField("MedicalConditionCode", TABLE_NAME, newMedicalConditionSeq, medConditionCodeControl.Value.IToString()));
						rowFields.Add(AddNewlyCreatedRowField("NotifiedBy", TABLE_NAME, newMedicalConditionSeq, GetNotifiedByID()));
					}
				
					// rowFields is the list stored in session, so the added fields stay in
					// GridRowFields until the rebind at the end of Save clears and rebuilds it.
					saveResults.AddRange(rowFields);
				}
			}

			return saveResults;
		}

		/// <summary>
		/// Builds one complete insert from the edit form. Every field shares the Seq
		/// VisibleRowCount + 1; with 3 visible rows the new record uses Seq 4. ActiveFlag is always
		/// true, and visibility takes the configured default.
		/// </summary>
		private IEnumerable<FieldChange> SaveNewlyCreatedRow()
		{
			ASPxGridView grid = GridMedicalConditions;
			
			int indexOfNewRow = grid.VisibleRowCount + 1;

			var comboboxMedicalConditionCode = grid.FindEditFormTemplateControl("comboboxMedicalConditionCode") as ASPxComboBox;
			var comboboxMedicalConditionSeverity = grid.FindEditFormTemplateControl("comboboxMedicalConditionSeverity") as ASPxComboBox;
			var checkboxMedicalConditionConfidentialFlag = grid.FindEditFormTemplateControl("checkboxMedicalConditionConfidentialFlag") as ASPxCheckBox;
			var memoMedicalConditionConditionDetails = grid.FindEditFormTemplateControl("memoMedicalConditionConditionDetails") as ASPxMemo;
			var memoMedicalConditionEmergencyTreatmentDetails = grid.FindEditFormTemplateControl("memoMedicalConditionEmergencyTreatmentDetails") as ASPxMemo;
			var memoMedicalConditionOtherTreatmentDetails = grid.FindEditFormTemplateControl("memoMedicalConditionOtherTreatmentDetails") as ASPxMemo;
			

			List<FieldChange> newRowFields = new List<FieldChange>
			{
				AddNewlyCreatedRowField("ActiveFlag", TABLE_NAME, indexOfNewRow, true),
				AddNewlyCreatedRowField("MedicalConditionCode", TABLE_NAME, indexOfNewRow, comboboxMedicalConditionCode.Value),
				AddNewlyCreatedRowField("SeverityCode", TABLE_NAME, indexOfNewRow, comboboxMedicalConditionSeverity.Value),
				AddNewlyCreatedRowField("ConfidentialFlag", TABLE_NAME, indexOfNewRow, checkboxMedicalConditionConfidentialFlag.Checked),
				AddNewlyCreatedRowField("ConditionDetails", TABLE_NAME, indexOfNewRow, memoMedicalConditionConditionDetails.Value),
				AddNewlyCreatedRowField("EmergencyTreatmentDetails", TABLE_NAME, indexOfNewRow, memoMedicalConditionEmergencyTreatmentDetails.Value),
				AddNewlyCreatedRowField("OtherTreatmentDetails", TABLE_NAME, indexOfNewRow, memoMedicalConditionOtherTreatmentDetails.Value),
				AddNewlyCreatedRowField("Visibility", TABLE_NAME, indexOfNewRow, this.MedicalConditionDefaultVisibility)
			};

			var notifiedByID = GetNotifiedByID();
			newRowFields.Add(AddNewlyCreatedRowField("NotifiedBy", TABLE_NAME, indexOfNewRow, notifiedByID));


			// All edit-form values have already been read when CancelEdit closes the form.
			grid.CancelEdit();

			return newRowFields;
		}

		/// <summary>
		/// Admins are recorded under PersistantAdminID; any other user is recorded under their own
		/// logged-in ID.
		/// </summary>
		private int GetNotifiedByID()
		{
			if (!SynComPortSessionManager.Model.IsCurrentUserAnAdmin)
			{
				return SynComPortSessionManager.Model.CurrentLoggedInUserID;
			}
			return SynComPortSessionManager.Model.PersistantAdminID;
		}

		/// <summary>
		/// Runs after every data bind and callback because the row template controls, along with
		/// their client events, are recreated each time.
		/// </summary>
		private void SetMedicalConditionClientsideScripts()
		{
			QUATAVIOGridView grid = GridMedicalConditions;
			int gridRowCount = grid.VisibleRowCount;

			for (int i = 0; i < gridRowCount; i++)
			{
				ASPxCheckBox checkboxMedicalConditionActiveFlag = grid.FindRowTemplateControl(i, "checkboxMedicalConditionActiveFlag") as ASPxCheckBox;
				ASPxComboBox comboboxMedicalConditionSeverity = grid.FindRowTemplateControl(i, "comboboxMedicalConditionSeverity") as ASPxComboBox;
				ASPxCheckBox checkboxMedicalConditionConfidentialFlag = grid.FindRowTemplateControl(i, "checkboxMedicalConditionConfidentialFlag") as ASPxCheckBox;
				HtmlGenericControl mainDetails = grid.FindRowTemplateControl(i, "mainDetails") as HtmlGenericControl;
				ASPxMemo memoMedicalConditionConditionDetails = grid.FindRowTemplateControl(i, "memoMedicalConditionConditionDetails") as ASPxMemo;
				ASPxMemo memoMedicalConditionEmergencyTreatmentDetails = grid.FindRowTemplateControl(i, "memoMedicalConditionEmergencyTreatmentDetails") as ASPxMemo;
				ASPxMemo memoMedicalConditionOtherTreatmentDetails = grid.FindRowTemplateControl(i, "memoMedicalConditionOtherTreatmentDetails") as ASPxMemo;
				HtmlGenericControl divSeverity = grid.FindRowTemplateControl(i, "divSeverity") as HtmlGenericControl;
				HtmlGenericControl divConfidential = grid.FindRowTemplateControl(i, "divConfidential") as HtmlGenericControl;
				string clientSideEvents = CHECKBOX_CHECK_STRING.IFormat(mainDetails.ClientID, comboboxMedicalConditionSeverity.ClientInstanceName, checkboxMedicalConditionConfidentialFlag.ClientInstanceName, memoMedicalConditionConditionDetails.ClientInstanceName, memoMedicalConditionEmergencyTreatmentDetails.ClientInstanceName, memoMedicalConditionOtherTreatmentDetails.ClientInstanceName, divSeverity.ClientID, divConfidential.ClientID);

				// Setting the same handler for Init and CheckedChanged runs the client function
				// when the checkbox loads and again each time it is toggled.
				checkboxMedicalConditionActiveFlag.ClientSideEvents.CheckedChanged = clientSideEvents;
				checkboxMedicalConditionActiveFlag.ClientSideEvents.Init = clientSideEvents;

				ASPxGridView detailGridMedication = grid.FindDetailRowTemplateControl(i, "gridviewMedications") as ASPxGridView;
				ASPxHyperLink hyperlinkAddMedication = GridMedicalConditions.FindRowTemplateControl(i, "hyperlinkAddMedication") as ASPxHyperLink;
				//check if the form has been configured to show the other medications.
				foreach (var item in MyDetailsManager.GetLookupFormItems("Medical"))
				{
					// If no form item matches, the link keeps its current visibility; if several
					// match, the last one wins.
					if (item.Key.IEquals("medications.", StringComparison.OrdinalIgnoreCase))
					{
						hyperlinkAddMedication.Visible = !item.Value.ReadonlyFlag;
					}
				}

				// Gives the click handler the client name of this row's medications detail grid.
				hyperlinkAddMedication.ClientSideEvents.Click = ADD_MEDICATION_STRING.IFormat(detailGridMedication.ClientInstanceName);
			}
		}

		/// <summary>
		/// Rebuilds every row's field list from the bound values. Each detail row is expanded so
		/// that its medications grid is there for RebindMedications and the client-script setup to
		/// find.
		/// </summary>
		protected void SetFieldChangesListData()
		{
			int gridRowCount = GridMedicalConditions.VisibleRowCount;

			for (int i = 0; i < gridRowCount; i++)
			{
				GridMedicalConditions.DetailRows.ExpandRow(i);
				//have to use Xfri medical condition seq here because seq will be 0 in SConvert for all new rows.
				object[] data = (object[])GridMedicalConditions.GetRowValues(i, new string[] { "Seq", "MedicalConditionSeq", "ActiveFlag", "SeverityCode", "ConfidentialFlag", "ConditionDetails", "EmergencyTreatmentDetails", "OtherTreatmentDetails", "MedicationsXML", "RelatedXfriCommunityDetailSeq" });
				var seq = data[0].IToInt();
				// Prefixes are stripped before conversion, and a value that does not convert
				// becomes 0.
				var medConditionSeq = MyDetailsManager.GetDataBaseValueWithoutPrefixes(data[1].IToString()).IToInt(0);
				var xfriCommunitySeq = data[9].IToInt(default(int?));

				if (!GridRowFields.ContainsKey(i))
				{
					GridRowFields.Add(i, new MedicalConditionFieldChange());
				}

				var rowFields = GridRowFields[i].MedicalConditions;
				// Clearing before adding keeps exactly six fields in the fixed order that
				// SaveExistingRows reads by index.
				rowFields.Clear();
				rowFields.Add(AddRowFieldData("ActiveFlag", TABLE_NAME, seq, data[2], medConditionSeq, xfriCommunitySeq));
				rowFields.Add(AddRowFieldData("SeverityCode", TABLE_NAME, seq, data[3], medConditionSeq, xfriCommunitySeq));
				rowFields.Add(AddRowFieldData("ConfidentialFlag", TABLE_NAME, seq, data[4], medConditionSeq, xfriCommunitySeq));
				rowFields.Add(AddRowFieldData("ConditionDetails", TABLE_NAME, seq, data[5], medConditionSeq, xfriCommunitySeq));
				rowFields.Add(AddRowFieldData("EmergencyTreatmentDetails", TABLE_NAME, seq, data[6], medConditionSeq, xfriCommunitySeq));
				rowFields.Add(AddRowFieldData("OtherTreatmentDetails", TABLE_NAME, seq, data[7], medConditionSeq, xfriCommunitySeq));
			}
		}
		
		/// <summary>
		/// Field lists are rebuilt before the scripts are attached, and the medication grids are
		/// rebound last, once their detail rows have been expanded.
		/// </summary>
		protected void GridMedicalConditions_DataBound(object sender, EventArgs e)
		{
			//grid.DataBind() will recreate all edit controls, so need to set the client side scripts again.
			SetFieldChangesListData();
			SetMedicalConditionClientsideScripts();

			//the grid will rebind each time you expand a row (after first time), so we need to rebind the medications here to mitigate.
			RebindMedications();
		}

		protected void gridviewMedications_BeforePerformDataSelect(object sender, EventArgs e)
		{
			ASPxGridView grid = (ASPxGridView)sender;
			// Each detail grid takes its rows from the master row's MedicationsXML string,
			// converted to a DataTable.
			string medicationXml = grid.GetMasterRowFieldValues("MedicationsXML") as string;
			grid.DataSource = medicationXml.IGetDataTableFromXMLString();
		}

		/// <summary>
		/// Hides the details block of each row whose active checkbox is unchecked. The Contains
		/// check stops " displayNone" from being appended a second time on later callbacks.
		/// </summary>
		private void SetMedicalConditionMainDetails()
		{
			QUATAVIOGridView grids = GridMedicalConditions;
			int gridRowsCount = grids.VisibleRowCount;

			for (int i = 0; i < gridRowsCount; i++)
			{
				ASPxCheckBox checkboxMedicalConditionActiveFlag = grids.FindRowTemplateControl(i, "checkboxMedicalConditionActiveFlag") as ASPxCheckBox;
				HtmlGenericControl mainDetails = grids.FindRowTemplateControl(i, "mainDetails") as HtmlGenericControl;
				string classAttribute = mainDetails.Attributes["class"];
				if (!checkboxMedicalConditionActiveFlag.Checked && !classAttribute.Contains("displayNone"))
				{
					mainDetails.Attributes["class"] += " displayNone";
				}
			}
		}

		/// <summary>
		/// Restores the hidden state and the client scripts after each grid callback.
		/// </summary>
		protected void GridMedicalConditions_AfterPerformCallback(object sender, ASPxGridViewAfterPerformCallbackEventArgs e)
		{
			SetMedicalConditionMainDetails();
			SetMedicalConditionClientsideScripts();
		}

		/// <summary>
		/// Gets the javascript string to invoke the function to scroll to the selected row based on medication seq
		/// </summary>
		/// <param name="medicationSeq"></param>
		/// <returns></returns>
		protected string GetScrollToMedicationScript(string medicationSeq)
		{
			// For a seq that cleans to 12, this returns a client function that calls
			// ScrollToID('medAnchor_12').
			return "function(s,e) {{ ScrollToID('{0}{1}'); }}".IFormat("medAnchor_", MyDetailsManager.FormatCleanMedicalSeq(medicationSeq));
		}

		/// <summary>
		/// Constructs the medical condition anchor that is used in the client script to scroll to the particular medical condition
		/// </summary>
		/// <param name="medicalConditionSeq">The medical condition seq to construct the anchor from</param>
		/// <returns>A string of the medical condition anchor</returns>
		protected string SetMedicalConditionAnchor(object medicalConditionSeq)
		{
			// Produces an id such as "mcAnchor_" followed by the cleaned seq, for the client
			// scroll script to target.
			return "{0}{1}".IFormat("mcAnchor_", MyDetailsManager.FormatCleanMedicalSeq(medicalConditionSeq));
		}

		protected void gridviewMedications_DataBound(object sender, EventArgs e)
		{
			ASPxGridView medicationGrid = (ASPxGridView)sender;
			int gridRowsCount = medicationGrid.VisibleRowCount;

			for (int i = 0; i < gridRowsCount; i++)
			{
				string strCleanMedicationSeq = medicationGrid.GetRowValues(i, new string[] { "MedicationSeq" }) as string;
				var hyperLinkMedication = medicationGrid.FindRowTemplateControl(i, "hyperlinkMedication") as ASPxHyperLink;
				// The seq is cleaned here and cleaned again inside GetScrollToMedicationScript.
				hyperLinkMedication.ClientSideEvents.Click = GetScrollToMedicationScript(MyDetailsManager.FormatCleanMedicalSeq(strCleanMedicationSeq));
			}

			if (gridRowsCount == 0)
			{
				// A condition with no medications hides the detail grid's container rather than
				// showing an empty grid.
				medicationGrid.Parent.Visible = false;
			}
		}

		/// <summary>
		/// The tables are only stored here; the combo Init handlers below attach them.
		/// </summary>
		public void SetLookupDataSources(DataTable medicalConditionDT, DataTable severityDT)
		{
			this.LookupMedicalConditionDataTable = medicalConditionDT;
			this.LookupSeverityDataTable = severityDT;
		}

		/// <summary>
		/// Falls back to the grid's existing data source when SetGridDataSource has not been
		/// called.
		/// </summary>
		public void BindGrid()
		{
			if (this.DataSource != null)
			{
				this.GridMedicalConditions.DataSource = this.DataSource;
			}

			this.GridMedicalConditions.DataBind();
		}

		/// <summary>
		/// When no lookup table was supplied, the combo keeps its declared DataSourceID.
		/// </summary>
		protected void comboboxMedicalConditionCode_Init(object sender, EventArgs e)
		{
			var comboboxMedicalConditionCode = sender as ASPxComboBox;

			if (this.LookupMedicalConditionDataTable != null)
			{
				comboboxMedicalConditionCode.DataSource = this.LookupMedicalConditionDataTable;
				comboboxMedicalConditionCode.DataSourceID = null;
			}
		}

		/// <summary>
		/// The severity combo follows the same rule: it takes the stored severity table when one
		/// exists and otherwise keeps its declared source.
		/// </summary>
		protected void comboboxMedicalConditionSeverity_Init(object sender, EventArgs e)
		{
			var comboboxMedicalConditionCode = sender as ASPxComboBox;

			if (this.LookupSeverityDataTable != null)
			{
				comboboxMedicalConditionCode.DataSource = this.LookupSeverityDataTable;
				comboboxMedicalConditionCode.DataSourceID = null;
			}
		}
	}
}
