<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/SynComPortMasterPage.Master" CodeBehind="PaymentReceipt.aspx.cs" Inherits="Renvivik.CalnoNor.Web.PaymentReceipt" Title="Payment receipt" %>
<%@ Register Src="~/UCtrlTransactionResultDebtor.ascx" TagName="UCtrlTransactionResultDebtor" TagPrefix="uc" %>
<%@ Register Src="~/UCtrlTransactionResultDonation.ascx" TagName="UCtrlTransactionResultDonation" TagPrefix="uc" %>
<%@ Register Src="~/UCtrlTransactionResultEvent.ascx" TagName="UCtrlTransactionResultEvent" TagPrefix="uc" %>
<%@ Register Src="~/UCtrlTransactionResultGL.ascx" TagName="UCtrlTransactionResultGL" TagPrefix="uc" %>
<%@ Register Src="~/UCtrlTransactionResultPledgeReceipt.ascx" TagName="UCtrlTransactionResultPledgeReceipt" TagPrefix="uc" %>
<asp:Content ID="ContentPaymentReceipt" ContentPlaceHolderID="masterPageContentPlaceHolder" runat="server">
    <div class="PaymentReceiptPage">
        <asp:Literal ID="customHTMLTopLiteral" runat="server"></asp:Literal>
        <asp:PlaceHolder ID="placeHolderReceipt" runat="server" Visible="false">
            <div class="paymentReceipt">
                <div>Payment: <asp:Label ID="labelPaymentDescription" runat="server"></asp:Label></div>
                <div>Amount paid: <asp:Label ID="labelAmount" runat="server" CssClass="amountPaid"></asp:Label></div>
                <div>Receipt reference: <asp:Label ID="labelReceiptReference" runat="server"></asp:Label></div>
                <div>Comment: <asp:Label ID="labelComment" runat="server"></asp:Label></div>
            </div>
        </asp:PlaceHolder>
        <uc:UCtrlTransactionResultDebtor ID="uxResultDebtor" runat="server" />
        <uc:UCtrlTransactionResultDonation ID="uxResultDonation" runat="server" />
        <uc:UCtrlTransactionResultEvent ID="uxResultEvent" runat="server" />
        <uc:UCtrlTransactionResultGL ID="uxResultGL" runat="server" />
        <uc:UCtrlTransactionResultPledgeReceipt ID="uxResultPledgeReceipt" runat="server" />
    </div>
</asp:Content>
