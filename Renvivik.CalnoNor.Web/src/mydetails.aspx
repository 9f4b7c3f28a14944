<%@ Page Language="C#" AutoEventWireup="false" MasterPageFile="~/SynComPortMasterPage.Master" CodeBehind="MyDetailsPage.aspx.cs" Inherits="Renvivik.CalnoNor.Web.MyDetailsPage" Title="My Details" %>
<asp:Content ID="ContentMyDetails" ContentPlaceHolderID="masterPageContentPlaceHolder" runat="server">
    <%-- a grid value sent and not yet actioned carries the stored one (MyDetailsManager's tooltip); a save's message --%>
    <style type="text/css">
        .MyDetailsPage .infoToolTip { display: inline; color: #a05000; }
        .MyDetailsPage .infoToolTip .tooltipValue:before { content: "Sent to the school, not yet actioned (now "; }
        .MyDetailsPage .infoToolTip .tooltipValue:after { content: ")"; }
        .MyDetailsPage .myDetailsError { color: #c00000; }
    </style>
    <div class="MyDetailsPage">
        <div id="customHTMLTopLiteral" runat="server"></div>
        <div id="divMyDetailsParentDisclaimer" runat="server" class="myDetailsParentDisclaimer"></div>
        <asp:Literal ID="customHTMLTooltipTemplate" runat="server"></asp:Literal>
        <dx:ASPxGlobalEvents ID="globalEvents" runat="server"></dx:ASPxGlobalEvents>
        <asp:PlaceHolder ID="placeholderDynamicDetails" runat="server"></asp:PlaceHolder>
        <asp:Literal ID="customHTMLBottomLiteral" runat="server"></asp:Literal>
        <syn:QUATAVIOAspxHiddenField ID="hiddenfieldMyDetails" runat="server"></syn:QUATAVIOAspxHiddenField>
    </div>
</asp:Content>
