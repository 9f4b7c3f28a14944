<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="UCtrlError.ascx.cs" Inherits="Renvivik.CalnoNor.Web.UCtrlError" %>
<%@ Register Assembly="QUATAVIO.WebControls" Namespace="QUATAVIO.WebControls" TagPrefix="syn" %>
<div class="UCtrlError">
    <div id="portalErrorMessage" runat="server" class="portalErrorMessage" visible="false"></div>
    <syn:QUATAVIOButton ID="ShowStackTraceButton" runat="server" Text="Show details" AutoPostBack="false" Visible="false">
        <ClientSideEvents Click="function(s, e) { _Syn.toggle('portalErrorStackTrace'); }" />
    </syn:QUATAVIOButton>
    <div id="portalErrorStackTrace" class="portalErrorStackTrace" style="display:none">
        <div id="portalErrorStackTraceText" runat="server"></div>
    </div>
</div>
