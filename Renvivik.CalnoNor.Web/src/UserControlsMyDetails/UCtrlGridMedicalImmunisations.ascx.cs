using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Renvivik.CalnoNor.Manager;
using DevExpress.Web;
using Newtonsoft.Json;
using Renvivik.Extensions;
using Renvivik.Common.SynComPort;
using System.Web.UI.WebControls.WebParts;
using QUATAVIO.WebControls;

namespace Renvivik.CalnoNor.Web.UserControlsMyDetails
{
	public class UCtrlGridMedicalImmunisations : PortalMyDetailsUctrl
	{
		private const string TABLE_NAME = "MedicalImmunisation";

		/// <summary>
		/// Key used to store the Grid Row Changes in the Session
		/// </summary>
		private const string GRIDROWFIELDS_KEY = "UCtrlGridMedicalImmunisations_gridRowFields";
		/// <summary>
		/// The braces are doubled so IFormat leaves the function body intact and fills only {0}
		/// with the date edit's client name.
		/// </summary>
		private const string CHECKBOX_CHECK_STRING = "function(s,e) {{ _Syn.MyDetails.Immunisation_checkboxImmunisationActivateFlag_Init(s, '{0}'); }}";

		protected QUATAVIOGridView GridMedicalImmunisations;

		/// <summary>
		/// Get any newly pending values from the session. If none exist a new Dictionary is created
		/// </summary>
		protected Dictionary<int, List<FieldChange>> GridRowFields
		{
			get
			{
				// The dictionary lives in the session so pending per-row changes survive between
				// callbacks.
				if (this.Session[GRIDROWFIELDS_KEY] == null)
				{
					this.Session[GRIDROWFIELDS_KEY] = new Dictionary<int, List<FieldChange>>();
				}

				return (Dictionary<int, List<FieldChange>>)this.Session[GRIDROWFIELDS_KEY];
			}
			set { this.Session[GRIDROWFIELDS_KEY] = value; }
		}

		protected void Page_Load(object sender, EventArgs e)
		{
			if (!Page.IsPostBack)
			{
				// A first load drops pending changes left in the session by an earlier visit,
				// since the same key is shared across page loads.
				GridRowFields = null;
			}
		}

		protected void GridMedicalImmunisations_CustomCallback(object sender, ASPxGridViewCustomCallbackEventArgs e)
		{
			string jsonString = string.Empty;
			try
			{
				// Convert the command in the Requests Parameters into a Json Dictionary object for parsing
				Dictionary<string, object> jsonDictStrObj = JsonConvert.DeserializeObject<Dictionary<string, object>>(e.Parameters.IToString());

				// A missing "GridAction" key throws and is reported through the catch below; a
				// null value falls back to "0".
				GridActionEnum GridAction = (GridActionEnum)Enum.Parse(typeof(GridActionEnum), jsonDictStrObj["GridAction"].IToString("0"));

				int CommID = SynComPortSessionManager.Model.SelectedCommunityID;

				// Parse the reason for the callback
				switch (GridAction)
				{
					case GridActionEnum.EditMode:
						SetAllControlsEnabled(true);
						break;

					case GridActionEnum.Cancel:
						SetAllControlsEnabled(false);
						break;

					case GridActionEnum.Save:
						jsonString = Save();

						GridMedicalImmunisations.DataBind();
						break;
				}
			}
			catch (Exception ex)
			{
				ExceptionManager.AddExceptionLog(PageManager.GetCurrentPageName(), ex, SynComPortSessionManager.Model.CurrentLoggedInUserID, Request.UserAgent, false);

				jsonString = MyDetailsManager.SetSaveJSONError();
			}
			finally
			{
				((ASPxGridView)sender).JSProperties["cpResponse"] = jsonString;
			}
		}

		private string Save()
		{
			List<FieldChange> fieldChangesList = new List<FieldChange>();

			// If the grid is in edit mode save the value used for the new row first and add it to the fieldChangeList
			if (GridMedicalImmunisations.IsEditing)
			{
				// The new row is collected before the existing rows, so its changes come first in
				// the list passed to SaveGridView.
				fieldChangesList.AddRange(SaveNewlyCreatedRow());
			}

			// Save the existing rows flags, add them to the fieldChangeList
			if (GridRowFields.Count > 0)
			{
				fieldChangesList.AddRange(SaveExistingRows());
			}

			// Save the pending field changes out to the database
			string jsonString = SaveGridView(fieldChangesList, true);

			// Refresh the grid data
			GridMedicalImmunisations.DataBind();

			// return the response to the client
			return jsonString;
		}

