<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/SynComPortMasterPage.Master" CodeBehind="login.aspx.cs" Inherits="Renvivik.CalnoNor.Web.login" Title="Login" %>
<%@ Register Src="~/userControls/uctrlLogin.ascx" TagName="UctrlLogin" TagPrefix="uc" %>
<%-- The master page shows the login box (it loads userControls/uctrlLogin.ascx on the login page); this page's own copy
     stays hidden. --%>
<asp:Content ID="ContentLogin" ContentPlaceHolderID="masterPageContentPlaceHolder" runat="server">
    <uc:UctrlLogin ID="uxLogin" runat="server" Visible="false" />
</asp:Content>
