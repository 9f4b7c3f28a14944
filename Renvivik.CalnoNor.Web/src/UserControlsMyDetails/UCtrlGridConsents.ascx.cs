/*
 * Lets the user view and edit consent rows in a DevExpress grid, with one active-flag checkbox per
 * row. Each DataBind fills a session-held list of field changes for every visible row. Client
 * callbacks switch the grid into edit mode, cancel, or save. On save the checkbox states are
 * compared with those lists to build the changes passed to SaveGridView, and the result goes back
 * to the browser in cpResponse. While rows render, a heading placeholder is shown before the first
 * given and the first not-given consent.
 */
using System;
using System.Collections.Generic;
using System.Data;
using QUATAVIO.WebControls;
using Renvivik.Extensions;
using DevExpress.Web;
using Renvivik.Common.SynComPort;
using Renvivik.CalnoNor.Manager;
using Renvivik.Utilities;
using System.Web.UI.WebControls;
using Newtonsoft.Json;

namespace Renvivik.CalnoNor.Web.UserControlsMyDetails
{
    public partial class UCtrlGridConsents : PortalMyDetailsUctrl
    {
        #region private constants
        /// <summary>
        /// Table name stamped on every field change built from bound rows in
        /// SetFieldChangesListData.
        /// </summary>
        private const string TABLE_NAME = "Consent";
        /// <summary>
        /// Session key for the per-row field-change lists; every instance of this control in one
        /// session shares it.
        /// </summary>
        private const string GRIDROWFIELDS_KEY = "UCtrlGridConsents_gridRowFields";
        #endregion

        #region private variables
        /// <summary>
        /// Caption overrides set through SetGeneralConsentsCaptions and applied by the literals'
        /// Load handlers; while empty, the markup text is kept.
        /// </summary>
        private string _activeConsentCaption = string.Empty;
        private string _inactiveConsentCaption = string.Empty;
        #endregion

        #region Constructor
        
        public UCtrlGridConsents()
        {
            
        }
        #endregion

        #region Session Data

        /// <summary>
        /// Field-change lists keyed by visible row index, kept in session so lists built when the
        /// grid binds still exist when a later save callback reads them. The getter creates an
        /// empty dictionary when none is stored, so assigning null simply clears the lists.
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
        /// <summary>
        /// Record whether the given and not-given heading placeholders have been placed during the
        /// current render pass; both are reset when row 0 renders.
        /// </summary>
        protected bool IsPlaceholderConsentGivenShownFlag { get; set; }
        protected bool IsPlaceholderConsentNotGivenShownFlag { get; set; }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Only a first load drops lists left from an earlier visit; callbacks are postbacks
            // and keep them.
            if (!this.Page.IsPostBack)
            {
                this.GridRowFields = null;
            }
        }

