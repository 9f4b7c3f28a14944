<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="UCtrlTransactionResultEvent.ascx.cs" Inherits="Renvivik.CalnoNor.Web.UCtrlTransactionResultEvent" %>
<asp:PlaceHolder ID="placeholderDisplay" runat="server" Visible="false">
    <div class="transactionResult">Registered: <asp:Label ID="labelInvitee" runat="server"></asp:Label></div>
    <asp:PlaceHolder ID="placeholderTickets" runat="server">
        <table class="eventTickets">
            <tr><th>Ticket</th><th>Price</th><th>Quantity</th><th>Total</th></tr>
            <asp:Repeater ID="repeaterTickets" runat="server" OnItemDataBound="repeaterTickets_OnItemDataBound">
                <ItemTemplate>
                    <tr><td><asp:Label ID="labelDescription" runat="server" /></td><td><asp:Label ID="labelPrice" runat="server" /></td><td><asp:Label ID="labelQuantity" runat="server" /></td><td><asp:Label ID="labelTotal" runat="server" /></td></tr>
                </ItemTemplate>
            </asp:Repeater>
        </table>
    </asp:PlaceHolder>
    <asp:Repeater ID="repeaterCheckboxes" runat="server" OnItemDataBound="repeaterCheckboxes_OnItemDataBound">
        <ItemTemplate><div><asp:Label ID="labelCheckboxDesc" runat="server" /><asp:Label ID="labelCheckboxFlag" runat="server" /></div></ItemTemplate>
    </asp:Repeater>
    <asp:Repeater ID="repeaterTextfields" runat="server" OnItemDataBound="repeaterTextfields_OnItemDataBound">
        <ItemTemplate><div><asp:Label ID="labelDescription" runat="server" /><asp:Label ID="labelComment" runat="server" /></div></ItemTemplate>
    </asp:Repeater>
</asp:PlaceHolder>
