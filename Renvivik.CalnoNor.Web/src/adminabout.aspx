<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/SynComPortMasterPage.Master" CodeBehind="aboutAdmin.aspx.cs" Inherits="Renvivik.CalnoNor.Web.aboutAdmin" Title="About" %>
<asp:Content ID="ContentAbout" ContentPlaceHolderID="masterPageContentPlaceHolder" runat="server">
    <syn:QUATAVIORoundPanel ID="mainQUATAVIORoundPanel" runat="server" HeaderText="About the Community Portal">
        <PanelCollection>
            <dx:PanelContent ID="PanelContent1" runat="server">
                <div id="renvivikLogoDiv" runat="server" class="renvivikLogoDiv"></div>
                <syn:QUATAVIOGridView ID="configQUATAVIOGridView" runat="server" KeyFieldName="Description"></syn:QUATAVIOGridView>
            </dx:PanelContent>
        </PanelCollection>
    </syn:QUATAVIORoundPanel>
</asp:Content>
