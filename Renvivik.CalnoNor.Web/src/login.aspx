<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/SynComPortMasterPage.Master" CodeBehind="login.aspx.cs" Inherits="Renvivik.CalnoNor.Web.login" Title="Login" %>
<%-- The master page shows the login box: on the login page it loads userControls/uctrlLogin.ascx itself, after its form
     is initialised (the box sets the focus, which needs the form). A second copy here (the designer's uxLogin) would
     initialise before the form and fail, so the page adds none of its own. --%>
<asp:Content ID="ContentLogin" ContentPlaceHolderID="masterPageContentPlaceHolder" runat="server">
</asp:Content>
