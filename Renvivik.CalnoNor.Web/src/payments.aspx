<%@ Page Language="C#" AutoEventWireup="false" MasterPageFile="~/SynComPortMasterPage.Master" CodeBehind="PaymentListing.aspx.cs" Inherits="Renvivik.CalnoNor.Web.PaymentListing" Title="Payments" %>
<%@ Register Src="~/UctrlMakePaymentAmount.ascx" TagName="UctrlMakePaymentAmount" TagPrefix="uc" %>
<asp:Content ID="ContentPaymentsHead" ContentPlaceHolderID="head" runat="server">
    <script type="text/javascript" src="scripts/payments.js"></script>
</asp:Content>
<asp:Content ID="ContentPayments" ContentPlaceHolderID="masterPageContentPlaceHolder" runat="server">
    <div class="PaymentsPage">
        <asp:Literal ID="customHTMLTopLiteral" runat="server"></asp:Literal>
        <asp:PlaceHolder ID="placeholderContent" runat="server">
            <ul class="paymentOptions">
                <asp:Repeater ID="repeaterListOptions" runat="server" OnItemDataBound="repeaterListOptions_ItemDataBound">
                    <ItemTemplate>
                        <li class="paymentOption <asp:Literal ID="literalOptionIconClass" runat="server"></asp:Literal>">
                            <asp:HyperLink ID="hyperlinkOption" runat="server"></asp:HyperLink>
                            <span class="activityLabel"><%# Eval("CommunityPortalActivityLabel") %></span>
                        </li>
                    </ItemTemplate>
                </asp:Repeater>
            </ul>
            <dx:ASPxPopupControl ID="popupPayment" runat="server" ClientInstanceName="popupPayment" HeaderText="Make a payment" Modal="true">
                <ContentCollection>
                    <dx:PopupControlContentControl runat="server">
                        <uc:UctrlMakePaymentAmount ID="uxMakePaymentAmount" runat="server" OriginPage="Payments.aspx" />
                    </dx:PopupControlContentControl>
                </ContentCollection>
            </dx:ASPxPopupControl>
        </asp:PlaceHolder>
    </div>
</asp:Content>
