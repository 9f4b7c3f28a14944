<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="UCtrlAdhocPaymentDetail.ascx.cs" Inherits="Renvivik.CalnoNor.Web.UCtrlAdhocPaymentDetail" %>
<div class="AdhocPaymentDetail">
    <asp:HiddenField ID="EPS_FINGERPRINT" runat="server" />
    <asp:HiddenField ID="EPS_REDIRECT" runat="server" Value="true" />
    <asp:HiddenField ID="EPS_RESULTURL" runat="server" />
    <asp:HiddenField ID="EPS_CALLBACKURL" runat="server" />
    <asp:HiddenField ID="EPS_RESULTPARAMS" runat="server" Value="true" />
    <asp:HiddenField ID="EPS_TIMESTAMP" runat="server" />
    <asp:HiddenField ID="EPS_MERCHANT" runat="server" />
    <asp:HiddenField ID="EPS_REFERENCEID" runat="server" />
    <asp:HiddenField ID="EPS_AMOUNT" runat="server" />
    <asp:HiddenField ID="EPS_CARDTYPE" runat="server" />
    <asp:PlaceHolder ID="placeHolderFail" runat="server" Visible="false">
        <div class="paymentFail"><asp:Label ID="errorNotifyTxt" runat="server" CssClass="errorNotifyTxt"></asp:Label></div>
    </asp:PlaceHolder>
    <asp:PlaceHolder ID="placeholderCreditCardAdhoc" runat="server">
        <label>Card type</label>
        <syn:QUATAVIOComboBox ID="cardType" runat="server" ValueField="Code" TextField="Description" AutoPostBack="true" OnSelectedIndexChanged="cardType_OnSelectedIndexChanged" />
        <label>Card number</label>
        <dx:ASPxTextBox ID="EPS_CARDNUMBER" runat="server" MaxLength="19" />
        <label>Expiry</label>
        <syn:QUATAVIOComboBox ID="EPS_EXPIRYMONTH" runat="server">
            <Items>
                <dx:ListEditItem Value="01" Text="01" /><dx:ListEditItem Value="02" Text="02" /><dx:ListEditItem Value="03" Text="03" />
                <dx:ListEditItem Value="04" Text="04" /><dx:ListEditItem Value="05" Text="05" /><dx:ListEditItem Value="06" Text="06" />
                <dx:ListEditItem Value="07" Text="07" /><dx:ListEditItem Value="08" Text="08" /><dx:ListEditItem Value="09" Text="09" />
                <dx:ListEditItem Value="10" Text="10" /><dx:ListEditItem Value="11" Text="11" /><dx:ListEditItem Value="12" Text="12" />
            </Items>
        </syn:QUATAVIOComboBox>
        <syn:QUATAVIOComboBox ID="EPS_EXPIRYYEAR" runat="server" />
        <label>CCV</label>
        <dx:ASPxImage ID="ccvTooltip" runat="server" ToolTip="The 3 or 4 digits on the back of the card" />
        <dx:ASPxTextBox ID="EPS_CCV" runat="server" MaxLength="4" />
    </asp:PlaceHolder>
</div>
