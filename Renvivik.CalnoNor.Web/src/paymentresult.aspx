<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/SynComPortMasterPage.Master" Inherits="Renvivik.CalnoNor.Web.PaymentBasePage" Title="Payment result" %>
<%@ Register Src="~/UctrlPaymentResult.ascx" TagName="UctrlPaymentResult" TagPrefix="uc" %>
<asp:Content ID="ContentPaymentResult" ContentPlaceHolderID="masterPageContentPlaceHolder" runat="server">
    <div class="PaymentResultPage">
        <uc:UctrlPaymentResult ID="uxPaymentResult" runat="server" />
    </div>
</asp:Content>