        protected void GridConsentGiven_CustomCallback(object sender, ASPxGridViewCustomCallbackEventArgs e)
        {
            // Stays empty for EditMode and Cancel; whatever it holds is sent to the client as
            // cpResponse in the finally block, even after an error.
            string saveResult = string.Empty;
            try
            {
                // The client sends a JSON object whose GridAction entry names the action to run.
                Dictionary<string, object> parameters = JsonConvert.DeserializeObject<Dictionary<string, object>>((e.Parameters).IToString());
                PortalMyDetailsUctrl.GridActionEnum gridAction =
                    (PortalMyDetailsUctrl.GridActionEnum) Enum.Parse(typeof (PortalMyDetailsUctrl.GridActionEnum),
                                                                 (parameters["GridAction"]).IToString("0"));

                switch (gridAction)
                {
                    case PortalMyDetailsUctrl.GridActionEnum.EditMode:
                        // Rebinding rebuilds the session field lists through DataBound before the
                        // checkboxes are enabled.
                        GridConsentGiven.DataBind();
                        SetAllControlsEnabled(true);
                        break;
                    case PortalMyDetailsUctrl.GridActionEnum.Cancel:
                        //reset editting
                        SetAllControlsEnabled(false);
                        break;
                    case PortalMyDetailsUctrl.GridActionEnum.Save:
                        //Save changes data
                        saveResult = Save();
                        // Clearing first and then rebinding makes DataBound rebuild the lists from
                        // the saved data.
                        this.GridRowFields = null;
                        GridConsentGiven.DataBind();
                        
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged with the current user and browser, and the client receives
                // MyDetailsManager's error JSON instead of a save result.
                ExceptionManager.AddExceptionLog(PageManager.GetCurrentPageName(), ex, SynComPortSessionManager.Model.CurrentLoggedInUserID,
                   Request.UserAgent, false);
                saveResult = (MyDetailsManager.SetSaveJSONError());
            }
            finally
            {
                ((ASPxGridView)sender).JSProperties["cpResponse"] = saveResult;
            }
        }

        /// <summary>
        /// Needs GridRowFields[i] for every visible row, with ActiveFlag at index 0 and
        /// ModifiedDate at index 1, as SetFieldChangesListData lays them out; an index that is
        /// absent throws.
        /// </summary>
        private string Save()
        {
            int rows = GridConsentGiven.VisibleRowCount;
            List<FieldChange> editedFieldList = new List<FieldChange>();
            for (int i = 0; i < rows; i++)
            {
                List<FieldChange> fcl = this.GridRowFields[i];
                FieldChange fc = fcl[0];

                ASPxCheckBox activeFlag = GridConsentGiven.FindRowTemplateControl(i, "checkboxConsentGivenActiveFlag") as ASPxCheckBox;
                fc.SetActionType(activeFlag.Checked);
                string tableName = fc.TableName;
                int seq = fc.Seq;

                // A newly inserted, ticked consent also needs its code, given date, modified date
                // and the giving user, with both dates taken from the same moment.
                if (fc.ActionType == PortalGlobal.FieldActionTypeEnum.Insert && activeFlag.Checked)
                {
                    fc.CurrentValue = string.Empty;

                    HiddenField hiddenfieldConsentGivenConsentCode = GridConsentGiven.FindRowTemplateControl(i, "hiddenfieldConsentGivenConsentCode") as HiddenField;

                    DateTime now = DateTime.Now;

                    fcl.Add(AddNewlyCreatedRowField("ConsentCode", tableName, seq, hiddenfieldConsentGivenConsentCode.Value));

                    fcl.Add(AddNewlyCreatedRowField("ConsentGivenDate", tableName, seq, now));
                    fcl.Add(AddNewlyCreatedRowField("ModifiedDate", tableName, seq, now));
                    fcl.Add(AddNewlyCreatedRowField("ConsentGivenBy", tableName, seq, SynComPortSessionManager.Model.CurrentLoggedInUserID));
                    editedFieldList.AddRange(fcl);
                }
                else
                {
                    // Both values are compared as booleans turned back into strings, with prefixes
                    // stripped from the stored value. Only a flip stamps ModifiedDate with the
                    // current time and sends the row's fields, so unchanged rows are left out.
                    var tmp1 = fc.NewValue.IToBool().IToString();
                    var tmp2 = MyDetailsManager.GetCurrentValueWithoutPrefixes(fc.CurrentValue).IToBool().IToString();
                    if (tmp1 != tmp2)
                    {
                        //New value, set modified date
                        fcl[1].SetActionType(DateTime.Now);
                        editedFieldList.AddRange(fcl);
                    }

                }
            }
            
            // When no row changed, an empty list is still passed to SaveGridView.
            return SaveGridView(editedFieldList, true);
        }

        /// <summary>
        /// Disabling needs no per-row work because a rebind renders the checkboxes read-only again;
        /// enabling switches each row's checkbox on in the browser.
        /// </summary>
        private void SetAllControlsEnabled(bool setEnabledFlag)
        {
            ASPxGridView grid = GridConsentGiven;
            if (!setEnabledFlag)
            {
                //Databind will set all the fields to readonly
                grid.DataBind();
                return;
            }
            int rows = GridConsentGiven.VisibleRowCount;
            for (int i = 0; i < rows; i++)
            {
                ASPxCheckBox checkboxConsentGivenActiveFlag = grid.FindRowTemplateControl(i, "checkboxConsentGivenActiveFlag") as ASPxCheckBox;
                checkboxConsentGivenActiveFlag.ClientEnabled = setEnabledFlag;
            }
        }

        protected void GridConsentGiven_HtmlRowPrepared(object sender, ASPxGridViewTableRowEventArgs e)
        {
            if (e.RowType == DevExpress.Web.GridViewRowType.Data)
            {
                int visibleIndex = e.VisibleIndex;
                var row = (DataRowView)GridConsentGiven.GetRow(visibleIndex);

                QUATAVIOAspxCheckBox flag = GridConsentGiven.FindRowTemplateControl(visibleIndex, "checkboxConsentGivenActiveFlag") as QUATAVIOAspxCheckBox;

                // The stored ActiveFlag may carry prefixes, which are stripped before it is
                // converted to a boolean.
                bool flagValue = GetCurrentValueWithoutPrefixes(row["ActiveFlag"]).IToBool();

                // Row 0 starts a new render pass, so headings from the previous pass are
                // forgotten.
                if (visibleIndex == 0)
                {
                    this.IsPlaceholderConsentGivenShownFlag = false;
                    this.IsPlaceholderConsentNotGivenShownFlag = false;
                }
                // With flags true, true, false, false, the given heading appears on row 0 and the
                // not-given heading on row 2; rows 1 and 3 get none.
                if (!this.IsPlaceholderConsentGivenShownFlag & flagValue)
                {
                    PlaceHolder givePlaceholder = GridConsentGiven.FindRowTemplateControl(visibleIndex, "placeholderGiveConsent") as PlaceHolder;
                    givePlaceholder.Visible = true;
                    this.IsPlaceholderConsentGivenShownFlag = true;
                }
                else if (!(IsPlaceholderConsentNotGivenShownFlag) && !flagValue)
                {
                    PlaceHolder noPlaceholder = GridConsentGiven.FindRowTemplateControl(visibleIndex, "placeholderNotGiveConsent") as PlaceHolder;
                    noPlaceholder.Visible = true;

                    this.IsPlaceholderConsentNotGivenShownFlag = true;
                }

            }
        }

        private void SetFieldChangesListData()
        {
            int rows = GridConsentGiven.VisibleRowCount;
            for (int i = 0; i < rows; i++)
            {
                object[] rowValues = (object[])GridConsentGiven.GetRowValues(i, "Seq", "ConsentSeq", "ActiveFlag", "ModifiedDate", "RelatedXfriCommunityDetailSeq");
                int seq = rowValues[0].IToInt();
                int? relatedXfriCommunityDetailSeq = rowValues[4].IToInt((int?)null);

                // Lists are keyed by position, so a rebind reuses them, and clearing keeps fields
                // from piling up across binds.
                if (!this.GridRowFields.ContainsKey(i))
                {
                    this.GridRowFields.Add(i, new List<FieldChange>());
                }
                var gridRows = this.GridRowFields[i];
                gridRows.Clear();

                // A missing ConsentSeq becomes consent code 0, while a missing related sequence
                // stays null.
                int consentCode = rowValues[1].IToInt(0);
                // The insertion order fixes the indexes Save relies on: ActiveFlag first,
                // ModifiedDate second.
                gridRows.Add(AddRowFieldData("ActiveFlag", TABLE_NAME, seq, rowValues[2], consentCode, relatedXfriCommunityDetailSeq));
                gridRows.Add(AddRowFieldData("ModifiedDate", TABLE_NAME, seq, rowValues[3], consentCode, relatedXfriCommunityDetailSeq));
            }
        }

        protected void GridConsentGiven_AfterPerformCallback(object sender, ASPxGridViewAfterPerformCallbackEventArgs e)
        {

        }

        protected void GridConsentGiven_DataBound(object sender, EventArgs e)
        {
            // Each DataBind ends here, so the session lists always follow the rows just bound.
            SetFieldChangesListData();
        }

        public void SetGridDataSource(System.Data.DataTable dt)
        {
            this.DataSource = dt;
            // Clearing DataSourceID stops the grid from using a declarative source, so BindGrid
            // can assign the stored table.
            this.GridConsentGiven.DataSourceID = null;
        }

        public void BindGrid()
        {
            // With no stored table, the grid binds with whatever source it already has.
            if (this.DataSource != null)
            {
                this.GridConsentGiven.DataSource = this.DataSource;
            }
            this.GridConsentGiven.DataBind();

        }

        /// <summary>
        /// Takes effect only if called before the literals' Load events fire.
        /// </summary>
        public void SetGeneralConsentsCaptions(string activeString, string inactiveString)
        {
            this._activeConsentCaption = activeString;
            this._inactiveConsentCaption = inactiveString;
        }

        protected void literalConsentActive_Load(object sender, EventArgs e)
        {
            if (!StringX.IIsNullOrEmpty(this._activeConsentCaption, true))
            {
                ((Literal)sender).Text = this._activeConsentCaption;
            }
        }

        protected void literalConsentInactive_Load(object sender, EventArgs e)
        {
            if (!StringX.IIsNullOrEmpty(this._inactiveConsentCaption, true))
            {
                ((Literal)sender).Text = this._inactiveConsentCaption;
            }
        }

        protected void checkboxConsentGivenActiveFlag_Init(object sender, EventArgs e)
        {
            // In read-only mode the checkbox's client Init and CheckedChanged handlers are
            // removed, so no browser-side script runs for it.
            if (this.IsReadOnly)
            {
                ASPxCheckBox ASPxCheckBoxConsentGivenActiveFlag = (ASPxCheckBox)sender;
                ASPxCheckBoxConsentGivenActiveFlag.ClientSideEvents.Init = null;
                ASPxCheckBoxConsentGivenActiveFlag.ClientSideEvents.CheckedChanged = null;
            }
        }
    }


}
