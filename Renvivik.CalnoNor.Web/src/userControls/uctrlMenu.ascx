<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="uctrlMenu.ascx.cs" Inherits="Renvivik.CalnoNor.Web.userControls.UCtrlMenu" %>
<div id="divMenuItemsContainer" runat="server" class="MenuItemsContainer"></div>
<div id="divMenuItemAttributes" runat="server" class="MenuItemAttributes"></div>
<div id="divMenuItemAttributessoptions" runat="server" class="MenuItemAttributesOptions"></div>
