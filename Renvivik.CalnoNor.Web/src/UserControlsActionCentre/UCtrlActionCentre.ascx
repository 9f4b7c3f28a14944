<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="UCtrlActionCentre.ascx.cs" Inherits="Renvivik.CalnoNor.Web.UserControlsActionCentre.UCtrlActionCentre" %>
<%@ Register Src="~/UserControlsActionCentre/UCtrlActionCentreTabbedInterface.ascx" TagName="UCtrlActionCentreTabbedInterface" TagPrefix="uc" %>
<div class="ActionCentre" data-callback="<%= CallBackPanelActionCentre.UniqueID %>">
    <syn:QUATAVIOAspxCallbackPanel ID="CallBackPanelActionCentre" runat="server" ClientInstanceName="CallBackPanelActionCentre" OnCallback="CallBackPanelActionCentre_Callback">
        <PanelCollection>
            <dx:PanelContent runat="server">
                <syn:QUATAVIORoundPanel ID="QUATAVIORoundPanelDisplay" runat="server" HeaderText="Display">
                    <PanelCollection>
                        <dx:PanelContent ID="PanelContentDisplay" runat="server">
                            <syn:QUATAVIOAspxCheckBox ID="checkboxDisplayNew" runat="server" ClientInstanceName="checkboxDisplayNew" Text="New" />
                            <syn:QUATAVIOAspxCheckBox ID="checkboxDisplayReadActioned" runat="server" ClientInstanceName="checkboxDisplayReadActioned" Text="Read / actioned" />
                            <syn:QUATAVIOButton ID="buttonUpdateActionMessages" runat="server" ClientInstanceName="buttonUpdateActionMessages" Text="Update" AutoPostBack="false">
                                <ClientSideEvents Click="function(s, e) { _Syn.ActionCentreMaint.Refresh(); }" />
                            </syn:QUATAVIOButton>
                        </dx:PanelContent>
                    </PanelCollection>
                </syn:QUATAVIORoundPanel>
                <syn:QUATAVIOGridView ID="gridActionMessages" runat="server" ClientInstanceName="gridActionMessages" AutoGenerateColumns="false"
                    KeyFieldName="ActionMessageSubscriberSeq" OnHtmlDataCellPrepared="gridActionMessages_HtmlDataCellPrepared">
                    <Columns>
                        <dx:GridViewDataTextColumn Name="SubscriberTypeIcon" FieldName="SubscriberTypeIcon" Caption=" ">
                            <DataItemTemplate><asp:Image ID="imageSubscribeTypeIcon" runat="server" /></DataItemTemplate>
                        </dx:GridViewDataTextColumn>
                        <dx:GridViewDataTextColumn Name="PortalDescription" FieldName="PortalDescription" Caption="Type" />
                        <dx:GridViewDataTextColumn Name="Summary" FieldName="Summary" Caption="Summary" />
                        <dx:GridViewDataTextColumn Name="ActionMessageSubscriberStatus" FieldName="ActionMessageSubscriberStatus" Caption="Status" />
                        <dx:GridViewDataTextColumn Name="MessageText" FieldName="MessageText" Caption="Message" />
                        <dx:GridViewDataTextColumn Name="CreatedDateTime" FieldName="CreatedDateTime" Caption="Created" />
                        <dx:GridViewDataTextColumn Name="ActionedDateTime" FieldName="ActionedDateTime" Caption="Actioned" />
                    </Columns>
                </syn:QUATAVIOGridView>
            </dx:PanelContent>
        </PanelCollection>
    </syn:QUATAVIOAspxCallbackPanel>
    <uc:UCtrlActionCentreTabbedInterface ID="UCtrlActionCentreTabbedInterfaceMain" runat="server" />
</div>
