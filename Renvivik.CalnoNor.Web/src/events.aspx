<%@ Page Language="C#" AutoEventWireup="false" MasterPageFile="~/SynComPortMasterPage.Master" CodeBehind="Events.aspx.cs" Inherits="Renvivik.CalnoNor.Web.Events" Title="Events" %>
<%@ Register Src="~/UctrlMakePaymentAmount.ascx" TagName="UctrlMakePaymentAmount" TagPrefix="uc" %>
<%@ Register Src="~/uCtrlEventsExcursionsLocation.ascx" TagName="UCtrlEventsExcursionsLocation" TagPrefix="uc" %>
<asp:Content ID="ContentEventsHead" ContentPlaceHolderID="head" runat="server">
    <script type="text/javascript" src="scripts/events.js"></script>
    <script type="text/javascript" src="scripts/payments.js"></script>
</asp:Content>
<asp:Content ID="ContentEvents" ContentPlaceHolderID="masterPageContentPlaceHolder" runat="server">
    <div class="EventsPage">
        <asp:PlaceHolder ID="placeholderTicketTimeout" runat="server" Visible="false">
            <div class="ticketsTimeOutMessage"><asp:Literal ID="literalTicketsTimeOutMessage" runat="server"></asp:Literal></div>
        </asp:PlaceHolder>
        <asp:Literal ID="customHTMLTopLiteral" runat="server"></asp:Literal>
        <dx:ASPxPopupControl ID="popupPayment" runat="server" ClientInstanceName="popupPayment" HeaderText="Payment" Modal="true">
            <ContentCollection>
                <dx:PopupControlContentControl runat="server">
                    <uc:UctrlMakePaymentAmount ID="uxMakePaymentAmount" runat="server" OriginPage="Events.aspx" />
                </dx:PopupControlContentControl>
            </ContentCollection>
        </dx:ASPxPopupControl>
        <asp:PlaceHolder ID="placeholderHeading" runat="server" Visible="false">
            <h2><asp:Literal ID="literalLevel2DescriptionText" runat="server"></asp:Literal></h2>
        </asp:PlaceHolder>
        <div class="eventsFilter">
            <label>From</label>
            <syn:QUATAVIODateTimeEdit ID="dateEditFromDate" runat="server" AutoPostBack="true" />
            <label>Invitee</label>
            <syn:QUATAVIOComboBox ID="comboBoxInvitee" runat="server" AutoPostBack="true" ValueField="ID" TextField="NameExternal" />
            <label>Status</label>
            <syn:QUATAVIOComboBox ID="comboBoxStatus" runat="server" AutoPostBack="true" ValueField="Code" TextField="Description" />
            <syn:QUATAVIOButton ID="buttonShowAllEvents" runat="server" Text="Show all events" OnClick="buttonShowAllEvents_Click" Visible="false" />
        </div>
        <syn:QUATAVIOGridView ID="gridEvents" runat="server" ClientInstanceName="gridEvents" AutoGenerateColumns="false" KeyFieldName="RowKey"
            OnHtmlDataCellPrepared="gridEvents_OnHtmlDataCellPrepared" OnDetailRowExpandedChanged="gridEvents_OnDetailRowExpandChanged">
            <SettingsDetail ShowDetailRow="true" ShowDetailButtons="false" />
            <Columns>
                <dx:GridViewDataDateColumn Name="EventDate" FieldName="EventDate" Caption="Date" />
                <dx:GridViewDataTextColumn Name="EventDescription" FieldName="EventDescription" Caption="Event" />
                <dx:GridViewDataTextColumn Name="Invitee" FieldName="Invitee" Caption="Invitee" />
                <dx:GridViewDataTextColumn Name="EventStatus" FieldName="EventStatus" Caption="Status" />
                <dx:GridViewDataTextColumn Name="Price" FieldName="Price" Caption="Price">
                    <DataItemTemplate><asp:Label ID="labelPrice" runat="server"></asp:Label></DataItemTemplate>
                </dx:GridViewDataTextColumn>
                <dx:GridViewDataTextColumn Name="AmountPaid" FieldName="AmountPaid" Caption="Paid" />
                <dx:GridViewDataTextColumn Name="PayNowFlag" FieldName="PayNowFlag" Caption="Respond">
                    <DataItemTemplate>
                        <syn:QUATAVIOButton ID="btnAttending" runat="server" AutoPostBack="false" Enabled="false" />
                        <syn:QUATAVIOButton ID="btnApology" runat="server" AutoPostBack="false" Enabled="false" />
                        <syn:QUATAVIOButton ID="btnMore" runat="server" AutoPostBack="false" />
                    </DataItemTemplate>
                </dx:GridViewDataTextColumn>
            </Columns>
            <Templates>
                <DetailRow>
                    <asp:PlaceHolder ID="placeholderEventDetails" runat="server">
                        <div id="eventPeriodDiv" runat="server" class="eventPeriod" visible="false">
                            <asp:PlaceHolder ID="placeholderEventFrom" runat="server">From <syn:QUATAVIOLabel ID="labelEventFrom" runat="server" /></asp:PlaceHolder>
                            <asp:PlaceHolder ID="placeholderEventTo" runat="server"> to <syn:QUATAVIOLabel ID="labelEventTo" runat="server" /></asp:PlaceHolder>
                        </div>
                        <div id="eventCommentDiv" runat="server" class="eventComment" visible="false">
                            <div id="divEventDetails" runat="server" visible="false"></div>
                        </div>
                        <uc:UCtrlEventsExcursionsLocation ID="uxLocation" runat="server" />
                    </asp:PlaceHolder>
                    <asp:Label ID="labelNoEventDetails" runat="server" Text="There are no further details for this event." Visible="false"></asp:Label>
                </DetailRow>
            </Templates>
        </syn:QUATAVIOGridView>
    </div>
</asp:Content>
