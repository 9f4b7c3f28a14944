<%@ Page Language="C#" AutoEventWireup="false" MasterPageFile="~/SynComPortMasterPage.Master" CodeBehind="TimetablePage.cs" Inherits="Renvivik.CalnoNor.Web.TimetablePage" Title="Timetable" %>
<asp:Content ID="ContentTimetable" ContentPlaceHolderID="masterPageContentPlaceHolder" runat="server">
    <asp:Label ID="lbGreet" runat="server" CssClass="TopHTML"></asp:Label>
    <asp:Panel ID="bodyPanel" runat="server" CssClass="TimetablePage">
        <asp:Panel ID="panel2" runat="server" CssClass="TimetableCalendar">
            <asp:Calendar ID="calendar1" runat="server" OnSelectionChanged="calendar1_SelectionChanged"></asp:Calendar>
        </asp:Panel>
        <asp:Panel ID="panel3" runat="server" CssClass="TimetableDay">
            <h3 id="cHeading" runat="server" class="tt_heading"><span id="heading_label" runat="server">Timetable</span><asp:Label ID="for_stu" runat="server"></asp:Label></h3>
            <asp:Label ID="res_com" runat="server" CssClass="tt_current_day"></asp:Label>
            <div id="noDataLabel" runat="server" class="err_mes" visible="false">There is no timetable for the selected day.</div>
            <asp:Table ID="res_table" runat="server" CssClass="tt_table"></asp:Table>
        </asp:Panel>
        <div id="weeklyTimetable" runat="server" class="tt_weekly">
            <asp:Table ID="res_tabel2" runat="server" CssClass="tt_weekly_table"></asp:Table>
        </div>
    </asp:Panel>
</asp:Content>
