// -----------------------------------------------------------------------
// UCtrlActionCentreTabbedInterface.ascx.cs
// -----------------------------------------------------------------------
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Renvivik.CalnoNor.Manager;

using QUATAVIO.WebControls;
using DevExpress.Web;

using Renvivik.Common.SynComPort;
using Renvivik.Extensions;

using DevExpress.Web.ASPxTreeList;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Drawing;

using Renvivik.Common;

namespace Renvivik.CalnoNor.Web.UserControlsActionCentre
{
    public partial class UCtrlActionCentreTabbedInterface : System.Web.UI.UserControl
    {
        /// <summary>
        /// Message type codes that get a Fields Changed tab. SetTabs checks this array to decide
        /// whether the tab is visible, and the details callback checks it to decide whether to bind
        /// the grid. The Contains test is exact and case-sensitive, so a code must match one of
        /// these strings character for character.
        /// </summary>
        string[] fieldsChangedTabMessageCode = new string[] { "STUTRFRSPCONT_T", "PORTAL_T", "WSCOMDET_T", "STUTRFRSPSTU_T" };

        #region properties
        /// <summary>
        /// Backing field for MessageStyle. The getter overwrites it on every read, so a value
        /// stored through the setter is never what a later read returns.
        /// </summary>
        private string _messageStyle;
        /// <summary>
        /// Style markup that SetDetailsAndDescriptionTabs inserts straight after the opening html
        /// tag of an HTML message body.
        /// </summary>
        private string MessageStyle
        {
            get
            {
                // Fetched from ActionCentreManager on each read rather than kept from an earlier
                // read, so every access costs a manager call.
                _messageStyle = ActionCentreManager.GetActionMessageDescriptionStyle();
                return _messageStyle;
            }
            set { _messageStyle = value; }
        }
        #endregion

        #region Events
        /// <summary>
        /// Left empty. All binding happens in the callback handlers below, so a plain page load
        /// shows only what the markup declares.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
        }



        /// <summary>
        /// Binds the dependency grid for a task, puts the row count into the Dependencies tab
        /// caption, and disables the Advanced tab's start and complete buttons when any dependency
        /// row is visible. A taskID of zero or less does nothing, so the grid, the caption and the
        /// buttons keep their earlier state.
        /// </summary>
        private void BindDependenciesTabGridView(int taskID)
        {
            if (taskID > 0)
            {
                DataTable dependencies = ActionCentreManager.GetDependentTasks(taskID);
                gridviewTaskDependencies.DataSource = dependencies;
                gridviewTaskDependencies.DataBind();

                // Caption example: three dependent rows give "Dependencies (3)", and no rows leave
                // plain "Dependencies".
                string tabText = "Dependencies";
                if (dependencies.Rows.Count > 0)
                {
                    tabText = "Dependencies (" + dependencies.Rows.Count + ")";
                }
                // In the details callback this runs after BindAdvancedTab, so it overrides the
                // enabled state BindAdvancedTab chose for both buttons. A task with any dependency
                // can therefore be neither started nor completed from this view.
                if (gridviewTaskDependencies.VisibleRowCount > 0) { btnAdvancedStart.Enabled = btnAdvancedComplete.Enabled = false; }
                // The tab is found by its name, not its text, because the text changes with the
                // count.
                pageControlActionDetail.TabPages.FindByName("Dependencies").Text = tabText;
            }
        }

        /// <summary>
        /// Binds the fields-changed grid for an action message, writes the row count into the tab
        /// caption, appends the community members to the applies-to list, and enables the panel
        /// only when there are changes and no dependencies. The details callback always passes
        /// false for showMatchedValues; gridviewFieldsChanged_CustomCallback passes the flag the
        /// client sends.
        /// </summary>
        private void BindFieldsChangedTabGridView(int actionMessageSeq, bool showMatchedValues)
        {
            DataTable fieldsChanged = ActionCentreManager.GetFieldsChangedForTasks(actionMessageSeq, showMatchedValues);
            gridviewFieldsChanged.DataSource = fieldsChanged;
            gridviewFieldsChanged.DataBind();

            string tabText = "Fields Changed";
            if (fieldsChanged.Rows.Count > 0)
            {
                // Caption example: five changed fields give "Fields Changed (5)".
                tabText = "Fields Changed (" + fieldsChanged.Rows.Count + ")";
            }
            pageControlActionDetail.TabPages.FindByName("FieldsChanged").Text = tabText;

            //workflow/community
            BindFieldsChangedCommunityMembers(actionMessageSeq);

            // Reads the dependency grid as it stands in this request. In the details callback that
            // grid is bound just before this method, so a task with dependencies leaves the panel
            // disabled. This overrides the Enabled value SetTabs gave the same panel earlier in
            // the callback.
            pnlActionMessageFieldsChanged.Enabled = (gridviewFieldsChanged.VisibleRowCount > 0 && gridviewTaskDependencies.VisibleRowCount == 0);

        }
        /// <summary>
        /// Appends one entry per community member to txtChangesApplyTo. The list is never cleared
        /// here, so repeated calls in one request add the same members again.
        /// </summary>
        private void BindFieldsChangedCommunityMembers(int actionMessageSeq)
        {
            DataTable communityMembers = ActionCentreManager.GetFieldsChangedCommunityMembers(actionMessageSeq);
            if (communityMembers.Rows.Count > 0)
            {
                foreach (DataRow val in communityMembers.Rows)
                {
                    // Entry text example: a row whose MailNamePrimaryPreferred is "X" and whose ID
                    // is 42 produces "X ( ID 42)".
                    txtChangesApplyTo.Items.Add(new ListEditItem(val["MailNamePrimaryPreferred"] + " ( ID " + val["ID"] + ")"));
                }
            }
        }

