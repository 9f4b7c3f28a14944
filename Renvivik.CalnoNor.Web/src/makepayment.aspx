<%@ Page Language="C#" AutoEventWireup="false" MasterPageFile="~/SynComPortMasterPage.Master" CodeBehind="MakePayment.aspx.cs" Inherits="Renvivik.CalnoNor.Web.MakePayment" Title="Make a payment" %>
<%@ Register Src="~/UctrlMakePaymentAmount.ascx" TagName="UctrlMakePaymentAmount" TagPrefix="uc" %>
<%@ Register Src="~/UctrlPaymentDetailUpdate.ascx" TagName="UctrlPaymentDetailUpdate" TagPrefix="uc" %>
<%@ Register Src="~/UCtrlAdhocPaymentDetail.ascx" TagName="UCtrlAdhocPaymentDetail" TagPrefix="uc" %>
<%@ Register Src="~/UctrlPaymentDetail.ascx" TagName="UctrlPaymentDetail" TagPrefix="uc" %>
<%@ Register Src="~/UctrlPaymentExisting.ascx" TagName="UctrlPaymentExisting" TagPrefix="uc" %>
<asp:Content ID="ContentMakePaymentHead" ContentPlaceHolderID="head" runat="server">
    <script type="text/javascript" src="scripts/payments.js"></script>
</asp:Content>
<asp:Content ID="ContentMakePayment" ContentPlaceHolderID="masterPageContentPlaceHolder" runat="server">
    <div class="MakePaymentPage">
        <dx:ASPxGlobalEvents ID="globalEvents" runat="server" />
        <syn:QUATAVIOPopUpControl ID="popupConfirmPayment" runat="server" ClientInstanceName="popupConfirmPayment" HeaderText="Confirm payment" Modal="true">
            <ContentCollection>
                <dx:PopupControlContentControl runat="server">
                    <syn:QUATAVIOAspxLabel ID="labelPopupConfirmMessage" runat="server" />
                    <syn:QUATAVIOButton ID="buttonPopupConfirmPaymentOK" runat="server" Text="OK" AutoPostBack="false" />
                    <syn:QUATAVIOButton ID="buttonPopupConfirmPaymentCancel" runat="server" Text="Cancel" AutoPostBack="false" />
                </dx:PopupControlContentControl>
            </ContentCollection>
        </syn:QUATAVIOPopUpControl>
        <asp:Literal ID="customHTMLTopLiteral" runat="server"></asp:Literal>
        <asp:PlaceHolder ID="placeHolderContainer" runat="server">
            <div class="paymentSummary">
                <asp:Label ID="labelPaymentDescription" runat="server" CssClass="paymentDescription"></asp:Label>
                <asp:PlaceHolder ID="placeHolderSurcharge" runat="server" Visible="false">
                    <div>Amount: <asp:Label ID="labelPaymentBeforeSurcharge" runat="server"></asp:Label></div>
                    <div>Surcharge: <asp:Label ID="labelSurchargeAmount" runat="server"></asp:Label></div>
                </asp:PlaceHolder>
                <div>Amount to pay: <asp:Label ID="amountToPay" runat="server" CssClass="amountToPay"></asp:Label></div>
                <asp:PlaceHolder ID="placeholderEvents" runat="server" Visible="false">
                    <div>Tickets reserved for <asp:Label ID="labelEventTicketTimeLeftCounter" runat="server"></asp:Label></div>
                </asp:PlaceHolder>
            </div>
            <asp:PlaceHolder ID="placeHolderNoAmount" runat="server" Visible="false">
                <dx:ASPxPopupControl ID="popupPayment" runat="server" ClientInstanceName="popupPayment" HeaderText="Make a payment" ShowOnPageLoad="true">
                    <ContentCollection>
                        <dx:PopupControlContentControl runat="server">
                            <uc:UctrlMakePaymentAmount ID="uxMakePaymentAmount" runat="server" ShowPlaceholderStudentDebtor="true" OriginPage="MakePayment.aspx" />
                        </dx:PopupControlContentControl>
                    </ContentCollection>
                </dx:ASPxPopupControl>
                <syn:QUATAVIOButton ID="btnEnterAmount" runat="server" Text="Enter the amount" AutoPostBack="false" Visible="false" ClientSideEvents-Click="function(s, e) { popupPayment.Show(); }" />
            </asp:PlaceHolder>
            <asp:PlaceHolder ID="placeHolderMain" runat="server" Visible="false">
                <dx:ASPxRadioButtonList ID="newExistingType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="newExistingType_OnSelectedIndexChanged">
                    <Items>
                        <dx:ListEditItem Value="new" Text="New card" />
                        <dx:ListEditItem Value="existing" Text="Saved cards" />
                        <dx:ListEditItem Value="manage" Text="Manage stored cards" />
                    </Items>
                </dx:ASPxRadioButtonList>
                <asp:PlaceHolder ID="placeHolderSaveDetailsForNextTime" runat="server" Visible="false">
                    <dx:ASPxCheckBox ID="toggleSaveDetailsForNextTime" runat="server" AutoPostBack="true" Visible="false" OnCheckedChanged="toggleSaveDetailsForNextTime_OnCheckedChanged" />
                </asp:PlaceHolder>
                <uc:UctrlPaymentDetailUpdate ID="uxPaymentDetailResult" runat="server" />
                <uc:UCtrlAdhocPaymentDetail ID="uxAdhocPayment" runat="server" />
                <uc:UctrlPaymentDetail ID="uxSaveNewPayment" runat="server" Visible="false" ResultPageURL="MakePayment.aspx" />
                <uc:UctrlPaymentExisting ID="uxExisting" runat="server" />
                <div class="paymentButtons">
                    <dx:ASPxButton ID="buttonNextCreditCard" runat="server" Text="Next" AutoPostBack="false" Visible="false" />
                    <dx:ASPxButton ID="buttonPayNowAdhoc" runat="server" Text="Pay now" AutoPostBack="false" ClientSideEvents-Click="function(s, e) { _Syn.Payment.MakePayment.SubmitAdhoc(); }" />
                    <dx:ASPxButton ID="buttonPayNowExisting" runat="server" Text="Pay now with the stored card" OnClick="buttonPayNowExisting_OnClick" />
                </div>
            </asp:PlaceHolder>
            <syn:QUATAVIOButton ID="buttonCancel" runat="server" Text="Cancel" OnClick="buttonCancel_OnClick" />
        </asp:PlaceHolder>
    </div>
</asp:Content>
