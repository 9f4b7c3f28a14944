<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="UCtrlTransactionResultPledgeReceipt.ascx.cs" Inherits="Renvivik.CalnoNor.Web.UCtrlTransactionResultPledgeReceipt" %>
<asp:PlaceHolder ID="placeholderDisplay" runat="server" Visible="false">
    <div class="transactionResult">Your pledge payment has been received.</div>
</asp:PlaceHolder>
