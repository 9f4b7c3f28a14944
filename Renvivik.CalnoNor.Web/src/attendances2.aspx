<%@ Page Language="C#" AutoEventWireup="false" MasterPageFile="~/SynComPortMasterPage.Master" CodeBehind="attendances2.aspx.cs" Inherits="Renvivik.CalnoNor.Web.attendances2" Title="Attendance Summary" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web.ASPxPivotGrid" TagPrefix="dxpg" %>
<asp:Content ID="ContentAttendances2" ContentPlaceHolderID="masterPageContentPlaceHolder" runat="server">
    <div id="CustomHtml" runat="server"></div>
    <h3><asp:Label ID="forLabel" runat="server"></asp:Label></h3>
    <div class="Attendances2Criteria">
        <asp:Label ID="semesterLabel" runat="server" AssociatedControlID="fileSemesterDdl"></asp:Label>
        <asp:DropDownList ID="fileSemesterDdl" runat="server" DataTextField="FileSemester" DataValueField="FileSemester"></asp:DropDownList>
        <asp:Label ID="timetableGroupLabel" runat="server" AssociatedControlID="timetableGroupDdl" Text="Timetable group"></asp:Label>
        <asp:DropDownList ID="timetableGroupDdl" runat="server" DataTextField="Description" DataValueField="TimetableGroup"></asp:DropDownList>
        <asp:Button ID="refreshButton" runat="server" Text="Refresh" />
    </div>
    <dxpg:ASPxPivotGrid ID="attendancePg" runat="server" OnCustomCellDisplayText="attendancePg_CustomCellDisplayText">
        <Fields>
            <dxpg:PivotGridField ID="attendanceRowAreaPgf" Area="RowArea" FieldName="WeekCommence" Caption="Cycle Start" />
            <dxpg:PivotGridField ID="dayNumberPgf" Area="ColumnArea" FieldName="DayNumberStr" Caption="Day" />
            <dxpg:PivotGridField ID="attendanceCodePgf" Area="DataArea" FieldName="AttendanceCode" Caption="Attendance" />
        </Fields>
    </dxpg:ASPxPivotGrid>
    <h4>Codes</h4>
    <dx:ASPxGridView ID="absenceCodeGv" runat="server" ClientInstanceName="absenceCodeGv" KeyFieldName="Code" AutoGenerateColumns="false">
        <SettingsBehavior AllowFocusedRow="true" />
        <Columns>
            <dx:GridViewDataTextColumn FieldName="Code" Caption="Code" />
            <dx:GridViewDataTextColumn FieldName="Description" Caption="Description" />
        </Columns>
    </dx:ASPxGridView>
    <div id="attendanceDaysLabelTr" runat="server"><h4>Attendance days</h4></div>
    <div id="attendanceDaysGvTr" runat="server">
        <dx:ASPxGridView ID="attendanceDaysGv" runat="server" AutoGenerateColumns="false">
            <Columns>
                <dx:GridViewDataTextColumn FieldName="RollDays" Caption="Days" />
                <dx:GridViewDataTextColumn FieldName="DaysPresent" Caption="Present" />
                <dx:GridViewDataTextColumn FieldName="DaysPartlyAbsent" Caption="Partly absent" />
                <dx:GridViewDataTextColumn FieldName="DaysAbsent" Caption="Absent" />
            </Columns>
        </dx:ASPxGridView>
    </div>
    <h4>Attendance by class</h4>
    <dx:ASPxGridView ID="attSummBySubjectGv" runat="server" AutoGenerateColumns="false" OnCustomSummaryCalculate="attSummBySubjectGv_CustomSummaryCalculate">
        <Columns>
            <dx:GridViewDataTextColumn FieldName="Code" Caption="Code" />
            <dx:GridViewDataTextColumn FieldName="Description" Caption="Description" />
            <dx:GridViewDataTextColumn FieldName="PresentCount" Caption="Present" />
            <dx:GridViewDataTextColumn FieldName="PossibleCount" Caption="Possible" />
        </Columns>
        <Settings ShowFooter="true" />
        <TotalSummary>
            <dx:ASPxSummaryItem FieldName="PossibleCount" SummaryType="Custom" DisplayFormat="Overall {0:P1}" />
        </TotalSummary>
    </dx:ASPxGridView>
</asp:Content>
