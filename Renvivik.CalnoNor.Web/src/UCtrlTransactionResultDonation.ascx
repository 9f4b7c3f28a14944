<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="UCtrlTransactionResultDonation.ascx.cs" Inherits="Renvivik.CalnoNor.Web.UCtrlTransactionResultDonation" %>
<asp:PlaceHolder ID="placeholderDisplay" runat="server" Visible="false">
    <div class="transactionResult">Your donation has been received.</div>
    <div class="taxDeductible"><asp:Label ID="labelTaxDeductible" runat="server"></asp:Label></div>
</asp:PlaceHolder>
