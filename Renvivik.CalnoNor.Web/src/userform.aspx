<%@ Page Language="C#" AutoEventWireup="false" MasterPageFile="~/SynComPortMasterPage.Master" CodeBehind="uForm.aspx.cs" Inherits="Renvivik.CalnoNor.Web.uForm" Title="Forms" %>
<asp:Content ID="ContentUserForm" ContentPlaceHolderID="masterPageContentPlaceHolder" runat="server">
    <asp:Panel ID="bodyPanel" runat="server" CssClass="UserFormPage">
        <asp:Literal ID="customHTMLTopLiteral" runat="server"></asp:Literal>
        <asp:Panel ID="userFromPanel" runat="server"></asp:Panel>
    </asp:Panel>
</asp:Content>
