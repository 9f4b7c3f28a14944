<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="UctrlPaymentDetail.ascx.cs" Inherits="Renvivik.CalnoNor.Web.UctrlPaymentDetail" %>
<div class="PaymentDetail">
    <asp:PlaceHolder ID="headingPlaceholder" runat="server"><h3>Payment details</h3></asp:PlaceHolder>
    <asp:HiddenField ID="EPS_FINGERPRINT" runat="server" />
    <asp:HiddenField ID="EPS_REDIRECT" runat="server" Value="true" />
    <asp:HiddenField ID="EPS_RESULTURL" runat="server" />
    <asp:HiddenField ID="EPS_RESULTPARAMS" runat="server" Value="true" />
    <asp:HiddenField ID="EPS_TIMESTAMP" runat="server" />
    <asp:HiddenField ID="EPS_MERCHANT" runat="server" />
    <asp:HiddenField ID="EPS_TYPE" runat="server" Value="CRN" />
    <asp:HiddenField ID="EPS_CRN" runat="server" />
    <asp:HiddenField ID="EPS_ACTION" runat="server" />
    <asp:PlaceHolder ID="placeHolderFail" runat="server" Visible="false">
        <div class="paymentFail"><asp:Label ID="errorNotifyTxt" runat="server" CssClass="errorNotifyTxt"></asp:Label></div>
    </asp:PlaceHolder>
    <asp:PlaceHolder ID="paymentPlaceholder" runat="server">
        <asp:PlaceHolder ID="placeholderStep1" runat="server">
            <asp:PlaceHolder ID="placeholderDebtors" runat="server">
                <label>Account</label>
                <syn:QUATAVIOComboBox ID="dropdownDebtors" runat="server" ValueField="DebtorIDFull" TextField="DebtorName" />
            </asp:PlaceHolder>
            <syn:QUATAVIOButton ID="btnDebtorSelectionNext" runat="server" Text="Next" OnClick="btnDebtorSelectionNext_OnClick" PostBackUrl="~/ManageStoredCards.aspx" />
        </asp:PlaceHolder>
        <asp:PlaceHolder ID="placeholderStep2" runat="server">
            <div id="paymentTypeDiv" runat="server" class="paymentType">
                <asp:RadioButtonList ID="radioButtonListPaymentType" runat="server" RepeatDirection="Horizontal">
                    <asp:ListItem Value="creditcard" Text="Credit card"></asp:ListItem>
                    <asp:ListItem Value="directdebit" Text="Direct debit"></asp:ListItem>
                </asp:RadioButtonList>
            </div>
            <asp:PlaceHolder ID="editPaymentOptionInfoPlaceholder" runat="server" Visible="false">
                <div id="HTMLeditInfoText" runat="server" class="editInfoText"></div>
            </asp:PlaceHolder>
            <asp:PlaceHolder ID="placeHolderCreditCard" runat="server"><div class="paymentTypeCreditCard">
                <label>Card type</label>
                <syn:QUATAVIOComboBox ID="comboBoxCardType" runat="server" ValueField="Code" TextField="Description" />
                <label>Card holder name</label>
                <dx:ASPxTextBox ID="cardHolderName" runat="server" />
                <label>Issuing bank</label>
                <dx:ASPxTextBox ID="cardIssuingBank" runat="server" />
                <label>Card number</label>
                <dx:ASPxImage ID="imagePreviousCardNumberHint" runat="server" Visible="false" />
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
                <%-- The form's action is the bank's (ManageStoredCards.aspx.cs): the card's Save sends the card there; the
                     buttons that the page itself answers post back to it. --%>
                <dx:ASPxButton ID="buttonNextCreditCard" runat="server" Text="Next" AutoPostBack="false" ClientSideEvents-Click="function(s, e) { _Syn.Payment.FeePaymentOption.SubmitCreditCard(s, e); }" />
            </div></asp:PlaceHolder>
            <asp:PlaceHolder ID="placeholderDirectDebit" runat="server"><div class="paymentTypeDirectDebit">
                <asp:PlaceHolder ID="customHTMLTopPlaceholder" runat="server"><asp:Label ID="customHtmlTopTxt" runat="server"></asp:Label></asp:PlaceHolder>
                <label>Financial institution</label>
                <dx:ASPxTextBox ID="ddFinancialInstitution" runat="server" OnValidation="ddFinancialInstitution_OnValidation" />
                <label>Branch</label>
                <dx:ASPxTextBox ID="ddBranchName" runat="server" OnValidation="ddBranchName_OnValidation" />
                <label>Account name</label>
                <dx:ASPxTextBox ID="ddAccountName" runat="server" OnValidation="ddAccountName_OnValidation" />
                <label>BSB</label>
                <dx:ASPxTextBox ID="ddBSB" runat="server" OnValidation="ddBSB_OnValidation" />
                <label>Account number</label>
                <dx:ASPxTextBox ID="ddAccountNo" runat="server" OnValidation="ddAccountNo_OnValidation" />
                <asp:PlaceHolder ID="customHTMLBottomPlaceholder" runat="server"><asp:Label ID="customHtmlBottomTxt" runat="server"></asp:Label></asp:PlaceHolder>
                <dx:ASPxButton ID="nextDirectDebitBtn" runat="server" Text="Next" OnClick="nextDirectDebitBtn_OnClick" PostBackUrl="~/ManageStoredCards.aspx" />
            </div></asp:PlaceHolder>
        </asp:PlaceHolder>
        <asp:PlaceHolder ID="buttonPlaceholder" runat="server">
            <syn:QUATAVIOButton ID="buttonPrevious" runat="server" Text="Previous" OnClick="buttonPrevious_OnClick" PostBackUrl="~/ManageStoredCards.aspx" CausesValidation="false" />
        </asp:PlaceHolder>
    </asp:PlaceHolder>
</div>
