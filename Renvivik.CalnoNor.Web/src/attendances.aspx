<%@ Page Language="C#" AutoEventWireup="false" MasterPageFile="~/SynComPortMasterPage.Master" CodeBehind="Attendances.aspx.cs" Inherits="Renvivik.CalnoNor.Web.Attendances" Title="Attendances" %>
<asp:Content ID="ContentAttendances" ContentPlaceHolderID="masterPageContentPlaceHolder" runat="server">
    <div id="CustomHtml" runat="server"></div>
    <table class="AttendancesPage">
        <tr id="attendancesCriteriaRow" runat="server">
            <td>
                Year:
                <asp:TextBox ID="yearTextBox" runat="server" MaxLength="4" Columns="4"></asp:TextBox>
                <asp:CompareValidator ID="yearValidator" runat="server" ControlToValidate="yearTextBox" Operator="DataTypeCheck" Type="Integer" ErrorMessage="The year must be a number." Display="Dynamic"></asp:CompareValidator>
                <syn:QUATAVIOLabel ID="labelSemester" runat="server" AssociatedControlID="semesterTextBox"></syn:QUATAVIOLabel>
                <asp:TextBox ID="semesterTextBox" runat="server" MaxLength="2" Columns="2"></asp:TextBox>
                <asp:CompareValidator ID="semesterValidator" runat="server" ControlToValidate="semesterTextBox" Operator="DataTypeCheck" Type="Integer" ErrorMessage="The semester must be a number." Display="Dynamic"></asp:CompareValidator>
                <asp:DropDownList ID="semesterClassDropDown" runat="server"></asp:DropDownList>
                <asp:CheckBox ID="attendedCheckBox" runat="server" Text="Attended" />
                <asp:CheckBox ID="notAttendedCheckBox" runat="server" Text="Not attended" />
                <asp:Button ID="refreshButton" runat="server" Text="Refresh" OnClick="refreshButton_Click" />
            </td>
        </tr>
        <tr id="attendancesHeaderRow" runat="server">
            <td><h3><asp:Label ID="forLabel" runat="server"></asp:Label></h3></td>
        </tr>
        <tr id="attendancesGridRow" runat="server">
            <td>
                <dx:ASPxGridView ID="studentAttendancesGridView" runat="server" AutoGenerateColumns="false">
                    <Columns>
                        <dx:GridViewDataDateColumn Name="AttendanceDate" FieldName="AttendanceDate" Caption="Date" />
                        <dx:GridViewDataTextColumn FieldName="AttendancePeriod" Caption="Period" />
                        <dx:GridViewDataTextColumn FieldName="ClassDescription" Caption="Class" />
                        <dx:GridViewDataCheckColumn FieldName="AttendedFlag" Caption="Attended" />
                        <dx:GridViewDataTextColumn FieldName="AbsenceCodeDescription" Caption="Absence" />
                        <dx:GridViewDataTextColumn FieldName="ReasonCodeDescription" Caption="Reason" />
                        <dx:GridViewDataTextColumn FieldName="Description" Caption="Description" />
                    </Columns>
                </dx:ASPxGridView>
            </td>
        </tr>
        <tr id="attendancesSummaryGridRow" runat="server">
            <td>
                <h4 id="summaryLabel" runat="server">Classes not attended</h4>
                <dx:ASPxGridView ID="summaryGridView" runat="server" AutoGenerateColumns="false">
                    <Columns>
                        <dx:GridViewDataTextColumn FieldName="ClassDescription" Caption="Class" />
                        <dx:GridViewDataTextColumn FieldName="NotAttendedCount" Caption="Not attended" />
                    </Columns>
                </dx:ASPxGridView>
            </td>
        </tr>
        <tr id="attendancesSummaryRow" runat="server">
            <td>
                <asp:Label ID="summaryFullDayAbsentLabel" runat="server"></asp:Label>
                <dx:ASPxGridView ID="summaryFullDayAbsentGridView" runat="server" AutoGenerateColumns="false">
                    <Columns>
                        <dx:GridViewDataTextColumn FieldName="FullDaysAbsent" Caption="Full days absent" />
                    </Columns>
                </dx:ASPxGridView>
            </td>
        </tr>
    </table>
</asp:Content>