        /// <summary>
        /// Formats cells of the dependency grid. The subscriber-type column gets an icon through
        /// SetSubscriberType, and both date columns are replaced by relative time text. All other
        /// columns render unchanged.
        /// </summary>
        protected void gridviewTaskDependencies_HtmlDataCellPrepared(object sender, ASPxGridViewTableDataCellEventArgs e)
        {
            switch (e.DataColumn.Name)
            {
                case "DependenciesSubscriberTypeIcon":
                    SetSubscriberType(gridviewTaskDependencies, e);
                    break;

                case "CreatedDateTime":
                case "ActionedDateTime":
                    e.Cell.Text = SetTimeSinceString(e.CellValue);
                    break;

                default:
                    break;
            }
        }
        /// <summary>
        /// Sets the icon image for subscriberType icon of an action message.
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="e"></param>
        private void SetSubscriberType(ASPxGridView grid, ASPxGridViewTableDataCellEventArgs e)
        {
            // Used by both the dependency grid and the related-tasks grid. Any column whose name
            // is not the dependency icon column is looked up with the related-tasks image ID, so
            // the template controls in the markup must carry exactly these two IDs.
            string imageIDName = e.DataColumn.Name == "DependenciesSubscriberTypeIcon" ? "imageDependenciesSubscribeTypeIcon" : "imageRelatedTasksSubscribeTypeIcon";

            System.Web.UI.WebControls.Image image = grid.FindRowCellTemplateControl(e.VisibleIndex, e.DataColumn, imageIDName) as System.Web.UI.WebControls.Image;

            // Task and Workflow share the task icon. Any other value, including empty, leaves
            // imageFile empty, and the image is left untouched.
            string val = e.CellValue.IToString();
            string imageFile = string.Empty;
            switch (val)
            {
                case "Task":
                    imageFile = "task16";
                    break;
                case "Info":
                    imageFile = "info16";
                    break;
                case "Alert":
                    imageFile = "alert16";
                    break;
                case "Workflow":
                    imageFile = "task16";
                    break;
            }

            if (imageFile != string.Empty)
            {
                // Example: "Alert" gives "~/Images/ActionCentre/alert16.bmp". The raw type string
                // is also used as the tooltip, the alt text and the CSS class, so the styling can
                // vary by type.
                image.ImageUrl = ("~/Images/ActionCentre/{0}.bmp").IFormat(imageFile);
                image.ToolTip = val;
                image.AlternateText = val;
                image.CssClass = val;
            }
        }

        /// <summary>
        /// Returns an empty string for DBNull. Any other value must be a DateTime, because the cast
        /// throws for other types.
        /// </summary>
        private string SetTimeSinceString(object val)
        {
            if (val == DBNull.Value) { return string.Empty; }

            return ((DateTime)val).IToTimeSinceString(true);
        }

        /// <summary>
        /// Replaces the text of any column whose name contains "Accept" or "Reject" with a checkbox
        /// wired to a client-side toggle. The Accept test comes first, so a column name containing
        /// both words gets only the Accept checkbox.
        /// </summary>
        protected void gridviewFieldsChanged_HtmlDataCellPrepared(object sender, DevExpress.Web.ASPxGridViewTableDataCellEventArgs e)
        {
            if (e.DataColumn.Name.Contains("Accept"))
            {
                //Accept
                QUATAVIOAspxCheckBox quatavioCheckBoxAccept = new QUATAVIOAspxCheckBox();
                // ID and ClientInstanceName are both built from the cell value joined with "_",
                // and ClientIDMode is Static so the rendered ID is exactly this string. Cell
                // values must therefore differ between rows for the IDs to stay unique on the
                // page.
                quatavioCheckBoxAccept.ID = "CheckBoxAccept_{0}".IFormat(e.CellValue.IToString("_"));
                quatavioCheckBoxAccept.ClientIDMode = ClientIDMode.Static;
                quatavioCheckBoxAccept.ClientInstanceName = "CheckBoxAccept_{0}".IFormat(e.CellValue.IToString("_"));
                quatavioCheckBoxAccept.CssClass = "refAccept";
                quatavioCheckBoxAccept.CheckBoxStyle.HorizontalAlign = HorizontalAlign.Center;
                // Accept and Reject checkboxes call the same client function. They differ in their
                // ID prefix, their CSS class (refAccept versus refReject) and their checked image.
                quatavioCheckBoxAccept.ClientSideEvents.CheckedChanged = "function(s,e){_Syn.ActionCentreMaint.FieldsChangedToggleSelection(s,e);}";
                quatavioCheckBoxAccept.CheckedImage.Url = "~/Images/ActionCentre/QUATAVIOTick.png";
                quatavioCheckBoxAccept.CheckedImage.Width = 16;
                quatavioCheckBoxAccept.CheckedImage.Height = 16;
                // The cell text is cleared so that only the checkbox renders in the cell.
                e.Cell.Text = string.Empty;
                e.Cell.Controls.Add(quatavioCheckBoxAccept);
            }
            else if (e.DataColumn.Name.Contains("Reject"))
            {
                //Reject
                QUATAVIOAspxCheckBox quatavioCheckBoxReject = new QUATAVIOAspxCheckBox();
                quatavioCheckBoxReject.ID = "CheckBoxReject_{0}".IFormat(e.CellValue.IToString("_"));
                quatavioCheckBoxReject.ClientIDMode = ClientIDMode.Static;
                quatavioCheckBoxReject.ClientInstanceName = "CheckBoxReject_{0}".IFormat(e.CellValue.IToString("_"));
                quatavioCheckBoxReject.CssClass = "refReject";
                quatavioCheckBoxReject.CheckBoxStyle.HorizontalAlign = HorizontalAlign.Center;
                quatavioCheckBoxReject.ClientSideEvents.CheckedChanged = "function(s,e){_Syn.ActionCentreMaint.FieldsChangedToggleSelection(s,e);}";
                quatavioCheckBoxReject.CheckedImage.Url = "~/Images/ActionCentre/QUATAVIOCross.png";
                quatavioCheckBoxReject.CheckedImage.Width = 16;
                quatavioCheckBoxReject.CheckedImage.Height = 16;
                e.Cell.Text = string.Empty;
                e.Cell.Controls.Add(quatavioCheckBoxReject);
            }
        }

