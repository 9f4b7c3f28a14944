<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="UCtrlTransactionResultGL.ascx.cs" Inherits="Renvivik.CalnoNor.Web.UCtrlTransactionResultGL" %>
<asp:PlaceHolder ID="placeholderDisplay" runat="server" Visible="false">
    <div class="transactionResult">Your payment has been received.</div>
</asp:PlaceHolder>
