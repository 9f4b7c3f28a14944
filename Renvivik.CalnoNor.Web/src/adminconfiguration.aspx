<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/SynComPortMasterPage.Master" CodeBehind="AdminConfiguration.aspx.cs" Inherits="Renvivik.CalnoNor.Web.AdminConfiguration" Title="Configuration" %>
<%@ Register Src="~/UserControlsAdminConfiguration/UctrlMenuConfigTool.ascx" TagName="UctrlMenuConfigTool" TagPrefix="uc" %>
<%@ Register Src="~/UserControlsAdminConfiguration/UCtrlAdminGeneral.ascx" TagName="UCtrlAdminGeneral" TagPrefix="uc" %>
<%@ Register Src="~/UserControlsAdminConfiguration/UCtrlAdminSideMenuSetting.ascx" TagName="UCtrlAdminSideMenuSetting" TagPrefix="uc" %>
<%@ Register Src="~/UserControlsAdminConfiguration/UCtrlAdminDashboardSetting.ascx" TagName="UCtrlAdminDashboardSetting" TagPrefix="uc" %>
<asp:Content ID="ContentAdminConfiguration" ContentPlaceHolderID="masterPageContentPlaceHolder" runat="server">
    <syn:QUATAVIOAspxPageControl ID="PageControlAdminConfiguration" runat="server">
        <TabPages>
            <dx:TabPage Name="General" Text="General">
                <ContentCollection>
                    <dx:ContentControl runat="server">
                        <uc:UCtrlAdminGeneral ID="UctrlGeneralSetting" runat="server" />
                    </dx:ContentControl>
                </ContentCollection>
            </dx:TabPage>
            <dx:TabPage Name="Menu" Text="Menu">
                <ContentCollection>
                    <dx:ContentControl runat="server">
                        <uc:UctrlMenuConfigTool ID="UctrlMenuConfigTool" runat="server" />
                    </dx:ContentControl>
                </ContentCollection>
            </dx:TabPage>
            <dx:TabPage Name="SideMenu" Text="Side Menu">
                <ContentCollection>
                    <dx:ContentControl runat="server">
                        <uc:UCtrlAdminSideMenuSetting ID="uxsideMenuSetting" runat="server" />
                    </dx:ContentControl>
                </ContentCollection>
            </dx:TabPage>
            <dx:TabPage Name="Dashboard" Text="Page HTML">
                <ContentCollection>
                    <dx:ContentControl runat="server">
                        <uc:UCtrlAdminDashboardSetting ID="uxDashboardSetting" runat="server" />
                    </dx:ContentControl>
                </ContentCollection>
            </dx:TabPage>
        </TabPages>
    </syn:QUATAVIOAspxPageControl>
</asp:Content>
