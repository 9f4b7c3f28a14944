<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="UctrlPaymentExisting.ascx.cs" Inherits="Renvivik.CalnoNor.Web.UctrlPaymentExisting" %>
<div class="PaymentExisting">
    <asp:PlaceHolder ID="placeHolderFail" runat="server" Visible="false">
        <div class="paymentFail"><asp:Label ID="errorNotifyTxt" runat="server" CssClass="errorNotifyTxt"></asp:Label></div>
    </asp:PlaceHolder>
    <asp:PlaceHolder ID="placeholderCreditCardContainer" runat="server">
        <asp:Label ID="paymentTypeToUseTxt" runat="server" Text="Select the stored card to pay with"></asp:Label>
        <syn:QUATAVIOGridView ID="creditCardGrid" runat="server" AutoGenerateColumns="false" KeyFieldName="DebtorPaymentMethodsOnlineSeq"
            OnHtmlDataCellPrepared="creditCardGrid_OnHtmlDataCellPrepared">
            <Columns>
                <dx:GridViewDataTextColumn Name="DebtorName" FieldName="DebtorName" Caption="Account" />
                <dx:GridViewDataTextColumn Name="CreditCardTypeDescription" FieldName="CreditCardTypeDescription" Caption="Card type" />
                <dx:GridViewDataTextColumn Name="CreditCardReference" FieldName="CreditCardReference" Caption="Card number" />
                <dx:GridViewDataTextColumn Name="CreditCardExpiry" FieldName="CreditCardExpiry" Caption="Expiry" />
                <dx:GridViewDataTextColumn Name="UseCard" FieldName="DebtorPaymentMethodsOnlineSeq" Caption="">
                    <DataItemTemplate><syn:QUATAVIOButton ID="useCardBtn" runat="server" Text="Use this card" /></DataItemTemplate>
                </dx:GridViewDataTextColumn>
            </Columns>
        </syn:QUATAVIOGridView>
    </asp:PlaceHolder>
</div>
