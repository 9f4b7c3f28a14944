<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="UserCtrlBreadCrumbs.ascx.cs" Inherits="Renvivik.CalnoNor.Web.userControls.UserCtrlBreadCrumbs" %>
<ul id="ULBreadCrumbs" runat="server" class="BreadCrumbs"></ul>