        /// <summary>
        /// Main entry point for showing a message. The client sends JSON whose
        /// ActionMessageSubscriberSeq picks a subscription of the current user, and this handler
        /// loads the details and then sets every tab, panel and button in the view. The order
        /// matters: subscribers, details and tab visibility come first, then the task-only tabs.
        /// Advanced is bound before Dependencies, and Dependencies before Fields Changed, because
        /// the later methods read the dependency grid's row count.
        /// </summary>
        protected void CallBackPanelActionMessageDetails_Callback(object sender, DevExpress.Web.CallbackEventArgsBase e)
        {
            // Parameter example: {"ActionMessageSubscriberSeq":"123"}. The handler reads no other
            // key.
            var val = e.Parameter;

            int actionMessageSeq = 0;
            int taskSeq = 0;
            int actionMessageSubscriberSeq = 0;
            string category = "";
            string subscriptionType = "";
            string messageTypeCode = "";
            string actionMessageSubscriberStatus = "";

            if (val != null)
            {
                // Values are read into a string dictionary and converted with IToInt. A null
                // parameter or one without the key leaves the whole view as it was, rather than
                // hiding the panel.
                Dictionary<string, string> values = JsonConvert.DeserializeObject<Dictionary<string, string>>(val);
                if (values.Count > 0 && values.ContainsKey("ActionMessageSubscriberSeq"))
                {
                    actionMessageSubscriberSeq = values["ActionMessageSubscriberSeq"].IToInt();

                    // The query is scoped to the user held in SynComPortSessionManager.Model, so
                    // the same subscriber sequence can yield different results for different
                    // users.
                    DataTable actionMessageDetails = ActionCentreManager.GetActionMessageDetails(SynComPortSessionManager.Model.CurrentLoggedInUserID, actionMessageSubscriberSeq, "D");

                    if (actionMessageDetails.IGotRows())
                    {
                        // MessageText is cleaned in every returned row, although only the first
                        // row is read below.
                        foreach (DataRow row in actionMessageDetails.Rows)
                        {
                            if (!row["MessageText"].ToString().IIsNullOrEmpty(true))
                            {
                                row["MessageText"] = ActionCenterHTMLUtils.CleanLegalIformation(row["MessageText"]);
                            }
                        }
                        // Only the first row drives the view. Every value below is taken from it.
                        DataRow dtRow = actionMessageDetails.Rows[0];

                        actionMessageSeq = dtRow["ActionMessageSeq"].IToInt();
                        taskSeq = dtRow["TasksSeq"].IToInt();
                        category = dtRow["Category"].IToString();
                        subscriptionType = dtRow["SubscriptionType"].IToString();
                        messageTypeCode = dtRow["MessageTypeCode"].IToString();
                        actionMessageSubscriberStatus = dtRow["ActionMessageSubscriberStatus"].IToString();

                        // Add is used when the key is absent and Set when it is present; the two
                        // custom callbacks below repeat this pattern. ActionMessageSeq is stored
                        // here so that gridviewFieldsChanged_CustomCallback can rebind that grid
                        // later without the message being reloaded.
                        if (hdnActionMessageTaskSeq.Contains("TaskSeq"))
                        {
                            hdnActionMessageTaskSeq.Set("TaskSeq", taskSeq);
                        }
                        else
                        {
                            hdnActionMessageTaskSeq.Add("TaskSeq", taskSeq);
                        }
                        hdnActionMessageTaskSeq.Set("ActionMessageSeq", actionMessageSeq);

                        // Subscribers are appended to listBoxMessageSubscribers, so this should
                        // run once per request.
                        SetSubscribers(actionMessageSeq);

                        SetDetailsAndDescriptionTabs(dtRow);

                        SetTabs(category, subscriptionType, actionMessageSeq, messageTypeCode);

                        // This comparison is case-sensitive, while SetTabs lowercases the
                        // category. A category in another case, such as "task", gets its tabs
                        // shown by SetTabs but none of the bindings or button layout in this
                        // branch.
                        if (category == "Task" || category == "Workflow")
                        {
                            BindAdvancedTab(taskSeq);
                            BindDependenciesTabGridView(taskSeq);
                            BindRelatedTasksTabGridView(taskSeq);

                            // For Workflow messages SetTabs hides the Fields Changed tab whatever
                            // the code, but the grid is still bound here when the code is in the
                            // array.
                            if (fieldsChangedTabMessageCode.Contains(messageTypeCode))
                            {
                                BindFieldsChangedTabGridView(actionMessageSeq, false);
                            }
                            if (category == "Workflow")
                            {
                                // The initial workflow tree hides all five optional columns. The
                                // client can show them later through
                                // treeListTasksWorkflow_CustomCallback.
                                BindWorkflowTabTreeView(taskSeq, false, false, false, false, false);
                            }

                            //Subject Enabled
                            if ((messageTypeCode == "USER_WorkflowTask_W" || messageTypeCode == "USER_Task_T") && (subscriptionType == "Task" || subscriptionType == "Workflow"))
                            {
                                memoActionMessageDetailDescription.Enabled = true;
                            }
                            else
                            {
                                memoActionMessageDetailDescription.Enabled = false;
                            }

                            // Task and Workflow messages show save/cancel and start/complete. The
                            // else branch shows mark-as-read instead.
                            divActionTasksSaveCancelButtons.Visible = true;
                            divMarkThisAsRead.Visible = false;
                            divAdvancedTabStartCompleteButton.Visible = true;
                        }
                        else
                        {
                            //Subject Disabled
                            memoActionMessageDetailDescription.Enabled = false;

                            divActionTasksSaveCancelButtons.Visible = false;
                            divMarkThisAsRead.Visible = true;
                            divAdvancedTabStartCompleteButton.Visible = false;

                            // Only an unread Info or Alert subscription shows a mark-read button,
                            // and only the one matching its type. Other subscription types leave
                            // both buttons as they were.
                            if (subscriptionType == "Info")
                            {
                                if (actionMessageSubscriberStatus == "Unread")
                                {
                                    buttonMarkThisInfoRead.Visible = true;
                                }
                                else
                                {
                                    buttonMarkThisInfoRead.Visible = false;
                                }
                                buttonMarkThisAlertRead.Visible = false;
                            }
                            else if (subscriptionType == "Alert")
                            {
                                if (actionMessageSubscriberStatus == "Unread")
                                {
                                    buttonMarkThisAlertRead.Visible = true;
                                }
                                else
                                {
                                    buttonMarkThisAlertRead.Visible = false;
                                }
                                buttonMarkThisInfoRead.Visible = false;
                            }
                        }

                        // Overrides the value BindAdvancedTab set from the task row. For messages
                        // without a task this is the string form of zero, the default of taskSeq.
                        lblAdvancedTabSeq.Text = taskSeq.IToString();

                        divMessagePanel.Visible = true;
                    }
                    else
                    {
                        // Reached only when the key was present but no details came back for this
                        // user.
                        divMessagePanel.Visible = false;
                    }
                }
            }
        }

