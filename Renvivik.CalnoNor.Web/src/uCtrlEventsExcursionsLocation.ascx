<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="uCtrlEventsExcursionsLocation.ascx.cs" Inherits="Renvivik.CalnoNor.Web.UCtrlEventsExcursionsLocation" %>
<div id="locationDiv" runat="server" class="eventLocation">
    <div id="locationDescriptionDiv" runat="server"><label>Location</label> <syn:QUATAVIOLabel ID="locationDescriptionLabel" runat="server" /></div>
    <div id="locationAddressDiv" runat="server"><label>Address</label> <syn:QUATAVIOLabel ID="locationAddressLabel" runat="server" /></div>
    <div id="htmlDiv" runat="server"><div id="locationHtmlDiv" runat="server"></div></div>
</div>
