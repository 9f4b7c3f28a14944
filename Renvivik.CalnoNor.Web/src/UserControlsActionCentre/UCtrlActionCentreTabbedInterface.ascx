<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="UCtrlActionCentreTabbedInterface.ascx.cs" Inherits="Renvivik.CalnoNor.Web.UserControlsActionCentre.UCtrlActionCentreTabbedInterface" %>
<%@ Register Assembly="DevExpress.Web.ASPxTreeList" Namespace="DevExpress.Web.ASPxTreeList" TagPrefix="dxwtl" %>
<div class="ActionCentreDetails" data-callback="<%= CallBackPanelActionMessageDetails.UniqueID %>" data-workflow="<%= treeListTasksWorkflow.UniqueID %>">
<syn:QUATAVIOAspxCallbackPanel ID="CallBackPanelActionMessageDetails" runat="server" ClientInstanceName="CallBackPanelActionMessageDetails" OnCallback="CallBackPanelActionMessageDetails_Callback">
<PanelCollection>
<dx:PanelContent runat="server">
<div id="divMessagePanel" runat="server" class="ActionMessagePanel" visible="false">
    <table class="ActionMessageHeader">
        <tr>
            <td rowspan="3"><img id="imgMessageHeaderIcon" runat="server" src="~/Images/ActionCentre/info48.png" alt="" /></td>
        </tr>
        <tr id="trlabelActionMessageDetailName" runat="server"><td><span id="labelActionMessageDetailName" runat="server"></span></td></tr>
        <tr id="trLinkToActionMessageTextBox" runat="server"><td><syn:QUATAVIOAspxTextBox ID="txtLinkToActionMessageSummary" runat="server" ClientInstanceName="txtLinkToActionMessageSummary" /></td></tr>
        <tr><td>Status: <span id="labelActionMessageDetailStatus" runat="server" class="ActionMessageStatus"></span></td></tr>
    </table>
    <syn:QUATAVIOAspxHiddenField ID="hdnActionMessageTaskSeq" runat="server" ClientInstanceName="hdnActionMessageTaskSeq" />
    <syn:QUATAVIOAspxPageControl ID="pageControlActionDetail" runat="server" ClientInstanceName="pageControlActionDetail">
        <TabPages>
            <dx:TabPage Text="Description" Name="Description">
                <ContentCollection><dx:ContentControl runat="server">
                    <syn:QUATAVIOAspxPanel ID="pnlActionMessageDescription" runat="server">
                        <PanelCollection><dx:PanelContent runat="server">
                            <syn:QUATAVIOAspxMemo ID="memoActionMessageDetailDescription" runat="server" ClientInstanceName="memoActionMessageDetailDescription" Rows="6" />
                            <div id="divActionMessageDetailDescription" runat="server" class="ActionMessageDescription"></div>
                        </dx:PanelContent></PanelCollection>
                    </syn:QUATAVIOAspxPanel>
                </dx:ContentControl></ContentCollection>
            </dx:TabPage>
            <dx:TabPage Text="Detail" Name="Detail">
                <ContentCollection><dx:ContentControl runat="server">
                    <syn:QUATAVIOAspxPanel ID="pnlActionMessageDetails" runat="server">
                        <PanelCollection><dx:PanelContent runat="server">
                            <syn:QUATAVIORoundPanel ID="pnlDetailMessage" runat="server" HeaderText="Message">
                                <PanelCollection><dx:PanelContent runat="server">
                                    Created: <span id="dtActionMessageDateCreated" runat="server"></span><br />
                                    Read: <span id="dtActionMessageSelfActionedRead" runat="server"></span>
                                </dx:PanelContent></PanelCollection>
                            </syn:QUATAVIORoundPanel>
                            <syn:QUATAVIORoundPanel ID="pnlDetailTask" runat="server" HeaderText="Task">
                                <PanelCollection><dx:PanelContent runat="server">
                                    Actioned: <span id="dtActionMessageDateActionedOn" runat="server"></span><br />
                                    Actioned by: <span id="lblActionMessageActionedBy" runat="server"></span>
                                </dx:PanelContent></PanelCollection>
                            </syn:QUATAVIORoundPanel>
                            <syn:QUATAVIORoundPanel ID="pnlDetailOriginator" runat="server" HeaderText="Originator">
                                <PanelCollection><dx:PanelContent runat="server">
                                    School: <span id="lblActionMessageOriginatorSchool" runat="server"></span><br />
                                    User: <span id="lblActionMessageOriginatorUser" runat="server"></span><br />
                                    System: <span id="lblActionMessageSystem" runat="server"></span><br />
                                    Created: <span id="dtActionMessageOriginatorDateCreated" runat="server"></span>
                                </dx:PanelContent></PanelCollection>
                            </syn:QUATAVIORoundPanel>
                            <syn:QUATAVIORoundPanel ID="pnlDetailSubscriber" runat="server" HeaderText="Subscribers">
                                <PanelCollection><dx:PanelContent runat="server">
                                    <syn:QUATAVIOAspxListBox ID="listBoxMessageSubscribers" runat="server" ClientInstanceName="listBoxMessageSubscribers" />
                                </dx:PanelContent></PanelCollection>
                            </syn:QUATAVIORoundPanel>
                        </dx:PanelContent></PanelCollection>
                    </syn:QUATAVIOAspxPanel>
                </dx:ContentControl></ContentCollection>
            </dx:TabPage>
            <dx:TabPage Text="Notes" Name="Notes">
                <ContentCollection><dx:ContentControl runat="server"></dx:ContentControl></ContentCollection>
            </dx:TabPage>
            <dx:TabPage Text="Advanced" Name="Advanced">
                <ContentCollection><dx:ContentControl runat="server">
                    <syn:QUATAVIOAspxPanel ID="pnlActionMessageAdvanced" runat="server">
                        <PanelCollection><dx:PanelContent runat="server">
                            <table class="ActionAdvanced">
                                <tr><td>Start date</td><td><syn:QUATAVIODateTimeEdit ID="dtAdvancedStartDate" runat="server" ClientInstanceName="dtAdvancedStartDate" /></td></tr>
                                <tr><td>Due date</td><td><syn:QUATAVIODateTimeEdit ID="dtAdvancedDueDate" runat="server" ClientInstanceName="dtAdvancedDueDate" /></td></tr>
                                <tr><td>Completed</td><td><syn:QUATAVIODateTimeEdit ID="dtAdvancedCompletedDate" runat="server" ClientInstanceName="dtAdvancedCompletedDate" /></td></tr>
                                <tr><td>Status</td><td><syn:QUATAVIOComboBox ID="cbAdvancedTaskStatus" runat="server" ClientInstanceName="cbAdvancedTaskStatus" TextField="Description" ValueField="Code" /></td></tr>
                                <tr><td>Time spent in</td><td><syn:QUATAVIOComboBox ID="cbAdvancedTimeSpentIn" runat="server" ClientInstanceName="cbAdvancedTimeSpentIn">
                                    <Items><dx:ListEditItem Text="Hours" Value="H" /><dx:ListEditItem Text="Days" Value="D" /></Items></syn:QUATAVIOComboBox></td></tr>
                                <tr><td>Estimated duration</td><td><syn:QUATAVIOAspxSpinEdit ID="txtAdvancedEstimatedDuration" runat="server" ClientInstanceName="txtAdvancedEstimatedDuration" /></td></tr>
                                <tr><td><syn:CDAASPxRadioButton ID="rbtnAdvancedSetReminderDate" runat="server" GroupName="Reminder" Text="Remind me on" /></td>
                                    <td><syn:QUATAVIODateTimeEdit ID="dtAdvancedSetReminderDate" runat="server" ClientInstanceName="dtAdvancedSetReminderDate" /></td></tr>
                                <tr><td><syn:CDAASPxRadioButton ID="rbtnAdvancedSetReminderDay" runat="server" GroupName="Reminder" Text="Remind me" /></td>
                                    <td><syn:QUATAVIOAspxSpinEdit ID="txtAdvancedSetReminderInterval" runat="server" ClientInstanceName="txtAdvancedSetReminderInterval" />
                                        <syn:QUATAVIOComboBox ID="cbAdvancedSetReminderDayUnits" runat="server" ClientInstanceName="cbAdvancedSetReminderDayUnits">
                                            <Items><dx:ListEditItem Text="Days" Value="D" /><dx:ListEditItem Text="Weeks" Value="W" /></Items></syn:QUATAVIOComboBox>
                                        <syn:QUATAVIOComboBox ID="cbAdvancedSetReminderDayFrom" runat="server" ClientInstanceName="cbAdvancedSetReminderDayFrom">
                                            <Items><dx:ListEditItem Text="before the due date" Value="D" /><dx:ListEditItem Text="after the start date" Value="S" /></Items></syn:QUATAVIOComboBox></td></tr>
                                <tr><td>% complete</td><td><syn:QUATAVIOAspxSpinEdit ID="spnAdvancedTabPercentComplete" runat="server" ClientInstanceName="spnAdvancedTabPercentComplete" /></td></tr>
                                <tr><td>Current estimate</td><td><syn:QUATAVIOAspxSpinEdit ID="spnAdvancedTabCurrentEstimate" runat="server" ClientInstanceName="spnAdvancedTabCurrentEstimate" /></td></tr>
                                <tr><td>Elapsed</td><td><syn:QUATAVIOAspxSpinEdit ID="spnAdvancedTabElapsed" runat="server" ClientInstanceName="spnAdvancedTabElapsed" /></td></tr>
                                <tr><td>Task</td><td><syn:QUATAVIOLabel ID="lblAdvancedTabSeq" runat="server" CssClass="AdvancedTabSeq" /> (parent <span id="lblAdvancedTabParentSeq" runat="server"></span>)</td></tr>
                            </table>
                        </dx:PanelContent></PanelCollection>
                    </syn:QUATAVIOAspxPanel>
                </dx:ContentControl></ContentCollection>
            </dx:TabPage>
            <dx:TabPage Text="Fields Changed" Name="FieldsChanged">
                <ContentCollection><dx:ContentControl runat="server">
                    <syn:QUATAVIOAspxPanel ID="pnlActionMessageFieldsChanged" runat="server">
                        <PanelCollection><dx:PanelContent runat="server">
                            <syn:QUATAVIOAspxCheckBox ID="chkFieldsChangedShowMatchedValues" runat="server" Text="Show matched values" />
                            <syn:QUATAVIOButton ID="btnAcceptAll" runat="server" Text="Accept all" AutoPostBack="false">
                                <ClientSideEvents Click="function(s, e) { _Syn.ActionCentreMaint.FieldsChangedSelectAll('Accept'); }" />
                            </syn:QUATAVIOButton>
                            <syn:QUATAVIOButton ID="btnRejectAll" runat="server" Text="Reject all" AutoPostBack="false">
                                <ClientSideEvents Click="function(s, e) { _Syn.ActionCentreMaint.FieldsChangedSelectAll('Reject'); }" />
                            </syn:QUATAVIOButton>
                            <syn:QUATAVIOGridView ID="gridviewFieldsChanged" runat="server" ClientInstanceName="gridviewFieldsChanged" AutoGenerateColumns="false"
                                KeyFieldName="xfriCommunityXrefSeq" OnHtmlDataCellPrepared="gridviewFieldsChanged_HtmlDataCellPrepared" OnCustomCallback="gridviewFieldsChanged_CustomCallback">
                                <Columns>
                                    <dx:GridViewDataTextColumn Name="FieldName" FieldName="FieldName" Caption="Field" />
                                    <dx:GridViewDataTextColumn Name="OldValue" FieldName="OldValue" Caption="Current value" />
                                    <dx:GridViewDataTextColumn Name="NewValue" FieldName="NewValue" Caption="New value" />
                                    <dx:GridViewDataTextColumn Name="Accept" FieldName="xfriCommunityXrefSeq" Caption="Accept" />
                                    <dx:GridViewDataTextColumn Name="Reject" FieldName="xfriCommunityXrefSeq" Caption="Reject" />
                                </Columns>
                            </syn:QUATAVIOGridView>
                            <syn:QUATAVIOButton ID="btnApplyChangeSelections" runat="server" Text="Apply" AutoPostBack="false">
                                <ClientSideEvents Click="function(s, e) { _Syn.ActionCentreMaint.FieldsChangedApply(); }" />
                            </syn:QUATAVIOButton>
                            <syn:QUATAVIOAspxListBox ID="txtChangesApplyTo" runat="server" />
                        </dx:PanelContent></PanelCollection>
                    </syn:QUATAVIOAspxPanel>
                </dx:ContentControl></ContentCollection>
            </dx:TabPage>
            <dx:TabPage Text="Dependencies" Name="Dependencies">
                <ContentCollection><dx:ContentControl runat="server">
                    <syn:QUATAVIOAspxPanel ID="pnlActionMessageDependencies" runat="server">
                        <PanelCollection><dx:PanelContent runat="server">
                            <syn:QUATAVIOGridView ID="gridviewTaskDependencies" runat="server" AutoGenerateColumns="false" KeyFieldName="TasksSeq"
                                OnHtmlDataCellPrepared="gridviewTaskDependencies_HtmlDataCellPrepared">
                                <Columns>
                                    <dx:GridViewDataTextColumn Name="DependenciesSubscriberTypeIcon" FieldName="SubscriptionType" Caption=" ">
                                        <DataItemTemplate><asp:Image ID="imageDependenciesSubscribeTypeIcon" runat="server" /></DataItemTemplate>
                                    </dx:GridViewDataTextColumn>
                                    <dx:GridViewDataTextColumn Name="Description" FieldName="Description" Caption="Waiting for" />
                                    <dx:GridViewDataTextColumn Name="StatusDescription" FieldName="StatusDescription" Caption="Status" />
                                    <dx:GridViewDataTextColumn Name="CreatedDateTime" FieldName="CreatedDateTime" Caption="Created" />
                                    <dx:GridViewDataTextColumn Name="ActionedDateTime" FieldName="ActionedDateTime" Caption="Actioned" />
                                </Columns>
                            </syn:QUATAVIOGridView>
                        </dx:PanelContent></PanelCollection>
                    </syn:QUATAVIOAspxPanel>
                </dx:ContentControl></ContentCollection>
            </dx:TabPage>
            <dx:TabPage Text="Related Tasks" Name="RelatedTasks">
                <ContentCollection><dx:ContentControl runat="server">
                    <syn:QUATAVIOAspxPanel ID="pnlActionMessageRelatedTasks" runat="server">
                        <PanelCollection><dx:PanelContent runat="server">
                            <syn:QUATAVIOGridView ID="gridviewRelatedTasks" runat="server" AutoGenerateColumns="false" KeyFieldName="TasksSeq"
                                OnHtmlDataCellPrepared="gridviewRelatedTasks_HtmlDataCellPrepared">
                                <Columns>
                                    <dx:GridViewDataTextColumn Name="RelatedTasksSubscriberTypeIcon" FieldName="SubscriptionType" Caption=" ">
                                        <DataItemTemplate><asp:Image ID="imageRelatedTasksSubscribeTypeIcon" runat="server" /></DataItemTemplate>
                                    </dx:GridViewDataTextColumn>
                                    <dx:GridViewDataTextColumn Name="Description" FieldName="Description" Caption="Task" />
                                    <dx:GridViewDataTextColumn Name="StatusDescription" FieldName="StatusDescription" Caption="Status" />
                                    <dx:GridViewDataTextColumn Name="CreatedDateTime" FieldName="CreatedDateTime" Caption="Created" />
                                    <dx:GridViewDataTextColumn Name="ActionedDateTime" FieldName="ActionedDateTime" Caption="Actioned" />
                                </Columns>
                            </syn:QUATAVIOGridView>
                        </dx:PanelContent></PanelCollection>
                    </syn:QUATAVIOAspxPanel>
                </dx:ContentControl></ContentCollection>
            </dx:TabPage>
            <dx:TabPage Text="Workflow" Name="Workflow">
                <ContentCollection><dx:ContentControl runat="server">
                    <syn:QUATAVIOAspxPanel ID="pnlActionMessageWorkflow" runat="server">
                        <PanelCollection><dx:PanelContent runat="server">
                            <syn:QUATAVIOAspxCheckBox ID="checkboxActionCentreWorkflowStatus" runat="server" Text="Status" />
                            <syn:QUATAVIOAspxCheckBox ID="checkboxActionCentreWorkflowAllocatedTo" runat="server" Text="Allocated to" />
                            <syn:QUATAVIOAspxCheckBox ID="checkboxActionCentreWorkflowLinkedRecord" runat="server" Text="Linked record" />
                            <syn:QUATAVIOAspxCheckBox ID="checkboxActionCentreWorkflowEstimatedDuration" runat="server" Text="Estimated duration" />
                            <syn:QUATAVIOAspxCheckBox ID="checkboxActionCentreWorkflowPercentComplete" runat="server" Text="% complete" />
                            <dxwtl:ASPxTreeList ID="treeListTasksWorkflow" runat="server" ClientInstanceName="treeListTasksWorkflow" AutoGenerateColumns="false"
                                KeyFieldName="TasksSeq" ParentFieldName="ParentTasksSeq"
                                OnHtmlDataCellPrepared="treeListTasksWorkflow_HtmlDataCellPrepared" OnCustomCallback="treeListTasksWorkflow_CustomCallback">
                                <Columns>
                                    <dxwtl:TreeListDataColumn Name="ChildrenExistFlagIcon" FieldName="ChildrenExistFlag" Caption=" ">
                                        <DataCellTemplate><asp:Image ID="imageNodeTypeIcon" runat="server" /></DataCellTemplate>
                                    </dxwtl:TreeListDataColumn>
                                    <dxwtl:TreeListDataColumn Name="Description" FieldName="Description" Caption="Task" />
                                    <dxwtl:TreeListDataColumn Name="Status" FieldName="Status" Caption="Status" />
                                    <dxwtl:TreeListDataColumn Name="AllocatedToName" FieldName="AllocatedToName" Caption="Allocated to" />
                                    <dxwtl:TreeListDataColumn Name="Reference" FieldName="Reference" Caption="Linked record" />
                                    <dxwtl:TreeListDataColumn Name="Estimated" FieldName="Estimated" Caption="Estimated" />
                                    <dxwtl:TreeListDataColumn Name="Actual" FieldName="Actual" Caption="% complete" />
                                </Columns>
                            </dxwtl:ASPxTreeList>
                        </dx:PanelContent></PanelCollection>
                    </syn:QUATAVIOAspxPanel>
                </dx:ContentControl></ContentCollection>
            </dx:TabPage>
        </TabPages>
    </syn:QUATAVIOAspxPageControl>
    <div id="divMarkThisAsRead" runat="server" class="ActionButtons">
        <syn:QUATAVIOButton ID="buttonMarkThisInfoRead" runat="server" ClientInstanceName="buttonMarkThisInfoRead" Text="Mark as read" AutoPostBack="false">
            <ClientSideEvents Click="function(s, e) { _Syn.ActionCentreMaint.MarkRead(); }" />
        </syn:QUATAVIOButton>
        <syn:QUATAVIOButton ID="buttonMarkThisAlertRead" runat="server" ClientInstanceName="buttonMarkThisAlertRead" Text="Mark as read" AutoPostBack="false">
            <ClientSideEvents Click="function(s, e) { _Syn.ActionCentreMaint.MarkRead(); }" />
        </syn:QUATAVIOButton>
    </div>
    <div id="divAdvancedTabStartCompleteButton" runat="server" class="ActionButtons">
        <syn:QUATAVIOButton ID="btnAdvancedStart" runat="server" ClientInstanceName="btnAdvancedStart" Text="Start" AutoPostBack="false">
            <ClientSideEvents Click="function(s, e) { _Syn.ActionCentreMaint.StartTask(); }" />
        </syn:QUATAVIOButton>
        <syn:QUATAVIOButton ID="btnAdvancedComplete" runat="server" ClientInstanceName="btnAdvancedComplete" Text="Complete" AutoPostBack="false">
            <ClientSideEvents Click="function(s, e) { _Syn.ActionCentreMaint.CompleteTask(); }" />
        </syn:QUATAVIOButton>
    </div>
    <div id="divActionTasksSaveCancelButtons" runat="server" class="ActionButtons">
        <syn:QUATAVIOButton ID="btnAdvancedTabCancel" runat="server" ClientInstanceName="btnAdvancedTabCancel" Text="Cancel" AutoPostBack="false">
            <ClientSideEvents Click="function(s, e) { _Syn.ActionCentreMaint.ShowDetails(); }" />
        </syn:QUATAVIOButton>
        <syn:QUATAVIOButton ID="btnAdvancedTabSave" runat="server" ClientInstanceName="btnAdvancedTabSave" Text="Save" AutoPostBack="false">
            <ClientSideEvents Click="function(s, e) { _Syn.ActionCentreMaint.SaveTask(); }" />
        </syn:QUATAVIOButton>
    </div>
</div>
</dx:PanelContent>
</PanelCollection>
</syn:QUATAVIOAspxCallbackPanel>
</div>
