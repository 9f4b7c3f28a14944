<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="UctrlPaymentResult.ascx.cs" Inherits="Renvivik.CalnoNor.Web.UctrlPaymentResult" %>
<%@ Register Src="~/userControls/UserCtrlBreadCrumbs.ascx" TagName="UserCtrlBreadCrumbs" TagPrefix="uc" %>
<table class="PaymentResult">
    <tr>
        <td id="tdBreadCrumbsColumn" runat="server" visible="false">
            <div id="DivBreadCrumbsSideColumn" runat="server"><uc:UserCtrlBreadCrumbs ID="UCtrlBreadCrumbs" runat="server" /></div>
        </td>
        <td>
            <h2 id="pageHeading" runat="server"></h2>
            <asp:Literal ID="literalSavesDetailsText" runat="server"></asp:Literal>
            <asp:Literal ID="literalSuccss" runat="server"></asp:Literal>
        </td>
    </tr>
</table>
