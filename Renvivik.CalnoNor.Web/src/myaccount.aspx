<%@ Page Language="C#" AutoEventWireup="false" MasterPageFile="~/SynComPortMasterPage.Master" CodeBehind="MyAccountPage.aspx.cs" Inherits="Renvivik.CalnoNor.Web.MyAccountPage" Title="My Account" %>
<asp:Content ID="ContentMyAccount" ContentPlaceHolderID="masterPageContentPlaceHolder" runat="server">
    <div class="MyAccountPage">
        <div id="CustomHtml" runat="server"></div>
        <asp:Label ID="emailResponseLabel" runat="server"></asp:Label>
        <asp:PlaceHolder ID="contactDetailsPlaceHolder" runat="server"></asp:PlaceHolder>
        <asp:Literal ID="customHTMLBottomLiteral" runat="server"></asp:Literal>
    </div>
</asp:Content>
