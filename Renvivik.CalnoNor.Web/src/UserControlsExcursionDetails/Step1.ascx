<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Step1.ascx.cs" Inherits="Renvivik.CalnoNor.Web.UserControlsExcursionDetails.Step1" %>
<div class="excursionStep1">
    <label id="lblDescription" runat="server">Description</label>
    <div id="divEventDescription" runat="server"><div id="EventDescription" runat="server"></div></div>
    <label id="lblAttire" runat="server">Attire and packing list</label>
    <div id="divMemoEventAttire" runat="server"><syn:QUATAVIOAspxMemo ID="MemoEventAttireAndPackingList" runat="server" ReadOnly="true" /></div>
    <div><label>Starts</label> <syn:QUATAVIOAspxTextBox ID="TextBoxEventStartDate" runat="server" ReadOnly="true" /></div>
    <div><label>Ends</label> <syn:QUATAVIOAspxTextBox ID="TextBoxEventEndDate" runat="server" ReadOnly="true" /></div>
    <div><label>Respond by</label> <syn:QUATAVIOAspxTextBox ID="TextBoxEventRSVPBy" runat="server" ReadOnly="true" /></div>
    <div id="locationDiv" runat="server" class="excursionLocation">
        <div id="locationDescriptionParentDiv" runat="server"><label>Location</label> <div id="locationDescriptionDiv" runat="server"></div></div>
        <div id="locationAddressParentDiv" runat="server"><label>Address</label> <div id="locationAddressDiv" runat="server"></div></div>
        <div id="locationHtmlParentDiv" runat="server"><div id="locationHtmlDiv" runat="server"></div></div>
    </div>
</div>
