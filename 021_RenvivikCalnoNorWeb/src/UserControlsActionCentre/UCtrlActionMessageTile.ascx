<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="UCtrlActionMessageTile.ascx.cs" Inherits="Renvivik.CalnoNor.Web.UserControlsActionCentre.UCtrlActionMessageTile" %>
<%@ Register Assembly="QUATAVIO.WebControls" Namespace="QUATAVIO.WebControls" TagPrefix="syn" %>
<div id="ActionCentreTilePlaceholder" runat="server" class="ActionCentreTile"></div>
<div id="dataJSON" runat="server" style="display:none"><asp:Literal ID="messageCountsDT" runat="server" /></div>
<syn:QUATAVIOAspxHiddenField ID="hdnUserID" runat="server" ClientInstanceName="hdnActionCentreUserID" />
