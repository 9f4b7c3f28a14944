<%@ Page Language="C#" AutoEventWireup="false" MasterPageFile="~/SynComPortMasterPage.Master" CodeBehind="PaymentPlans.aspx.cs" Inherits="Renvivik.CalnoNor.Web.PaymentPlans" Title="Payment plans" %>
<%@ Register Src="~/userControls/UserCtrlBreadCrumbs.ascx" TagName="UserCtrlBreadCrumbs" TagPrefix="uc" %>
<%@ Register Src="~/UCtrlEmailRequirement.ascx" TagName="UCtrlEmailRequirement" TagPrefix="uc" %>
<asp:Content ID="ContentPaymentPlansHead" ContentPlaceHolderID="head" runat="server">
    <script type="text/javascript" src="scripts/payments.js"></script>
</asp:Content>
<asp:Content ID="ContentPaymentPlans" ContentPlaceHolderID="masterPageContentPlaceHolder" runat="server">
    <div class="PortalPaymentPlans">
        <syn:QUATAVIOAspxLoadingPanel ID="LoadingPanelPortalPaymentPlans" runat="server" ClientInstanceName="LoadingPanelPortalPaymentPlans" />
        <syn:QUATAVIOAspxCallbackPanel ID="CallbackPanelPlans" runat="server" ClientInstanceName="CallbackPanelPlans" OnCallback="CallbackPanelPlans_Callback">
            <PanelCollection>
                <dx:PanelContent ID="PanelContent1" runat="server">
                    <div id="tdBreadCrumbsColumn" runat="server"><uc:UserCtrlBreadCrumbs ID="UCtrlBreadCrumbs" runat="server" /></div>
                    <syn:QUATAVIOPopUpControl ID="PopUpPaymentPlansConfirm" runat="server" ClientInstanceName="PopUpPaymentPlansConfirm" HeaderText="Confirm your selection" Modal="true">
                        <ContentCollection>
                            <dx:PopupControlContentControl runat="server">
                                <div id="divConfirmReviewText" runat="server"></div>
                                <p id="PConfirmSelectionText" runat="server"></p>
                                <syn:QUATAVIOButton ID="buttonPopupContinue" runat="server" Text="Continue" AutoPostBack="false" />
                                <syn:QUATAVIOButton ID="buttonPopupBack" runat="server" Text="Back" AutoPostBack="false" />
                            </dx:PopupControlContentControl>
                        </ContentCollection>
                    </syn:QUATAVIOPopUpControl>
                    <uc:UCtrlEmailRequirement ID="uctrlEmailRequirement" runat="server" IsDebtorFlag="true" />
                    <asp:Literal ID="customHTMLTopLiteral" runat="server"></asp:Literal>
                    <syn:QUATAVIOAspxHiddenField ID="HiddenfieldPaymentPlans" runat="server" ClientInstanceName="HiddenfieldPaymentPlans" />
                    <dx:ASPxHiddenField ID="ASPxHiddenField1" runat="server" />
                    <asp:PlaceHolder ID="placeholderContent" runat="server">
                        <h2 id="h2YourAccountBalanceSummary" runat="server"></h2>
                        <syn:QUATAVIOGridView ID="GridViewBalanceSummary" runat="server" AutoGenerateColumns="false" KeyFieldName="InstalmentSeq"
                            OnHtmlRowPrepared="GridViewBalanceSummary_HtmlRowPrepared">
                            <Columns>
                                <dx:GridViewDataTextColumn Name="Desc" FieldName="Desc" Caption=" " />
                                <dx:GridViewDataTextColumn Name="LabelText" FieldName="LabelText" Caption=" " />
                                <dx:GridViewDataTextColumn Name="SubAmount" FieldName="SubAmount" Caption=" " />
                                <dx:GridViewDataTextColumn Name="Amount" FieldName="Amount" Caption="Amount" />
                            </Columns>
                        </syn:QUATAVIOGridView>
                        <div id="DivExpiredPlans" runat="server" visible="false">
                            <h2 id="h2CurrentPlanNotSelectable" runat="server"></h2>
                            <div id="DivActivePlanPostPublishDates" runat="server"></div>
                            <asp:ListView ID="ListViewSelectedExpiredPlans" runat="server">
                                <LayoutTemplate><ul><asp:PlaceHolder ID="itemPlaceholder" runat="server" /></ul></LayoutTemplate>
                                <ItemTemplate><li><%# Eval("Description") %></li></ItemTemplate>
                            </asp:ListView>
                        </div>
                        <div id="DivRegionAvailablePaymentMethods" runat="server">
                            <h2 id="h2AvailablePaymentMethods" runat="server"></h2>
                            <div id="divAvailablePaymentMethodsInfo" runat="server"></div>
                            <asp:ListView ID="ListViewSchoolAdministerdMethod" runat="server" OnLayoutCreated="ListViewSchoolAdministeredMethod_LayoutCreated">
                                <LayoutTemplate>
                                    <div id="DiscountOptions1" runat="server" class="discountOption"><input id="DiscountOptions1_CB" runat="server" type="checkbox" /> We administer your payments</div>
                                    <asp:PlaceHolder ID="itemPlaceholder" runat="server" />
                                </LayoutTemplate>
                                <ItemTemplate></ItemTemplate>
                            </asp:ListView>
                            <asp:ListView ID="ListViewSelfAdministerdMethod" runat="server" OnLayoutCreated="ListViewSelfAdministerdMethod_LayoutCreated">
                                <LayoutTemplate>
                                    <div id="DiscountOptions2" runat="server" class="discountOption"><input id="DiscountOptions2_CB" runat="server" type="checkbox" /> You pay each instalment yourself</div>
                                    <asp:PlaceHolder ID="itemPlaceholder" runat="server" />
                                </LayoutTemplate>
                                <ItemTemplate></ItemTemplate>
                            </asp:ListView>
                        </div>
                        <div id="divRegionAvailablePaymentPlans" runat="server">
                            <div id="DivActivePlans" runat="server">
                                <h2 id="H2AvailablePaymentPlans" runat="server"></h2>
                                <div id="divAvailablePaymentInfo" runat="server"></div>
                                <asp:ListView ID="ListViewPaymentOptionsOne" runat="server" OnItemCreated="ListViewPaymentOptionsOne_ItemCreated">
                                    <LayoutTemplate><div class="paymentOptions"><asp:PlaceHolder ID="itemPlaceholder" runat="server" /></div></LayoutTemplate>
                                    <ItemTemplate>
                                        <div id="divParentControl" runat="server">
                                            <span id="SpanPlanNumber" runat="server"></span> <%# Eval("Description") %>
                                            <span id="SpanPlanPaymentAmount" runat="server"></span>
                                            <span id="SpanPlanPaymentAmountPostDiscount" runat="server"></span>
                                            <span id="spanVoluntaryVisualInstalment" runat="server">+ <%# ReturnDonationsByInstallments(Eval("Instalments").ToString(), Eval("PaymentPlanSeq").ToString()) %> contributions</span>
                                            <span id="spanVoluntaryVisualEqual" runat="server">=</span>
                                            <span id="spanVoluntaryVisualTotal" runat="server"><%# DivideByInstallments((int)Eval("Instalments"), (int)Eval("PaymentPlanSeq"), false, true) %></span>
                                        </div>
                                    </ItemTemplate>
                                </asp:ListView>
                            </div>
                        </div>
                        <div id="DivRegionCommitPlan" runat="server">
                            <h2 id="h2SubmitSection" runat="server"></h2>
                            <div id="divSubmitSelectionInfo" runat="server"></div>
                            <syn:QUATAVIOAspxCheckBox ID="CheckBoxTCAgree" runat="server" />
                            <asp:Label ID="agreeTextLabel" runat="server"></asp:Label>
                            <syn:QUATAVIOButton ID="ButtonSubmitOptions" runat="server" Text="Submit" AutoPostBack="false" />
                            <syn:QUATAVIOButton ID="ButtonLinkToManagedStroedCards" runat="server" Text="Stored cards" OnClick="ButtonLinkToManagedStroedCards_Click" />
                        </div>
                        <div id="divReviewMessageTemplate" runat="server" style="display:none;"></div>
                    </asp:PlaceHolder>
                </dx:PanelContent>
            </PanelCollection>
        </syn:QUATAVIOAspxCallbackPanel>
        <dx:ASPxGlobalEvents ID="globalEventsPaymentPlans" runat="server" />
    </div>
</asp:Content>