		private List<FieldChange> SaveNewlyCreatedRow()
		{
			// The new edit-form row is numbered one past the visible rows, e.g. 4 existing rows
			// give index 5, so it never shares an index with a bound row.
			int visRows = GridMedicalImmunisations.VisibleRowCount + 1;

			ASPxComboBox comboboxImmunisationDescription = GridMedicalImmunisations.FindEditFormTemplateControl("comboboxImmunisationDescription") as ASPxComboBox;
			ASPxCheckBox checkboxImmunisationActivateFlag = GridMedicalImmunisations.FindEditFormTemplateControl("checkboxImmunisationActivateFlag") as ASPxCheckBox;
			ASPxDateEdit datetimeImmunisationAdministered = GridMedicalImmunisations.FindEditFormTemplateControl("datetimeImmunisationAdministered") as ASPxDateEdit;

			List<FieldChange> fieldChangeList = new List<FieldChange>();

			fieldChangeList.Add(AddNewlyCreatedRowField("ActiveFlag", TABLE_NAME, visRows, true));
			fieldChangeList.Add(AddNewlyCreatedRowField("ImmunisationCode", TABLE_NAME, visRows, comboboxImmunisationDescription.Value.IToString()));
			fieldChangeList.Add(AddNewlyCreatedRowField("AdministeredDate", TABLE_NAME, visRows, datetimeImmunisationAdministered.Date.IToSQLStringDateTime()));

			// Cancel the edit mode
			GridMedicalImmunisations.CancelEdit();

			return fieldChangeList;
		}

		private List<FieldChange> SaveExistingRows()
		{
			int visRows = GridMedicalImmunisations.VisibleRowCount;
			List<FieldChange> fieldChangeList = new List<FieldChange>();

			for (int row = 0; row < visRows; row++)
			{
				// GridRowFields is keyed by visible row index, filled for rows
				// 0..VisibleRowCount-1 by SetFieldChangesListData on DataBound; a row index with
				// no entry throws KeyNotFoundException, so the grid must have been bound with the
				// same row set before saving.
				List<FieldChange> existingFieldChangeList = GridRowFields[row];

				// Index 0 is always the active flag and index 1 the administered date, matching
				// the order SetFieldChangesListData adds them.
				FieldChange immunisationActivateFlagFC = existingFieldChangeList[0];

				ASPxCheckBox checkboxImmunisationActivateFlag = GridMedicalImmunisations.FindRowTemplateControl(row, "checkboxImmunisationActivateFlag") as ASPxCheckBox;

				PortalGlobal.FieldActionTypeEnum actionType = immunisationActivateFlagFC.SetActionType(checkboxImmunisationActivateFlag.Checked);

				int seq = immunisationActivateFlagFC.TableSeq;

				// The date is recorded for a row that is newly ticked (no database record yet, seq
				// 0) or for any row already stored (seq > 0), so an existing record's date change
				// is saved even if the box is unticked.
				if ((checkboxImmunisationActivateFlag.Checked && seq == 0) || seq > 0)
				{
					ASPxDateEdit datetimeImmunisationAdministered = GridMedicalImmunisations.FindRowTemplateControl(row, "datetimeImmunisationAdministered") as ASPxDateEdit;

					existingFieldChangeList[1].SetActionType(datetimeImmunisationAdministered.Date.IToSQLStringDateTime());
				}
				else
				{
					// An unticked row with no stored record is skipped unless its flag holds a
					// pending value.
					if (!immunisationActivateFlagFC.IsPendingValueFlag)
					{
						continue;
					}
				}

				// If this is a newly created item override the record keys
				if (seq == 0 && actionType == PortalGlobal.FieldActionTypeEnum.Insert)
				{
					HiddenField hiddenfieldImmunisationCode = GridMedicalImmunisations.FindRowTemplateControl(row, "hiddenfieldImmunisationCode") as HiddenField;

					existingFieldChangeList.Add(AddNewlyCreatedRowField("ImmunisationCode", TABLE_NAME, immunisationActivateFlagFC.Seq, hiddenfieldImmunisationCode.Value));
				}

				fieldChangeList.AddRange(existingFieldChangeList);
			}

			return fieldChangeList;
		}

