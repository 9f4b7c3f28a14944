<%@ Page Language="C#" AutoEventWireup="false" MasterPageFile="~/SynComPortMasterPage.Master" CodeBehind="Applications.aspx.cs" Inherits="Renvivik.CalnoNor.Web.Applications" Title="Applications" %>
<asp:Content ID="ContentApplications" ContentPlaceHolderID="masterPageContentPlaceHolder" runat="server">
    <div class="ApplicationsPage">
        <asp:Literal ID="customHTMLTopLiteral" runat="server"></asp:Literal>
        <span class="app_for">Applications</span> <asp:Label ID="forLabel" runat="server" CssClass="app_for_name"></asp:Label>
        <asp:Table ID="applicationsTable" runat="server" CssClass="applicationsTable"></asp:Table>
    </div>
</asp:Content>
