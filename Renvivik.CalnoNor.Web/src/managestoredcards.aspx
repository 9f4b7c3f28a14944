<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/SynComPortMasterPage.Master" CodeBehind="ManageStoredCards.aspx.cs" Inherits="Renvivik.CalnoNor.Web.ManageStoredCards" Title="Stored cards" %>
<%@ Register Src="~/UctrlPaymentDetailUpdate.ascx" TagName="UctrlPaymentDetailUpdate" TagPrefix="uc" %>
<%@ Register Src="~/UctrlPaymentDetail.ascx" TagName="UctrlPaymentDetail" TagPrefix="uc" %>
<%@ Register Src="~/userControls/UserCtrlBreadCrumbs.ascx" TagName="UserCtrlBreadCrumbs" TagPrefix="uc" %>
<asp:Content ID="ContentManageStoredCardsHead" ContentPlaceHolderID="head" runat="server">
    <script type="text/javascript" src="scripts/payments.js"></script>
</asp:Content>
<asp:Content ID="ContentManageStoredCards" ContentPlaceHolderID="masterPageContentPlaceHolder" runat="server">
    <div class="ManageStoredCardsPage">
        <asp:PlaceHolder ID="placeHolderContainer" runat="server">
            <asp:Literal ID="customHTMLTopLiteral" runat="server"></asp:Literal>
            <div id="PaymentBreadCrumbs" runat="server" visible="false">
                <div id="BreadCrumbsColumn" runat="server" visible="false"><uc:UserCtrlBreadCrumbs ID="UCtrlBreadCrumbs" runat="server" /></div>
            </div>
            <asp:PlaceHolder ID="paymentDetailUpdateResultPlaceHolder" runat="server" Visible="false">
                <uc:UctrlPaymentDetailUpdate ID="uxPaymentDetailResult" runat="server" />
            </asp:PlaceHolder>
            <asp:PlaceHolder ID="paymentDetailPlaceHolder" runat="server" Visible="false">
                <uc:UctrlPaymentDetail ID="uxPaymentDetail" runat="server" ResultPageURL="ManageStoredCards.aspx" />
            </asp:PlaceHolder>
            <asp:PlaceHolder ID="paymentExistingPlaceHolder" runat="server">
                <asp:PlaceHolder ID="creditCardHolder" runat="server">
                    <h3>Credit cards</h3>
                    <syn:QUATAVIOGridView ID="creditCardGrid" runat="server" AutoGenerateColumns="false" KeyFieldName="DebtorPaymentMethodsOnlineSeq"
                        OnHtmlDataCellPrepared="grid_OnHtmlDataCellPrepared">
                        <Columns>
                            <dx:GridViewDataTextColumn Name="DebtorName" FieldName="DebtorName" Caption="Account" />
                            <dx:GridViewDataTextColumn Name="CreditCardTypeDescription" FieldName="CreditCardTypeDescription" Caption="Card type" />
                            <dx:GridViewDataTextColumn Name="CreditCardReference" FieldName="CreditCardReference" Caption="Card number" />
                            <dx:GridViewDataTextColumn Name="CreditCardExpiry" FieldName="CreditCardExpiry" Caption="Expiry" />
                            <dx:GridViewDataTextColumn Name="Actions" FieldName="DebtorPaymentMethodsOnlineSeq" Caption="">
                                <DataItemTemplate>
                                    <asp:PlaceHolder ID="placeholderActivatedPaymentOption" runat="server" Visible="false">
                                        <asp:Label ID="labelPaymentOptionIsActive" runat="server"></asp:Label>
                                        <syn:QUATAVIOButton ID="deactivateBtn" runat="server" Text="Stop automatic payments" OnClick="deactivateBtn_OnClick" />
                                    </asp:PlaceHolder>
                                    <syn:QUATAVIOButton ID="activateBtn" runat="server" Text="Use for automatic payments" OnClick="activateBtn_OnClick" />
                                    <syn:QUATAVIOButton ID="editBtn" runat="server" Text="Edit" OnClick="editSingleCCBtn_OnClick" />
                                    <syn:QUATAVIOButton ID="deleteBtn" runat="server" Text="Delete" OnClick="deleteCCBtn_OnClick" />
                                </DataItemTemplate>
                            </dx:GridViewDataTextColumn>
                        </Columns>
                    </syn:QUATAVIOGridView>
                </asp:PlaceHolder>
                <asp:PlaceHolder ID="directDebitHolder" runat="server">
                    <h3>Bank accounts</h3>
                    <syn:QUATAVIOGridView ID="directDebitGrid" runat="server" AutoGenerateColumns="false" KeyFieldName="DebtorPaymentMethodsOnlineSeq"
                        OnHtmlDataCellPrepared="grid_OnHtmlDataCellPrepared">
                        <Columns>
                            <dx:GridViewDataTextColumn Name="DebtorName" FieldName="DebtorName" Caption="Account" />
                            <dx:GridViewDataTextColumn Name="Drawer" FieldName="Drawer" Caption="Account name" />
                            <dx:GridViewDataTextColumn Name="CreditCardReference" FieldName="CreditCardReference" Caption="Account number" />
                            <dx:GridViewDataTextColumn Name="Actions" FieldName="DebtorPaymentMethodsOnlineSeq" Caption="">
                                <DataItemTemplate>
                                    <asp:PlaceHolder ID="placeholderActivatedPaymentOption" runat="server" Visible="false">
                                        <asp:Label ID="labelPaymentOptionIsActive" runat="server"></asp:Label>
                                        <syn:QUATAVIOButton ID="deactivateBtn" runat="server" Text="Stop automatic payments" OnClick="deactivateBtn_OnClick" />
                                    </asp:PlaceHolder>
                                    <syn:QUATAVIOButton ID="activateBtn" runat="server" Text="Use for automatic payments" OnClick="activateBtn_OnClick" />
                                    <syn:QUATAVIOButton ID="editBtn" runat="server" Text="Edit" OnClick="editSingleDDBtn_OnClick" />
                                    <syn:QUATAVIOButton ID="deleteBtn" runat="server" Text="Delete" OnClick="deleteDDBtn_OnClick" />
                                </DataItemTemplate>
                            </dx:GridViewDataTextColumn>
                        </Columns>
                    </syn:QUATAVIOGridView>
                </asp:PlaceHolder>
                <syn:QUATAVIOButton ID="buttonNewPayment" runat="server" Text="Add a card" OnClick="buttonNewPayment_OnClick" />
            </asp:PlaceHolder>
            <syn:QUATAVIOButton ID="buttonPrevious" runat="server" Text="Back" Visible="false" OnClick="buttonPrevious_OnClick" />
            <syn:QUATAVIOButton ID="buttonFinish" runat="server" Text="Finish" Visible="false" OnClick="buttonFinish_OnClick" />
            <syn:QUATAVIOPopUpControl ID="PopUpTermsAndConfirm" runat="server" ClientInstanceName="PopUpTermsAndConfirm" HeaderText="Terms and conditions" Modal="true">
                <ContentCollection>
                    <dx:PopupControlContentControl runat="server">
                        <syn:QUATAVIOAspxHiddenField ID="HiddenFieldTermsData" runat="server" ClientInstanceName="HiddenFieldTermsData" />
                        <asp:PlaceHolder ID="PlaceHolderTermsIframeContainer" runat="server"></asp:PlaceHolder>
                        <syn:QUATAVIOAspxCheckBox ID="CheckBoxTermsAgree" runat="server" Text="I agree to the terms and conditions" />
                        <syn:QUATAVIOButton ID="ButtonTermsConfirmNextCredit" runat="server" Text="Next" AutoPostBack="false" />
                        <syn:QUATAVIOButton ID="ButtonTermsConfirmNextDebit" runat="server" Text="Next" AutoPostBack="false" />
                        <syn:QUATAVIOButton ID="ButtonTermsConfirmCancel" runat="server" Text="Cancel" AutoPostBack="false" />
                    </dx:PopupControlContentControl>
                </ContentCollection>
            </syn:QUATAVIOPopUpControl>
        </asp:PlaceHolder>
    </div>
</asp:Content>
