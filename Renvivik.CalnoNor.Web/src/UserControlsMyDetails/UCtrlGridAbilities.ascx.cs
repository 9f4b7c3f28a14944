/*
 * Edits a user's abilities in a DevExpress grid through client callbacks, keeping a Session
 * snapshot of each row's level and comment so a save can tell what changed. Every data bind fires
 * GridAbilities_DataBound, which rebuilds the snapshots from the bound rows. A custom callback
 * then enables the row editors, rebinds to drop edits, or saves. Save checks the active editor and
 * memo of each row against its snapshot, adds a type code for inserted rows, passes every field to
 * SaveGridView and rebinds so the snapshots match the stored data again. Snapshots are keyed by
 * visible index, so they match the rows only while the visible rows are the ones from the last
 * bind.
 */
using System;
using System.Collections.Generic;
using System.Data;
using QUATAVIO.WebControls;
using DevExpress.Web;
using Renvivik.Extensions;
using Renvivik.CalnoNor.Manager;
using Renvivik.Common.SynComPort;
using System.Web.UI.WebControls;
using Renvivik.Manager.Saml;
using Newtonsoft.Json;

namespace Renvivik.CalnoNor.Web.UserControlsMyDetails
{
    public partial class UCtrlGridAbilities : MyDetailsAbilitiesUctrl 
    {
        #region private constants
        /// <summary>
        /// Table name given to every FieldChange built for this grid.
        /// </summary>
        private const string TABLE_NAME = "Ability";
        /// <summary>
        /// Fixed Session key, so two of these grids in one session share one snapshot dictionary.
        /// </summary>
        private const string GRIDROWFIELDS_KEY= "UCtrlGridAbilities_gridRowFields";
        #endregion

        #region Session Data
        /// <summary>
        /// A plain property, not held in Session, so it lasts only for the current request and has
        /// to be set again before the combo boxes load on each request.
        /// </summary>
        private DataTable LookupSkillLevelDataTable { get; set; }

