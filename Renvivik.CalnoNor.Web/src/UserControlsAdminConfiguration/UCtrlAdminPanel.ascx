<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="UCtrlAdminPanel.ascx.cs" Inherits="Renvivik.CalnoNor.Web.UCtrlAdminPanel" %>
<div class="AdminPanel">
    <span class="AdminPanelTitle">Administrator</span>
    <a href="adminconfiguration.aspx">Configuration</a> |
    <a href="adminusermanagement.aspx">User management</a> |
    <a href="admincachelist.aspx">Cache</a> |
    <a href="adminabout.aspx">About</a>
    <asp:Label ID="labelImpersonation" runat="server" CssClass="AdminImpersonation"></asp:Label>
</div>
