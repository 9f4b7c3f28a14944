<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="UCtrlActionMessageTile.ascx.cs" Inherits="Renvivik.CalnoNor.Web.UserControlsActionCentre.UCtrlActionMessageTile" %>
<%@ Register Assembly="QUATAVIO.WebControls" Namespace="QUATAVIO.WebControls" TagPrefix="syn" %>
<div id="divActionCentreTileContainer" style="display:none">
<div id="ActionCentreTilePlaceholder" runat="server" class="ActionCentreTile ActionCentreTilePlaceholder"><a class="ActionCentreLink" href="actioncentre.aspx">Action Centre</a></div>
<div id="dataJSON" runat="server" style="display:none"><asp:Literal ID="messageCountsDT" runat="server" /></div>
<syn:QUATAVIOAspxHiddenField ID="hdnUserID" runat="server" ClientInstanceName="hdnActionCentreUserID" />
</div>