        /// <summary>
        /// Snapshots are kept in Session under a fixed key, indexed by visible row; each row holds
        /// [0] AbilityLevel and [1] AbilityComment.
        /// </summary>
        protected Dictionary<int, List<FieldChange>> GridRowFields
        {
            get
            {
                // Created on first read, so assigning null is enough to reset the snapshots.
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

        protected void Page_Load(object sender, EventArgs e)
        {
            if (! IsPostBack)
            {
                // A first, non-postback load drops snapshots left from an earlier visit.
                this.GridRowFields = null;
            }
        }

        protected void GridAbilities_CustomCallback(object sender, ASPxGridViewCustomCallbackEventArgs e)
        {
            string saveResult = string.Empty;
            try
            {
                // The callback argument is a JSON object. A GridAction name that Enum.Parse cannot
                // read throws, and the catch below turns that into the error response.
                Dictionary<string, object> parameters = JsonConvert.DeserializeObject<Dictionary<string, object>>((e.Parameters).IToString());
                PortalMyDetailsUctrl.GridActionEnum gridAction =
                    (PortalMyDetailsUctrl.GridActionEnum)Enum.Parse(typeof(PortalMyDetailsUctrl.GridActionEnum),
                                                                 (parameters["GridAction"]).IToString("0"));
                switch (gridAction)
                {
                    case PortalMyDetailsUctrl.GridActionEnum.EditMode:
                        // Unlike the consents grid, edit mode does not rebind first, so the
                        // existing snapshots are used as they are.
                        SetAllControlsEnabled(true);

                        break;
                    // Cancel goes through SetAllControlsEnabled(false), which rebinds the grid
                    // rather than disabling each editor, so unsaved edits are thrown away.
                    case PortalMyDetailsUctrl.GridActionEnum.Cancel:
                        //reset editting
                        SetAllControlsEnabled(false);
                        break;
                    case PortalMyDetailsUctrl.GridActionEnum.Save:
                        saveResult = Save();
                        break;
                }
            }
            catch (Exception ex)
            {
                // A failure in any action is logged for the current user and page, and the client
                // gets the JSON error string in cpResponse instead of a save result.
                ExceptionManager.AddExceptionLog(PageManager.GetCurrentPageName(), ex, SynComPortSessionManager.Model.CurrentLoggedInUserID,
                   Request.UserAgent, false);
                saveResult = MyDetailsManager.SetSaveJSONError();
            }
            finally
            {
                ((ASPxGridView)sender).JSProperties["cpResponse"]  = saveResult;
            }
        }

        /// <summary>
        /// Enabling walks the visible rows and switches on each row's level editor and memo.
        /// Disabling only rebinds, which also rebuilds the snapshots through DataBound.
        /// </summary>
        private void SetAllControlsEnabled(bool setEnabledFlag)
        {
            ASPxGridView grid = GridAbilities;
            if (!setEnabledFlag)
            {
                BindGrid();
                return;
            }
            // Only visible rows are touched, matching the keys SetFieldChangesListData uses.
            int rows=grid.VisibleRowCount;
            for (int i = 0; i < rows; i++)
            {
                // An empty list is added for a missing row so later lookups by index find it. Save
                // still expects entries [0] and [1], which only SetFieldChangesListData adds.
                if (!this.GridRowFields.ContainsKey(i))
                {
                    this.GridRowFields.Add(i, new List<FieldChange>());
                }
                MultiView viewGridAbilities = (MultiView)grid.FindRowTemplateControl(i, "viewGridAbilities");
                // The active view picks the editor for the level: 0 checkbox, 1 combo box, 2 text
                // box, 3 spin edit. Only that editor is enabled.
                if (viewGridAbilities.ActiveViewIndex == 0)
                {
                    QUATAVIOAspxCheckBox checkboxAbilitiesAbilityLevel = viewGridAbilities.FindControl("checkboxAbilitiesAbilityLevel") as QUATAVIOAspxCheckBox;
                    checkboxAbilitiesAbilityLevel.ClientEnabled = setEnabledFlag;
                }
                else if (viewGridAbilities.ActiveViewIndex == 1)
                {
                    QUATAVIOComboBox comboboxAbilitiesAbilityLevel = viewGridAbilities.FindControl("comboboxAbilitiesAbilityLevel") as QUATAVIOComboBox;
                    comboboxAbilitiesAbilityLevel.ClientEnabled = setEnabledFlag;
                }
                else if (viewGridAbilities.ActiveViewIndex == 2)
                {
                    QUATAVIOAspxTextBox texboxAbilitiesAbilityLevel = viewGridAbilities.FindControl("texboxAbilitiesAbilityLevel") as QUATAVIOAspxTextBox;
                    texboxAbilitiesAbilityLevel.ClientEnabled = setEnabledFlag;
                }
                else if (viewGridAbilities.ActiveViewIndex == 3)
                {
                    QUATAVIOAspxSpinEdit spineditAbilitiesAbilityLevel = viewGridAbilities.FindControl("spineditAbilitiesAbilityLevel") as QUATAVIOAspxSpinEdit;
                    spineditAbilitiesAbilityLevel.ClientEnabled = setEnabledFlag;
                }
                // The comment memo sits outside the MultiView and is switched for every row,
                // whichever level editor is active.
                QUATAVIOAspxMemo memoAbilitiesAbilityComment = grid.FindRowTemplateControl(i, "memoAbilitiesAbilityComment") as QUATAVIOAspxMemo;
                memoAbilitiesAbilityComment.ClientEnabled = setEnabledFlag;
            }
        }

        /// <summary>
        /// Every row's fields are sent to SaveGridView, not just changed ones; the action types set
        /// here tell which need writing. The grid is rebound afterwards so the snapshots are
        /// rebuilt.
        /// </summary>
        private string Save()
        {
            List<FieldChange> editedFieldList = new List<FieldChange>();
            int rows = GridAbilities.VisibleRowCount;
            for (int i = 0; i < rows; i++)
            {
                // Seq stays 0 when the active view is none of 0 to 3. Then the action type stays
                // None and the row is sent without any new field.
                int seq = 0;
                
                // Indexing throws if the row has no snapshot, and the callback then returns the
                // error response without saving any row.
                List<FieldChange> gridRowValues = this.GridRowFields[i];

                MultiView viewGridAbilities = GridAbilities.FindRowTemplateControl(i, "viewGridAbilities") as MultiView;
                QUATAVIOAspxMemo memoAbilitiesAbilityComment = (QUATAVIOAspxMemo)GridAbilities.FindRowTemplateControl(i, "memoAbilitiesAbilityComment");

                //to decide whether to add the new record into database
                PortalGlobal.FieldActionTypeEnum actionType = PortalGlobal.FieldActionTypeEnum.None;
                
                if (viewGridAbilities.ActiveViewIndex == 0)
                {
                    QUATAVIOAspxCheckBox checkboxAbilitiesAbilityLevel = (QUATAVIOAspxCheckBox)viewGridAbilities.FindControl("checkboxAbilitiesAbilityLevel");
                    // Only the action type returned for the level is kept. The comment's action
                    // type is stored on its own FieldChange but takes no part in the insert
                    // decision below.
                    actionType = gridRowValues[0].SetActionType(checkboxAbilitiesAbilityLevel.Checked);
                    FieldChange commentField = gridRowValues[1];
                    commentField.SetActionType(memoAbilitiesAbilityComment.Text);

                    // The comment field carries the row's Seq, the same value the level field got
                    // in SetFieldChangesListData.
                    seq = commentField.Seq;
                }
                else if (viewGridAbilities.ActiveViewIndex == 1)
                {
                    QUATAVIOComboBox comboboxAbilitiesAbilityLevel = (QUATAVIOComboBox)viewGridAbilities.FindControl("comboboxAbilitiesAbilityLevel");
                    actionType = gridRowValues[0].SetActionType(comboboxAbilitiesAbilityLevel.SelectedValue.IToString(""));
                    FieldChange commentField = gridRowValues[1];
                    commentField.SetActionType(memoAbilitiesAbilityComment.Text);

                    seq = commentField.Seq;
                }
                else if (viewGridAbilities.ActiveViewIndex == 2)
                {
                    QUATAVIOAspxTextBox texboxAbilitiesAbilityLevel = (QUATAVIOAspxTextBox)viewGridAbilities.FindControl("texboxAbilitiesAbilityLevel");
                    actionType = gridRowValues[0].SetActionType(texboxAbilitiesAbilityLevel.Text);
                    FieldChange commentField = gridRowValues[1];
                    commentField.SetActionType(memoAbilitiesAbilityComment.Text);

                    seq = commentField.Seq;
                }
                else if (viewGridAbilities.ActiveViewIndex == 3)
                {
                    QUATAVIOAspxSpinEdit spineditAbilitiesAbilityLevel = (QUATAVIOAspxSpinEdit)viewGridAbilities.FindControl("spineditAbilitiesAbilityLevel");
                    // The spin edit's Text is used rather than a number, so the level is compared
                    // as a string here, as it is for the text box.
                    actionType = gridRowValues[0].SetActionType(spineditAbilitiesAbilityLevel.Text);
                    FieldChange commentField = gridRowValues[1];
                    commentField.SetActionType(memoAbilitiesAbilityComment.Text);

                    seq = commentField.Seq;
                }

                // A new record gets its AbilityTypeCode only when it is an insert and the level or
                // the comment differs from what was stored.
                bool isDataUpdated = (actionType == PortalGlobal.FieldActionTypeEnum.Insert);
                // NewValue and CurrentValue were filled in by the SetActionType calls above.
                bool isLevelModified
                    = (gridRowValues[0].NewValue != gridRowValues[0].CurrentValue);
                bool isCommentModified
                    = (gridRowValues[1].NewValue != gridRowValues[1].CurrentValue);
                if (isDataUpdated && (isLevelModified || isCommentModified))
                {
                    HiddenField hiddenfieldAbilitiesAbilityTypeCode = GridAbilities.FindRowTemplateControl(i, "hiddenfieldAbilitiesAbilityTypeCode") as HiddenField;
                    // The type code is appended to the row's own snapshot list. The rebind after
                    // saving clears that list back to its two entries.
                    gridRowValues.Add(AddNewlyCreatedRowField("AbilityTypeCode", TABLE_NAME, seq, hiddenfieldAbilitiesAbilityTypeCode.Value.IToString()));
                }
                // Unchanged rows are sent too; their action types tell SaveGridView to skip them.
                editedFieldList.AddRange(gridRowValues);
            }
            // The string returned by SaveGridView is what the callback puts in cpResponse.
            string returnString =  SaveGridView(editedFieldList, false);
            // Rebinding fires DataBound, so the snapshots are rebuilt from the data as it is after
            // the save.
            BindGrid();
            return returnString;
        }

        /// <summary>
        /// The list for each visible index is reused, cleared and refilled, so AbilityLevel always
        /// sits at [0] and AbilityComment at [1]. Keys beyond the current row count are left in
        /// place.
        /// </summary>
        private void SetFieldChangesListData()
        {
            int rows = GridAbilities.VisibleRowCount;
            for (int i = 0; i < rows; i++)
            {
                // GetRowValues returns the five fields in the order they are named, which the
                // indexes below rely on.
                object[] rowValues = (object[])GridAbilities.GetRowValues(i, "Seq", "AbilitySeq", "AbilityLevel", "AbilityComment", "RelatedXfriCommunityDetailSeq");
                int seq = rowValues[0].IToInt();
                // Prefixes are removed before the ability code is converted to a number; anything
                // that is not a number becomes 0.
                int abilityCode = MyDetailsManager.GetDataBaseValueWithoutPrefixes(rowValues[1]).IToInt(0);
                // A null related detail Seq stays null instead of becoming 0.
                int? relatedXfriCommunityDetailSeq = rowValues[4].IToInt((int?)null);

                if (!this.GridRowFields.ContainsKey(i))
                {
                    this.GridRowFields.Add(i, new List<FieldChange>());
                }
                var gridRows = this.GridRowFields[i];
                gridRows.Clear();
                // Both fields carry the same Seq, ability code and related Seq, which tie them to
                // one database row.
                gridRows.Add(AddRowFieldData("AbilityLevel", TABLE_NAME, seq, rowValues[2], abilityCode, relatedXfriCommunityDetailSeq));
                gridRows.Add(AddRowFieldData("AbilityComment", TABLE_NAME, seq, rowValues[3], abilityCode, relatedXfriCommunityDetailSeq));
            }
        }

        /// <summary>
        /// Runs after every DataBind, whether from BindGrid, a cancel or a save.
        /// </summary>
        protected void GridAbilities_DataBound(object sender, EventArgs e)
        {
            SetFieldChangesListData();
        }

        /// <summary>
        /// If no table was supplied, the grid binds to whatever source it already has.
        /// </summary>
        public void BindGrid()
        {
            if (this.DataSource != null)
            {
                this.GridAbilities.DataSource = this.DataSource;
            }
            this.GridAbilities.DataBind();
        }

        /// <summary>
        /// Clearing DataSourceID keeps the declared source from replacing the supplied table when
        /// BindGrid runs.
        /// </summary>
        public void SetGridDataSource(System.Data.DataTable dt)
        {
            this.DataSource = dt;
            this.GridAbilities.DataSourceID = null;
        }

        /// <summary>
        /// Read when each row's combo box loads, so it has to be set before the grid binds.
        /// </summary>
        public void SetLookupSkillLevelDataSource(System.Data.DataTable dt)
        {
            this.LookupSkillLevelDataTable = dt;
        }

        /// <summary>
        /// The skill-level list comes from SetLookupSkillLevelDataSource. If it was not set, the
        /// combo box keeps its declared data source.
        /// </summary>
        protected void comboboxAbilitiesAbilityLevel_Load(object sender, EventArgs e)
        {
            // Runs for each row's combo box, so every row gets the same lookup table.
            ASPxComboBox comboboxAbilitiesAbilityLevel = sender as ASPxComboBox;
            if (this.LookupSkillLevelDataTable != null)
            {
                comboboxAbilitiesAbilityLevel.DataSource = this.LookupSkillLevelDataTable;
                comboboxAbilitiesAbilityLevel.DataSourceID = null;
            }
        }

        #region Constructor
        public UCtrlGridAbilities()
        {
            
        }
        #endregion
    }

}
