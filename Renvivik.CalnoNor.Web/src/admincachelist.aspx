<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/SynComPortMasterPage.Master" CodeBehind="AdminCacheListPage.aspx.cs" Inherits="Renvivik.CalnoNor.Web.AdminCacheListPage" Title="Cache" %>
<asp:Content ID="ContentCacheList" ContentPlaceHolderID="masterPageContentPlaceHolder" runat="server">
    <syn:QUATAVIORoundPanel ID="mainQUATAVIORoundPanel" runat="server" HeaderText="Cache">
        <PanelCollection>
            <dx:PanelContent ID="PanelContent1" runat="server">
                <asp:Label ID="cacheCountLabel" runat="server"></asp:Label>
                <syn:QUATAVIOGridView ID="viewCacheQUATAVIOGridView" runat="server"></syn:QUATAVIOGridView>
            </dx:PanelContent>
        </PanelCollection>
    </syn:QUATAVIORoundPanel>
</asp:Content>