        /// <summary>
        /// Fills the subscriber list with each subscriber's user name, their ID as the item value,
        /// and a 16-pixel icon for their subscription type. Items are appended without clearing the
        /// list.
        /// </summary>
        private void SetSubscribers(int actionMessageSeq)
        {
            DataTable messages = ActionCentreManager.GetActionMessageSubscribers(actionMessageSeq);
            foreach (DataRow row in messages.Rows)
            {
                string imageFileName = "";
                if (!string.IsNullOrEmpty(row["SubscriptionType"].IToString()))
                {
                    if (row["SubscriptionType"].IToString() == "Alert")
                    {
                        imageFileName = "alert";
                    }
                    else if (row["SubscriptionType"].IToString() == "Info")
                    {
                        imageFileName = "info";
                    }
                  else if (row["SubscriptionType"].IToString() == "Task" || row["SubscriptionType"].IToString() == "Workflow")
                    {
                        imageFileName = "task";
                    }
                }
                var item = new ListEditItem();
                item.Text = row["UserName"].IToString();
                item.Value = row["ID"].IToInt();
                // Example: "Info" gives "~/Images/ActionCentre/info16.bmp". An empty or unknown
                // type gives "~/Images/ActionCentre/16.bmp".
                item.ImageUrl = "~/Images/ActionCentre/" + imageFileName + "16.bmp";

                listBoxMessageSubscribers.Items.Add(item);
            }
        }

