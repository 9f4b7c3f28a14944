<%@ Page Language="C#" AutoEventWireup="false" MasterPageFile="~/SynComPortMasterPage.Master" CodeBehind="Calendar.aspx.cs" Inherits="Renvivik.CalnoNor.Web.Calendar" Title="Calendar" %>
<asp:Content ID="ContentCalendar" ContentPlaceHolderID="masterPageContentPlaceHolder" runat="server">
    <div class="CalendarPage">
        <div id="customHTMLTopLiteral" runat="server"></div>
        <syn:QUATAVIOGridView ID="gridviewCalendarAppointments" runat="server" AutoGenerateColumns="false" KeyFieldName="CalendarAppointmentSeq"
            OnHtmlRowCreated="gridviewCalendarAppointments_HtmlRowCreated" OnHtmlDataCellPrepared="gridviewCalendarAppointments_HtmlDataCellPrepared">
            <Columns>
                <dx:GridViewDataTextColumn Name="MonthName" FieldName="MonthName" Caption="Month" />
                <dx:GridViewDataTextColumn Name="Date" FieldName="Date" Caption="Date" />
                <dx:GridViewDataTextColumn Name="DayName" FieldName="DayName" Caption="Day" />
                <dx:GridViewDataTextColumn Name="TimeText" FieldName="TimeText" Caption="Time" />
                <dx:GridViewDataTextColumn Name="Subject" FieldName="Subject" Caption="Event" />
                <dx:GridViewDataTextColumn Name="Location" FieldName="Location" Caption="Location" />
            </Columns>
        </syn:QUATAVIOGridView>
    </div>
</asp:Content>
