<%@ Page Language="C#" AutoEventWireup="false" MasterPageFile="~/SynComPortMasterPage.Master" CodeBehind="IntroPage.aspx.cs" Inherits="Renvivik.CalnoNor.Web.IntroPage" Title="Introduction" %>
<asp:Content ID="ContentIntro" ContentPlaceHolderID="masterPageContentPlaceHolder" runat="server">
    <div class="IntroPage">
        <asp:Literal ID="customHTMLTopLiteral" runat="server"></asp:Literal>
        <asp:Literal ID="systemMessagesLiteral" runat="server"></asp:Literal>
    </div>
</asp:Content>