        /// <summary>
        /// Shows tabs according to the category, compared case-insensitively, and then enables the
        /// task panels according to the viewer's subscription type. Tabs are found by their
        /// displayed text, which the Bind methods later change to add counts. The details callback
        /// calls this before those Bind methods run.
        /// </summary>
        private void SetTabs(string category, string subscriptionType, int actionMessageSeq, string messageTypeCode)
        {
            DevExpress.Web.TabPage descriptionTab = pageControlActionDetail.TabPages.FindByText("Description");
            DevExpress.Web.TabPage detailTab = pageControlActionDetail.TabPages.FindByText("Detail");
            DevExpress.Web.TabPage notesTab = pageControlActionDetail.TabPages.FindByText("Notes");
            DevExpress.Web.TabPage advancedTab = pageControlActionDetail.TabPages.FindByText("Advanced");
            DevExpress.Web.TabPage fieldsChangedTab = pageControlActionDetail.TabPages.FindByText("Fields Changed");
            DevExpress.Web.TabPage dependenciesTab = pageControlActionDetail.TabPages.FindByText("Dependencies");
            DevExpress.Web.TabPage relatedTasksTab = pageControlActionDetail.TabPages.FindByText("Related Tasks");
            DevExpress.Web.TabPage workflowTab = pageControlActionDetail.TabPages.FindByText("Workflow");

            // A category not listed falls to the default, which shows Description and Detail only.
            // Notes is hidden in every branch, and Parent hides every tab.
            switch (category.ToLower())
            {
                case "parent":
                    descriptionTab.Visible = false;
                    detailTab.Visible = false;
                    notesTab.Visible = false;
                    advancedTab.Visible = false;
                    fieldsChangedTab.Visible = false;
                    dependenciesTab.Visible = false;
                    relatedTasksTab.Visible = false;
                    workflowTab.Visible = false;
                    break;

                case "info":
                    descriptionTab.Visible = true;
                    detailTab.Visible = true;
                    notesTab.Visible = false;
                    advancedTab.Visible = false;
                    fieldsChangedTab.Visible = false;
                    dependenciesTab.Visible = false;
                    relatedTasksTab.Visible = false;
                    workflowTab.Visible = false;
                    break;

                case "alert":
                    descriptionTab.Visible = true;
                    detailTab.Visible = true;
                    notesTab.Visible = false;
                    advancedTab.Visible = false;
                    fieldsChangedTab.Visible = false;
                    dependenciesTab.Visible = false;
                    relatedTasksTab.Visible = false;
                    workflowTab.Visible = false;
                    break;

                // A Task shows Fields Changed only for message codes in
                // fieldsChangedTabMessageCode. It always shows Advanced, Dependencies and Related
                // Tasks.
                case "task":
                    descriptionTab.Visible = true;
                    detailTab.Visible = true;
                    notesTab.Visible = false;
                    advancedTab.Visible = true;

                    if (fieldsChangedTabMessageCode.Contains(messageTypeCode))
                    {
                        fieldsChangedTab.Visible = true;
                    }
                    else
                    {
                        fieldsChangedTab.Visible = false;
                    }

                    dependenciesTab.Visible = true;
                    relatedTasksTab.Visible = true;
                    workflowTab.Visible = false;
                    break;

                case "workflow":
                    descriptionTab.Visible = true;
                    detailTab.Visible = true;
                    notesTab.Visible = false;
                    advancedTab.Visible = true;
                    fieldsChangedTab.Visible = false;
                    dependenciesTab.Visible = true;
                    relatedTasksTab.Visible = true;
                    workflowTab.Visible = true;
                    break;

                default:
                    descriptionTab.Visible = true;
                    detailTab.Visible = true;
                    notesTab.Visible = false;
                    advancedTab.Visible = false;
                    fieldsChangedTab.Visible = false;
                    dependenciesTab.Visible = false;
                    relatedTasksTab.Visible = false;
                    workflowTab.Visible = false;
                    break;
            }


            // For Task and Workflow categories, a user whose subscription is only Info, Alert or
            // Parent sees the task panels read-only. Panels of other categories keep whatever
            // Enabled state they had.
            if (category.ToLower() == "task" || category.ToLower() == "workflow")
            {
                if (subscriptionType.ToLower() == "info" || subscriptionType.ToLower() == "alert" || subscriptionType.ToLower() == "parent")
                {
                    pnlActionMessageFieldsChanged.Enabled = false;
                    pnlActionMessageDescription.Enabled = false;
                    pnlActionMessageAdvanced.Enabled = false;
                    pnlActionMessageDependencies.Enabled = false;
                    pnlActionMessageRelatedTasks.Enabled = false;
                }
                else
                {
                    pnlActionMessageFieldsChanged.Enabled = true;
                    pnlActionMessageDescription.Enabled = true;
                    pnlActionMessageAdvanced.Enabled = true;
                    pnlActionMessageDependencies.Enabled = true;
                    pnlActionMessageRelatedTasks.Enabled = true;
                }
            }

            // Workflow repeats the first block with the same result for the five shared panels,
            // and adds the workflow panel.
            if (category.ToLower() == "workflow")
            {
                if (subscriptionType.ToLower() == "info" || subscriptionType.ToLower() == "alert" || subscriptionType.ToLower() == "parent")
                {
                    pnlActionMessageFieldsChanged.Enabled = false;
                    pnlActionMessageDescription.Enabled = false;
                    pnlActionMessageAdvanced.Enabled = false;
                    pnlActionMessageDependencies.Enabled = false;
                    pnlActionMessageRelatedTasks.Enabled = false;
                    pnlActionMessageWorkflow.Enabled = false;
                }
                else
                {
                    pnlActionMessageFieldsChanged.Enabled = true;
                    pnlActionMessageDescription.Enabled = true;
                    pnlActionMessageAdvanced.Enabled = true;
                    pnlActionMessageDependencies.Enabled = true;
                    pnlActionMessageRelatedTasks.Enabled = true;
                    pnlActionMessageWorkflow.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Fills the header, status, dates, originator and message body from the detail row. Header
        /// and status text are HTML-encoded. A body containing an html tag is written unencoded
        /// into a div; any other body goes into the memo as plain text.
        /// </summary>
        private void SetDetailsAndDescriptionTabs(DataRow val)
        {
            string subscriptionType = val["SubscriptionType"].IToString();
            bool isTaskType = (subscriptionType == "Task" || subscriptionType == "Workflow");

            pnlDetailTask.Visible = isTaskType;

            // Example: "Alert" gives "~/Images/ActionCentre/alert48.png". Any other type yields
            // "~/Images/ActionCentre/48.png".
            string imageFileName = "";
            if (subscriptionType == "Info") { imageFileName = "info"; }
            if (subscriptionType == "Alert") { imageFileName = "alert"; }
            if (subscriptionType == "Task" || subscriptionType == "Workflow") { imageFileName = "task"; }

            this.imgMessageHeaderIcon.Src = "~/Images/ActionCentre/" + imageFileName + "48.png";

            if (isTaskType)
            {
                string messageTypeCode = val["MessageTypeCode"].IToString();
                // For the two user-created task codes, the task description goes into an editable
                // text box and the header shows only the portal description. Every other case
                // appends the summary to the header instead.
                if (messageTypeCode == "USER_WorkflowTask_W" || messageTypeCode == "USER_Task_T")
                {
                    labelActionMessageDetailName.InnerHtml = "<span class='actionHeader'>" + HttpUtility.HtmlEncode(val["PortalDescription"].IToString()) + "</span><br /> ";
                    txtLinkToActionMessageSummary.Text = val["TaskDescription"].IToString();
                    trLinkToActionMessageTextBox.Visible = true;
                }
                else
                {
                    txtLinkToActionMessageSummary.Text = "";
                    trLinkToActionMessageTextBox.Visible = false;
                    labelActionMessageDetailName.InnerHtml = "<span class='actionHeader'>" + HttpUtility.HtmlEncode(val["PortalDescription"].IToString()) + "</span><br /> " + HttpUtility.HtmlEncode(val["Summary"].IToString());
                }
            }
            else
            {
                txtLinkToActionMessageSummary.Text = "";
                trLinkToActionMessageTextBox.Visible = false;
                labelActionMessageDetailName.InnerHtml = "<span class='actionHeader'>" + HttpUtility.HtmlEncode(val["PortalDescription"].IToString()) + "</span><br /> " + HttpUtility.HtmlEncode(val["Summary"].IToString());
            }

            // Any status other than Unread or Read is treated as a task status code and turned
            // into its description by SetActionMessageStatus.
            if (val["ActionMessageSubscriberStatus"].IToString() != "Unread" && val["ActionMessageSubscriberStatus"].IToString() != "Read")
            {
                SetActionMessageStatus((val["ActionMessageSubscriberStatus"].IToString()), val["TaskDueDate"].IToDateTimeNullable());
            }
            else
            {
                // Example output: "Unread (Due: 01/02/2024)", using the current culture's short
                // date format. An empty due-date value leaves only the status word.
                if (val["TaskDueDate"] != null && val["TaskDueDate"].ToString() != "")
                {
                    labelActionMessageDetailStatus.InnerHtml = HttpUtility.HtmlEncode(val["ActionMessageSubscriberStatus"].IToString() + " (Due: " + val["TaskDueDate"].IToDateTimeNullable().Value.ToShortDateString() + ")");
                }
                else
                {
                    labelActionMessageDetailStatus.InnerHtml = HttpUtility.HtmlEncode(val["ActionMessageSubscriberStatus"].IToString());
                }
            }

            // An empty value gives empty text. Otherwise the string form is parsed with
            // DateTime.Parse under the current culture and shown as relative time. Both
            // created-date labels get the same value.
            dtActionMessageDateCreated.InnerText = (val["CreatedDateTime"] == null || val["CreatedDateTime"].IToString() == "") ? "" : DateTime.Parse(val["CreatedDateTime"].IToString()).IToTimeSinceString(true);
            dtActionMessageOriginatorDateCreated.InnerText = (val["CreatedDateTime"] == null || val["CreatedDateTime"].IToString() == "") ? "" : DateTime.Parse(val["CreatedDateTime"].IToString()).IToTimeSinceString(true);

            dtActionMessageDateActionedOn.InnerText = (val["ActionedDateTime"] == null || val["ActionedDateTime"].IToString() == "") ? "" : DateTime.Parse(val["ActionedDateTime"].IToString()).IToTimeSinceString(true);
            dtActionMessageSelfActionedRead.InnerText = (val["SubscriberActionedDateTime"] == null || val["SubscriberActionedDateTime"].IToString() == "") ? "" : DateTime.Parse(val["SubscriberActionedDateTime"].IToString()).IToTimeSinceString(true);
            lblActionMessageActionedBy.InnerText = val["ActionedByName"] == null ? "" : val["ActionedByName"].IToString();

            lblActionMessageSystem.InnerText = val["CalcOriginatorSystem"].IToString();
            // The placeholder school "Not Selected" is shown as blank. The trim applies only to
            // the comparison, not to the displayed name.
            lblActionMessageOriginatorSchool.InnerText = val["SchoolName"].IToString().Trim() == "Not Selected" ? "" : val["SchoolName"].IToString();
            lblActionMessageOriginatorUser.InnerText = val["OriginatorUser"].IToString();

            string messageText = val["MessageText"] == null ? "" : val["MessageText"].IToString();

            // The search ignores case, and 6 is the length of "<html>", so the style is inserted
            // right after the opening tag. Example: "<HTML><body>x" becomes "<HTML>" followed by
            // the style and then "<body>x".
            int htmlTagIndex = messageText.IndexOf("<html>", StringComparison.OrdinalIgnoreCase);
            if (messageText != "" && htmlTagIndex >= 0)
            {
                messageText = messageText.Insert(htmlTagIndex + 6, MessageStyle);

                // HTML bodies show in the div and the memo is hidden on the client. Plain bodies
                // do the reverse, so exactly one of the two is visible.
                memoActionMessageDetailDescription.ClientVisible = false;
                divActionMessageDetailDescription.Visible = true;
                divActionMessageDetailDescription.InnerHtml = messageText;
            }
            else
            {
                divActionMessageDetailDescription.Visible = false;
                memoActionMessageDetailDescription.Text = messageText;
                memoActionMessageDetailDescription.ClientVisible = true;
            }
        }

        /// <summary>
        /// Sets the action message status.
        /// </summary>
        /// <param name="status">The status.</param>
        /// <param name="dueDate">The due date.</param>
        private void SetActionMessageStatus(string status, DateTime? dueDate)
        {
            // Linear search of the task status lookup, stopping at the first code that matches. If
            // no code matches, the status label keeps whatever text it had before.
            var taskStatus = LookupTableManager.GetTaskStatus();
            foreach (DataRow row in taskStatus.Rows)
            {
                if (row["Code"].IToString() == status)
                {
                    if (dueDate.HasValue)
                    {
                        labelActionMessageDetailStatus.InnerHtml = HttpUtility.HtmlEncode(row["Description"].IToString() + " (Due: " + dueDate.Value.ToShortDateString() + ")");
                    }
                    else
                    {
                        labelActionMessageDetailStatus.InnerHtml = HttpUtility.HtmlEncode(row["Description"].IToString());
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Binds the related-tasks grid and writes its count into the tab caption, for example
        /// "Related Tasks (2)". Unlike the dependency tab, it does not change any button state, and
        /// a taskID of zero or less leaves the grid and caption unchanged.
        /// </summary>
        private void BindRelatedTasksTabGridView(int taskID)
        {
            if (taskID > 0)
            {
                DataTable relatedTasks = ActionCentreManager.GetRelatedTasks(taskID);
                gridviewRelatedTasks.DataSource = relatedTasks;
                gridviewRelatedTasks.DataBind();

                string tabText = "Related Tasks";
                if (relatedTasks.Rows.Count > 0)
                {
                    tabText = "Related Tasks (" + relatedTasks.Rows.Count + ")";
                }
                pageControlActionDetail.TabPages.FindByName("RelatedTasks").Text = tabText;
            }
        }

        /// <summary>
        /// Binds the status combo box, fills the Advanced tab from the task row, and then sets
        /// which controls are enabled. The closing line runs even when taskID is zero or less or no
        /// row is found.
        /// </summary>
        private void BindAdvancedTab(int taskID)
        {
            DataTable taskStatus = LookupTableManager.GetTaskStatus();
            cbAdvancedTaskStatus.DataSource = taskStatus;
            cbAdvancedTaskStatus.DataBind();

            if (taskID > 0)
            {
                DataTable task = ActionCentreManager.GetAdvancedTabTaskDetails(taskID);

                if (task.Rows.Count > 0)
                {
                    // If more than one row comes back, each row overwrites the controls, so the
                    // last row wins.
                    foreach (DataRow row in task.Rows)
                    {
                        dtAdvancedStartDate.Value = row["StartDate"];
                        dtAdvancedDueDate.Value = row["DueDate"];
                        dtAdvancedCompletedDate.Value = row["ClosedDate"];

                        cbAdvancedTaskStatus.SelectedValue = row["Status"].IToString();
                        cbAdvancedTimeSpentIn.SelectedValue = row["TimeUnits"].IToString();
                        // Optional numeric fields are set only when present. Otherwise the control
                        // keeps its earlier value.
                        if (row["OriginalEstimate"] != null && (row["OriginalEstimate"].IToString()) != "")
                        {
                            txtAdvancedEstimatedDuration.Text = row["OriginalEstimate"].IToInt().IToString();
                        }

                        // A reminder is either a fixed date (UseReminderInterval false) or an
                        // interval with units counted from a reference point. The two radio
                        // buttons mirror the flag, and only the matching set of fields is filled.
                        // An empty flag leaves both radio buttons as they were.
                        if (row["UseReminderInterval"] != null && (row["UseReminderInterval"].IToString()) != "")
                        {
                            bool useReminderInterval = row["UseReminderInterval"].IToBool(false);

                            rbtnAdvancedSetReminderDate.Checked = !useReminderInterval;

                            if (useReminderInterval == false)
                            {
                                dtAdvancedSetReminderDate.Value = row["ReminderDate"];
                            }

                            rbtnAdvancedSetReminderDay.Checked = useReminderInterval;

                            if (useReminderInterval == true)
                            {
                                txtAdvancedSetReminderInterval.Text = row["ReminderInterval"].IToString();
                                cbAdvancedSetReminderDayUnits.SelectedValue = row["ReminderUnits"].IToString();
                                cbAdvancedSetReminderDayFrom.SelectedValue = row["ReminderFrom"].IToString();
                            }
                        }

                        if (row["PercentComplete"] != null && (row["PercentComplete"].IToString()) != "")
                        {
                            spnAdvancedTabPercentComplete.Value = row["PercentComplete"].IToInt();
                        }

                        if (row["CurrentEstimate"] != null && (row["CurrentEstimate"].IToString()) != "")
                        {
                            spnAdvancedTabCurrentEstimate.Value = row["CurrentEstimate"].IToInt();
                        }

                        if (row["Elapsed"] != null && (row["Elapsed"].IToString()) != "")
                        {
                            spnAdvancedTabElapsed.Value = row["Elapsed"].IToInt();
                        }

                        lblAdvancedTabSeq.Text = row["TasksSeq"].IToString();
                        lblAdvancedTabParentSeq.InnerText = row["ParentTasksSeq"].IToString();
                    }
                    //Controls enabled or not enabled
                    if (!string.IsNullOrEmpty(dtAdvancedStartDate.Value.IToString("")))
                    {
                        // A started task can be completed and can have its progress entered, while
                        // an unstarted task can only be started. BindDependenciesTabGridView may
                        // later disable both buttons.
                        btnAdvancedStart.Enabled = false;
                        btnAdvancedComplete.Enabled = true;
                        spnAdvancedTabPercentComplete.Enabled = true;
                        spnAdvancedTabElapsed.Enabled = true;
                    }

                    else
                    {
                        btnAdvancedStart.Enabled = true;
                        btnAdvancedComplete.Enabled = false;
                        spnAdvancedTabPercentComplete.Enabled = false;
                        spnAdvancedTabElapsed.Enabled = false;
                    }

                    // A task that has both a start date and a completed date cannot be completed
                    // again.
                    if (!string.IsNullOrEmpty(dtAdvancedStartDate.Value.IToString("")) && !string.IsNullOrEmpty(dtAdvancedCompletedDate.Value.IToString("")))
                    {
                        btnAdvancedComplete.Enabled = false;
                    }

                    // Date mode clears and disables the interval fields, and interval mode clears
                    // and disables the date. Because this reads the radio button, an empty
                    // UseReminderInterval leaves the choice to the radio button's earlier state.
                    if (rbtnAdvancedSetReminderDate.Checked == true)
                    {
                        dtAdvancedSetReminderDate.ClientEnabled = true;
                        txtAdvancedSetReminderInterval.Text = "";
                        txtAdvancedSetReminderInterval.ClientEnabled = false;
                        cbAdvancedSetReminderDayUnits.ClientEnabled = false;
                        cbAdvancedSetReminderDayUnits.Value = "";
                        cbAdvancedSetReminderDayFrom.ClientEnabled = false;
                        cbAdvancedSetReminderDayFrom.Value = "";
                    }
                    else
                    {
                        dtAdvancedSetReminderDate.Value = null;
                        dtAdvancedSetReminderDate.ClientEnabled = false;
                        txtAdvancedSetReminderInterval.ClientEnabled = true;
                        cbAdvancedSetReminderDayUnits.ClientEnabled = true;
                        cbAdvancedSetReminderDayFrom.ClientEnabled = true;
                    }

                }
            }
            // The panel is editable only when the dependency grid shows no rows. In the details
            // callback this runs before BindDependenciesTabGridView rebinds that grid.
            pnlActionMessageAdvanced.Enabled = (gridviewTaskDependencies.VisibleRowCount == 0);
        }

        /// <summary>
        /// Binds the workflow tree for a task, fully expanded, with the expand and collapse buttons
        /// sized to zero. A taskID of zero or less clears the tree. The five flags set the
        /// visibility of the optional columns in both cases.
        /// </summary>
        private void BindWorkflowTabTreeView(int taskID, bool ShowStatus, bool ShowAllocatedTo, bool ShowLinkedRecord, bool ShowEstimatedDuration, bool ShowPercentComplete)
        {
            if (taskID > 0)
            {
                treeListTasksWorkflow.DataSource = ActionCentreManager.GetTasksListWorkFlow(taskID);
                treeListTasksWorkflow.DataBind();
                treeListTasksWorkflow.ExpandAll();

                treeListTasksWorkflow.Images.CollapsedButton.Width = 0;
                treeListTasksWorkflow.Images.CollapsedButton.Height = 0;

                treeListTasksWorkflow.Images.ExpandedButton.Width = 0;
                treeListTasksWorkflow.Images.ExpandedButton.Height = 0;
            }
            else
            {
                treeListTasksWorkflow.DataSource = null;
                treeListTasksWorkflow.DataBind();
            }

            treeListTasksWorkflow.Columns["Status"].Visible = ShowStatus;
            treeListTasksWorkflow.Columns["AllocatedToName"].Visible = ShowAllocatedTo;
            treeListTasksWorkflow.Columns["Reference"].Visible = ShowLinkedRecord;
            treeListTasksWorkflow.Columns["Estimated"].Visible = ShowEstimatedDuration;
            treeListTasksWorkflow.Columns["Actual"].Visible = ShowPercentComplete;
        }

        protected void treeListTasksWorkflow_HtmlDataCellPrepared(object sender, TreeListHtmlDataCellEventArgs e)
        {
            // The node's DataItem supplies the row values. Cells whose key finds no node are left
            // unchanged.
            TreeListNode node = treeListTasksWorkflow.FindNodeByKeyValue(e.NodeKey);

            if (node != null)
            {
                DataRowView nodeTask = (DataRowView)node.DataItem;

                // This looks up the template image in every column, but only the
                // ChildrenExistFlagIcon branch uses it.
                System.Web.UI.WebControls.Image image = treeListTasksWorkflow.FindDataCellTemplateControl(e.NodeKey, e.Column, "imageNodeTypeIcon") as System.Web.UI.WebControls.Image;
                switch (e.Column.Name)
                {
                    case "ChildrenExistFlagIcon":
                        {
                            string imageFile = string.Empty;
                            // Nodes with children get the parent icon and all others get the task
                            // icon. A flag that reads false under IToBool(false) also gets the
                            // task icon.
                            if (nodeTask["ChildrenExistFlag"] != null)
                            {
                                if (nodeTask["ChildrenExistFlag"].IToBool(false))
                                {
                                    imageFile = "parent16";
                                }
                                else
                                {
                                    imageFile = "task16";
                                }
                            }
                            if (imageFile != string.Empty)
                            {
                                image.ImageUrl = ("~/Images/ActionCentre/{0}.bmp").IFormat(imageFile);
                            }
                            break;
                        }
                    case "Description":
                        {
                            // Rows that are not subtasks get a bold blue description, which sets
                            // them apart from their subtasks in the tree.
                            if (nodeTask["IsSubTaskFlag"] != null && !nodeTask["IsSubTaskFlag"].IToBool())
                            {
                                e.Cell.ForeColor = Color.Blue;
                                e.Cell.Font.Bold = true;
                            }
                            break;
                        }
                    default:
                        break;

                }
            }
        }

        /// <summary>
        /// Rebinds the workflow tree at the client's request. The JSON must carry TaskSeq, Status,
        /// AllocatedTo, LinkedRecord, EstimatedDuration and PercentComplete, because the dictionary
        /// indexer throws for a missing key.
        /// </summary>
        protected void treeListTasksWorkflow_CustomCallback(object sender, TreeListCustomCallbackEventArgs e)
        {
            if (!string.IsNullOrEmpty(e.Argument))
            {
                Dictionary<string, string> args = JsonConvert.DeserializeObject<Dictionary<string, string>>(e.Argument);

                // TaskSeq is also stored in hdnActionMessageTaskSeq, so later requests see the
                // task the tree was last bound to.
                int taskSeq = args["TaskSeq"].IToString().IToInt();

                if (hdnActionMessageTaskSeq.Contains("TaskSeq"))
                {
                    hdnActionMessageTaskSeq.Set("TaskSeq", taskSeq);
                }
                else
                {
                    hdnActionMessageTaskSeq.Add("TaskSeq", taskSeq);
                }

                // Each flag goes through IToBool with a default of false, so a value that does not
                // parse hides its column.
                BindWorkflowTabTreeView(taskSeq, args["Status"].IToBool(false), args["AllocatedTo"].IToBool(false), args["LinkedRecord"].IToBool(false), args["EstimatedDuration"].IToBool(false), args["PercentComplete"].IToBool(false));
            }
        }

        /// <summary>
        /// Rebinds the fields-changed grid with the ShowMatchedValues flag from the client. TaskSeq
        /// is stored but not used by the query. The query uses the ActionMessageSeq that the
        /// details callback stored, so that callback must have run first.
        /// </summary>
        protected void gridviewFieldsChanged_CustomCallback(object sender, ASPxGridViewCustomCallbackEventArgs e)
        {
            if (!string.IsNullOrEmpty(e.Parameters))
            {
                Dictionary<string, string> args = JsonConvert.DeserializeObject<Dictionary<string, string>>(e.Parameters);

                int taskSeq = args["TaskSeq"].IToString().IToInt();
                if (hdnActionMessageTaskSeq.Contains("TaskSeq"))
                {
                    hdnActionMessageTaskSeq.Set("TaskSeq", taskSeq);
                }
                else
                {
                    hdnActionMessageTaskSeq.Add("TaskSeq", taskSeq);
                }

                // Through BindFieldsChangedTabGridView this also appends the community members to
                // txtChangesApplyTo again, and it recomputes the panel's enabled state from the
                // dependency grid.
                BindFieldsChangedTabGridView(hdnActionMessageTaskSeq.Get("ActionMessageSeq").IToInt(), args["ShowMatchedValues"].IToBool(false));
            }
        }

        /// <summary>
        /// Formats cells of the related-tasks grid the same way the dependency grid is formatted.
        /// The icon column name routes SetSubscriberType to the related-tasks image control.
        /// </summary>
        protected void gridviewRelatedTasks_HtmlDataCellPrepared(object sender, ASPxGridViewTableDataCellEventArgs e)
        {
            switch (e.DataColumn.Name)
            {
                case "RelatedTasksSubscriberTypeIcon":
                    SetSubscriberType(gridviewRelatedTasks, e);
                    break;

                case "CreatedDateTime":
                case "ActionedDateTime":
                    e.Cell.Text = SetTimeSinceString(e.CellValue);
                    break;

                default:
                    break;
            }
        }

        #endregion
    }
}