		/// <summary>
		/// Set all the controls inside the grid view to their respective editing mode. 
		/// </summary>
		/// <param name="setEnabledFlag">True to set the controls enabled, false to set the controls disabled</param>
		private void SetAllControlsEnabled(bool setEnabledFlag)
		{
			ASPxGridView grid = GridMedicalImmunisations;

			// Disabling rebinds the grid, which recreates the row controls in their read-only
			// state and reloads the stored values, discarding unsaved ticks.
			if (!setEnabledFlag)
			{
				grid.DataBind();
				return;
			}

			int visRows = grid.VisibleRowCount;

			for (int row = 0; row < visRows; row++)
			{
				ASPxCheckBox checkboxImmunisationActivateFlag = grid.FindRowTemplateControl(row, "checkboxImmunisationActivateFlag") as ASPxCheckBox;

				checkboxImmunisationActivateFlag.ClientEnabled = setEnabledFlag;

				// Only display the date edits if it's to be in edit mode AND the checkbox is checked.
				// Setting to edit mode must also take into consideration the activation flag to maintain state
				bool enableDate = setEnabledFlag && checkboxImmunisationActivateFlag.Checked;

				ASPxDateEdit datetimeImmunisationAdministered = grid.FindRowTemplateControl(row, "datetimeImmunisationAdministered") as ASPxDateEdit;

				// The client instance name is set to the ClientID so the script in
				// CHECKBOX_CHECK_STRING can find each row's date edit by a unique name.
				datetimeImmunisationAdministered.ClientInstanceName = datetimeImmunisationAdministered.ClientID;
				datetimeImmunisationAdministered.ClientEnabled = enableDate;

				// Store the row index in the grid in the date edit field
				datetimeImmunisationAdministered.Attributes.Add("IndexValue", row.ToString());

				// Set the Init Event and Click Event handler for the client side checkbox immunisation flag. This needs to be done programatically because the data for the 
				// client side hidden fields is PreRendered and never updated
				string checkJSString = StringX.IFormat(CHECKBOX_CHECK_STRING, datetimeImmunisationAdministered.ClientInstanceName);

				checkboxImmunisationActivateFlag.ClientSideEvents.CheckedChanged = checkJSString;
				checkboxImmunisationActivateFlag.ClientSideEvents.Init = checkJSString;
			}
		}

		protected void GridMedicalImmunisations_AfterPerformCallback(object sender, ASPxGridViewAfterPerformCallbackEventArgs e)
		{
		}

		protected void GridMedicalImmunisations_DataBound(object sender, EventArgs e)
		{
			// Store the field changes in the List
			SetFieldChangesListData();
		}
		/// <summary>
		/// Initially stores or updates the existing recorded values that can be changed.
		/// </summary>
		private void SetFieldChangesListData()
		{
			ASPxGridView grid = GridMedicalImmunisations;
			int visRows = grid.VisibleRowCount;

			// Loop through the rows in the gridview
			for (int row = 0; row < visRows; row++)
			{
				object[] keys = grid.GetRowValues(row, new string[] { "Seq", "MedicalImmunisationSeq", "RelatedXfriCommunityDetailSeq", "ActiveFlag", "AdministeredDate" }) as object[];

				// Set the dynamic controls in the rows
				ASPxCheckBox checkboxImmunisationActivateFlag = grid.FindRowTemplateControl(row, "checkboxImmunisationActivateFlag") as ASPxCheckBox;

				grid.FindRowTemplateControl(row, "texboxImmunisationDescription");

				ASPxDateEdit datetimeImmunisationAdministered = grid.FindRowTemplateControl(row, "datetimeImmunisationAdministered") as ASPxDateEdit;

				// Set the Init Event and Click Event handler for the client side checkbox immunisation flag. This needs to be done programatically because the data for the 
				// client side hidden fields is PreRendered and never updated
				string checkJSString = StringX.IFormat(CHECKBOX_CHECK_STRING, datetimeImmunisationAdministered.ClientInstanceName);

				checkboxImmunisationActivateFlag.ClientSideEvents.CheckedChanged = checkJSString;
				checkboxImmunisationActivateFlag.ClientSideEvents.Init = checkJSString;

				int medicalImmunisationSeq = keys[0].IToInt();

				// The table sequence is the database key with prefixes stripped; 0 when absent,
				// which the save path treats as a row with no stored record.
				int tableSeq = MyDetailsManager.GetDataBaseValueWithoutPrefixes(keys[1]).IToInt(0);

				int? relatedXfriCommunityDetailSeq = keys[2].IToInt(default(int?));

				// If the data is not already stored in the edit rows the add a new entry
				if (!GridRowFields.ContainsKey(row))
				{
					GridRowFields.Add(row, new List<FieldChange>());
				}

				// Set the field change information
				List<FieldChange> fieldChange = GridRowFields[row];
				// Clearing rebuilds the list from freshly bound values, so a rebind always resets
				// that row's pending changes.
				fieldChange.Clear();

				// Index 0 active flag, 1 administered date
				fieldChange.Add(AddRowFieldData("ActiveFlag", TABLE_NAME, medicalImmunisationSeq, keys[3], tableSeq, relatedXfriCommunityDetailSeq));
				fieldChange.Add(AddRowFieldData("AdministeredDate", TABLE_NAME, medicalImmunisationSeq, keys[4], tableSeq, relatedXfriCommunityDetailSeq));
			}
		}
	}
}
