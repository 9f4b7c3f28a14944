<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="UCtrlTransactionResultDebtor.ascx.cs" Inherits="Renvivik.CalnoNor.Web.UCtrlTransactionResultDebtor" %>
<asp:PlaceHolder ID="placeholderDisplay" runat="server" Visible="false">
    <div class="transactionResult">Your payment has been received and will be applied to the account.</div>
</asp:PlaceHolder>
