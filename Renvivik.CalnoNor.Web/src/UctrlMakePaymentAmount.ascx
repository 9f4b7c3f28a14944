<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="UctrlMakePaymentAmount.cs" Inherits="Renvivik.CalnoNor.Web.UctrlMakePaymentAmount" %>
<div class="MakePaymentAmount">
    <dx:ASPxHiddenField ID="hiddenFieldTransactionType" runat="server" ClientInstanceName="hiddenFieldTransactionType" />
    <dx:ASPxGlobalEvents ID="globalEvents" runat="server" />
    <div id="MakePaymentMessage" runat="server" class="MakePaymentMessage"></div>
    <asp:PlaceHolder ID="placeholderStudentDebtor" runat="server" Visible="false">
        <label>Student</label>
        <syn:QUATAVIOComboBox ID="dropdownDebtorStudents" runat="server" ValueField="DebtorIDFull" TextField="DebtorName" />
    </asp:PlaceHolder>
    <asp:PlaceHolder ID="placeholderTotalOwing" runat="server" Visible="false">
        <div id="TotalOwingOverdueLabel" runat="server"></div>
    </asp:PlaceHolder>
    <asp:PlaceHolder ID="placeHolderFundActivity" runat="server">
        <%-- a payment option's items, offered by the popup's script (payments.js) --%>
        <div class="fundActivity" style="display:none">
            <label>Fund / activity</label>
            <syn:QUATAVIOComboBox ID="dropdownFundActivity" runat="server" />
        </div>
    </asp:PlaceHolder>
    <asp:PlaceHolder ID="placeHolderEvents" runat="server" Visible="false">
        <asp:Label ID="labelTicketsNotAvailableMessage" runat="server"></asp:Label>
        <asp:Label ID="labelTicketsNotAvailableMessageCustomHTML" runat="server"></asp:Label>
    </asp:PlaceHolder>
    <label>Amount to pay</label>
    <dx:ASPxTextBox ID="textboxAmountToPay" runat="server" ClientInstanceName="textboxAmountToPay" />
    <asp:PlaceHolder ID="placeHolderVoluntaryNAB" runat="server" Visible="false">
        <asp:HiddenField ID="hiddenFieldVoluntaryContributionsJSON" runat="server" />
        <asp:Label ID="labelIncludeInAmountToPay" runat="server"></asp:Label>
    </asp:PlaceHolder>
    <asp:PlaceHolder ID="placeHolderVoluntaryDialect" runat="server" Visible="false">
        <span id="Voluntarycontributionlabel" runat="server"></span>
        <span id="VoluntarycontributionAmountText" runat="server"></span>
        <dx:ASPxCheckBox ID="VoluntaryContributionCheckBox" runat="server" />
        <asp:HiddenField ID="voluntaryContirbutionAmountHiddenField" runat="server" />
        <asp:HiddenField ID="TotalOwingHiddenField" runat="server" />
    </asp:PlaceHolder>
    <asp:PlaceHolder ID="placeHolderTotal" runat="server" Visible="false">
        <label>Total</label>
        <dx:ASPxTextBox ID="textboxTotal" runat="server" ClientInstanceName="textboxTotal" />
    </asp:PlaceHolder>
    <label>Comment</label>
    <syn:QUATAVIOMemo ID="memoComment" runat="server" />
    <dx:ASPxButton ID="buttonNext" runat="server" Text="Next" OnClick="buttonNext_OnClick" />
    <dx:ASPxButton ID="buttonCancel" runat="server" Text="Cancel" AutoPostBack="false" />
</div>
