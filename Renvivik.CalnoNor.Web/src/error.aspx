<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/SynComPortMasterPage.Master" CodeBehind="ErrorPage.aspx.cs" Inherits="Renvivik.CalnoNor.Web.ErrorPage" Title="Error" %>
<%-- The error itself is shown by the master page's error control (UCtrlError). --%>
<asp:Content ID="ContentError" ContentPlaceHolderID="masterPageContentPlaceHolder" runat="server">
</asp:Content>
