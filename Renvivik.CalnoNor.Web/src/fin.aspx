<%@ Page Language="C#" AutoEventWireup="false" MasterPageFile="~/SynComPortMasterPage.Master" CodeBehind="fin.aspx.cs" Inherits="Renvivik.CalnoNor.Web.FinancePage" Title="Finance" %>
<%@ Register Src="~/UctrlMakePaymentAmount.ascx" TagName="UctrlMakePaymentAmount" TagPrefix="uc" %>
<asp:Content ID="ContentFinanceHead" ContentPlaceHolderID="head" runat="server">
    <script type="text/javascript" src="scripts/finance.js"></script>
    <script type="text/javascript" src="scripts/payments.js"></script>
</asp:Content>
<asp:Content ID="ContentFinance" ContentPlaceHolderID="masterPageContentPlaceHolder" runat="server">
    <div class="FinancePage">
        <asp:Literal ID="customHTMLTopLiteral" runat="server"></asp:Literal>
        <asp:Literal ID="LiteralRightMenu" runat="server"></asp:Literal>
        <asp:HiddenField ID="hiddenfieldStatementNumber" runat="server" />
        <dx:ASPxCallback ID="callbackAdditionalCharges" runat="server" ClientInstanceName="callbackAdditionalCharges" OnCallback="callbackAdditionalCharges_Callback" />
        <asp:Panel ID="panel1" runat="server">
            <asp:Table ID="res_table" runat="server" CssClass="fin_BalanceTable"></asp:Table>
            <dx:ASPxButton ID="buttonMakePayment" runat="server" Text="Make a payment" AutoPostBack="false" ClientSideEvents-Click="function(s, e) { popupPayment.Show(); }" />
            <dx:ASPxPageControl ID="pageContolTabs" runat="server" ActiveTabIndex="0">
                <TabPages>
                    <dx:TabPage Name="ReceiptStatementHistoryTabName" Text="Receipt / Statement History">
                        <ContentCollection>
                            <dx:ContentControl ID="receiptAndStatementTab" runat="server">
                                <div id="fin_ReceiptHistoryHeader" runat="server" class="fin_ReceiptHistoryHeader">
                                    <asp:Label ID="lb_name" runat="server" Text="Receipt history"></asp:Label>
                                    <asp:DropDownList ID="dropDownEditReceiptHistoryYear" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownEditMonthYearFilter_SelectedIndexChanged"></asp:DropDownList>
                                    <asp:DropDownList ID="dropDownEditReceiptHistoryMonth" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownEditMonthYearFilter_SelectedIndexChanged"></asp:DropDownList>
                                    <asp:Table ID="tab_rec" runat="server" CssClass="financeTable"></asp:Table>
                                </div>
                                <div class="fin_StatementHistoryHeader">
                                    <asp:Label ID="Label1" runat="server" Text="Statement history"></asp:Label>
                                    <asp:DropDownList ID="dropDownEditStatementHistoryYear" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownEditMonthYearFilter_SelectedIndexChanged"></asp:DropDownList>
                                    <asp:DropDownList ID="dropDownEditStatementHistoryMonth" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownEditMonthYearFilter_SelectedIndexChanged"></asp:DropDownList>
                                    <asp:Table ID="tab_sta" runat="server" CssClass="financeTable"></asp:Table>
                                    <asp:Button ID="fin_but" runat="server" Text="View latest statement" />
                                </div>
                            </dx:ContentControl>
                        </ContentCollection>
                    </dx:TabPage>
                    <dx:TabPage Name="transactionHistoryTabName" Text="Transaction History" Visible="false">
                        <ContentCollection>
                            <dx:ContentControl ID="transactionHistoryTab" runat="server">
                                <asp:DropDownList ID="dropDownEditTransactionHistoryYear" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownEditMonthYearFilter_SelectedIndexChanged"></asp:DropDownList>
                                <asp:DropDownList ID="dropDownEditTransactionHistoryMonth" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownEditMonthYearFilter_SelectedIndexChanged"></asp:DropDownList>
                                <span id="labelTransactionHistoryBalance" runat="server" class="fin_TransactionHistoryBalance"></span>
                                <asp:ListView ID="listViewTransactionHistory" runat="server">
                                    <LayoutTemplate>
                                        <table class="financeTable fin_TransactionHistoryTable">
                                            <tr class="financeTableRowHeader"><th>Date</th><th>Statement&nbsp;no</th><th>Description</th><th>Amount</th></tr>
                                            <asp:PlaceHolder ID="itemPlaceholder" runat="server"></asp:PlaceHolder>
                                        </table>
                                    </LayoutTemplate>
                                    <ItemTemplate>
                                        <tr class="financeTableRow">
                                            <td class="fin_TransactionDateCell"><%# Eval("TransactionDate", "{0:d}") %></td>
                                            <td class="fin_TransactionStatementCell"><%# Eval("StatementNumber") %></td>
                                            <td class="fin_TransactionDescriptionCell"><%# Eval("PortalDescription") %></td>
                                            <td class="fin_TransactionAmountCell"><%# Eval("TransactionAmount", "{0:C}") %></td>
                                        </tr>
                                    </ItemTemplate>
                                    <EmptyDataTemplate>
                                        <div class="fin_TransactionHistoryEmpty">No transactions found.</div>
                                    </EmptyDataTemplate>
                                </asp:ListView>
                            </dx:ContentControl>
                        </ContentCollection>
                    </dx:TabPage>
                </TabPages>
            </dx:ASPxPageControl>
        </asp:Panel>
        <dx:ASPxPopupControl ID="popupPayment" runat="server" ClientInstanceName="popupPayment" HeaderText="Make a payment" Modal="true">
            <ContentCollection>
                <dx:PopupControlContentControl runat="server">
                    <uc:UctrlMakePaymentAmount ID="uxMakePaymentAmount" runat="server" OriginPage="fin.aspx" />
                </dx:PopupControlContentControl>
            </ContentCollection>
        </dx:ASPxPopupControl>
    </div>
</asp:Content>
