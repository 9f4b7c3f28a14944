<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="UctrlPaymentDetailUpdate.ascx.cs" Inherits="Renvivik.CalnoNor.Web.UctrlPaymentDetailUpdate" %>
<div class="PaymentDetailUpdate">
    <asp:PlaceHolder ID="successPlaceholder" runat="server" Visible="false">
        <asp:Label ID="succssActionTxt" runat="server"></asp:Label>
        <asp:PlaceHolder ID="ddPlaceholder" runat="server" Visible="false">
            <div>Financial institution: <asp:Label ID="ddFinancialInstitution" runat="server"></asp:Label></div>
            <div>Branch: <asp:Label ID="ddBranchName" runat="server"></asp:Label></div>
            <div>Account name: <asp:Label ID="ddAccountName" runat="server"></asp:Label></div>
            <div>BSB: <asp:Label ID="ddBSB" runat="server"></asp:Label></div>
            <div>Account number: <asp:Label ID="ddAccountNo" runat="server"></asp:Label></div>
        </asp:PlaceHolder>
        <asp:PlaceHolder ID="ccPlaceholder" runat="server" Visible="false">
            <div>Card type: <asp:Label ID="ccType" runat="server"></asp:Label></div>
            <div>Card holder: <asp:Label ID="ccHolderName" runat="server"></asp:Label></div>
            <div>Issuing bank: <asp:Label ID="ccIssuingBank" runat="server"></asp:Label></div>
            <div>Card number: <asp:Label ID="ccNumber" runat="server"></asp:Label></div>
            <div>Expiry: <asp:Label ID="ccExpiry" runat="server"></asp:Label></div>
        </asp:PlaceHolder>
    </asp:PlaceHolder>
    <asp:PlaceHolder ID="failPlaceholder" runat="server" Visible="false">
        <div class="paymentFail"><asp:Label ID="failActionTxt" runat="server"></asp:Label></div>
    </asp:PlaceHolder>
</div>
