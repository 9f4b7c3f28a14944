<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="UCtrlEventsExcursionsOrganisersStaff.ascx.cs" Inherits="Renvivik.CalnoNor.Web.UCtrlEventsExcursionsOrganisersStaff" %>
<div class="eventOrganisersStaff">
    <div><label>Organisers</label> <syn:QUATAVIOLabel ID="labelOrganiser1" runat="server" /> <syn:QUATAVIOLabel ID="labelOrganiser2" runat="server" /> <syn:QUATAVIOLabel ID="labelOrganiser3" runat="server" /></div>
    <div><label>Staff</label> <syn:QUATAVIOLabel ID="labelStaff1" runat="server" /> <syn:QUATAVIOLabel ID="labelStaff2" runat="server" /> <syn:QUATAVIOLabel ID="labelStaff3" runat="server" /></div>
</div>
