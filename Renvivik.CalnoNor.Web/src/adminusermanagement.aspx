<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/SynComPortMasterPage.Master" CodeBehind="AdminUserManagement.aspx.cs" Inherits="Renvivik.CalnoNor.Web.AdminUserManagement" Title="User Management" %>
<asp:Content ID="ContentUserManagement" ContentPlaceHolderID="masterPageContentPlaceHolder" runat="server">
    <syn:QUATAVIOAspxPanel ID="PanelManagerUser" runat="server" CssClass="AdminUserManagement">
        <PanelCollection>
            <dx:PanelContent runat="server">
                <div id="YouAreLoggedInAs" runat="server" class="YouAreLoggedInAs"></div>
                <div id="ResetImpersonation" runat="server" class="ResetImpersonation" visible="false">
                    <a href="adminusermanagement.aspx?switch=<%= Renvivik.CalnoNor.Manager.SynComPortSessionManager.Model.PersistantAdminID %>">Back to my own login</a>
                </div>
            </dx:PanelContent>
        </PanelCollection>
    </syn:QUATAVIOAspxPanel>
    <dx:ASPxPanel ID="ASPxPanel1" runat="server">
        <PanelCollection>
            <dx:PanelContent runat="server">
                <dx:ASPxCallbackPanel ID="cmmCallbackPanel" runat="server" ClientInstanceName="cmmCallbackPanel">
                    <PanelCollection>
                        <dx:PanelContent ID="PanelContent1" runat="server">
                            <div class="AdminUserSearch">
                                <dx:ASPxTextBox ID="TextBoxSearchFilter" runat="server" NullText="Name or ID"></dx:ASPxTextBox>
                                <dx:ASPxComboBox ID="ConstituenciesComboBox" runat="server" TextField="Description" ValueField="Code"></dx:ASPxComboBox>
                                <dx:ASPxCheckBox ID="CheckBoxLoginsOnly" runat="server" Text="Members with logins only"></dx:ASPxCheckBox>
                                <syn:QUATAVIOButton ID="ButtonRefreshResults" runat="server" Text="Search" OnClick="SearchMembersButton_Click"></syn:QUATAVIOButton>
                            </div>
                            <dx:ASPxPageControl ID="TabControlImpersonation" runat="server">
                                <TabPages>
                                    <dx:TabPage Name="CommunityMembers" Text="Community Members">
                                        <ContentCollection>
                                            <dx:ContentControl ID="ContentControl1" runat="server">
                                                <dx:ASPxGridView ID="CommunityMembersLoginsGridView" runat="server" ClientInstanceName="CommunityMembersLoginsGridView" KeyFieldName="ID" AutoGenerateColumns="false"
                                                    OnHtmlRowPrepared="CommunityMembersLoginsGridView_HtmlRowPrepared" OnHtmlDataCellPrepared="CommunityMembersLoginsGridView_HtmlDataCellPrepared" OnCustomCallback="CommunityMembersLoginsGridView_CustomCallback">
                                                    <Columns>
                                                        <dx:GridViewDataTextColumn FieldName="ID" Caption="ID" />
                                                        <dx:GridViewDataTextColumn FieldName="NameExternal" Caption="Name" />
                                                        <dx:GridViewDataTextColumn FieldName="NetworkLogin" Caption="Login as">
                                                            <DataItemTemplate>
                                                                <dx:ASPxHyperLink ID="linkLoginAs" runat="server" Text="Login as" NavigateUrl='<%# "adminusermanagement.aspx?switch=" + Eval("ID") %>'></dx:ASPxHyperLink>
                                                            </DataItemTemplate>
                                                        </dx:GridViewDataTextColumn>
                                                    </Columns>
                                                </dx:ASPxGridView>
                                            </dx:ContentControl>
                                        </ContentCollection>
                                    </dx:TabPage>
                                    <dx:TabPage Name="CurrentMemberData" Text="Current User Community Data">
                                        <ContentCollection>
                                            <dx:ContentControl ID="ContentControl2" runat="server">
                                                <syn:QUATAVIOGridView ID="GridviewCurrentLoggedInUserData" runat="server"></syn:QUATAVIOGridView>
                                            </dx:ContentControl>
                                        </ContentCollection>
                                    </dx:TabPage>
                                </TabPages>
                            </dx:ASPxPageControl>
                        </dx:PanelContent>
                    </PanelCollection>
                </dx:ASPxCallbackPanel>
            </dx:PanelContent>
        </PanelCollection>
    </dx:ASPxPanel>
</asp:Content>
