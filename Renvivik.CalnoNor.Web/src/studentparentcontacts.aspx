<%@ Page Language="C#" AutoEventWireup="false" MasterPageFile="~/SynComPortMasterPage.Master" CodeBehind="StudentParentContacts.aspx.cs" Inherits="Renvivik.CalnoNor.Web.StudentParentContacts" Title="Class Contacts" %>
<asp:Content ID="ContentStudentParentContacts" ContentPlaceHolderID="masterPageContentPlaceHolder" runat="server">
    <div class="StudentParentContactsPage">
        <div id="CustomHtml" runat="server"></div>
        <input type="hidden" id="txtStdId" runat="server" />
        <input type="hidden" id="txtFileYear" runat="server" />
        <div id="OptionsHeadingText" runat="server" class="class_cell"></div>
        <table>
            <tr><td><syn:QUATAVIOAspxCheckBox ID="CheckboxShareEmail" runat="server" AutoPostBack="true" Text="Email"></syn:QUATAVIOAspxCheckBox></td><td><span id="spanShareEmailPreview" runat="server"></span></td></tr>
            <tr><td><syn:QUATAVIOAspxCheckBox ID="CheckboxShareMobile" runat="server" AutoPostBack="true" Text="Mobile"></syn:QUATAVIOAspxCheckBox></td><td><span id="spanShareMobilePreview" runat="server"></span></td></tr>
            <tr><td><syn:QUATAVIOAspxCheckBox ID="CheckboxSharePhone" runat="server" AutoPostBack="true" Text="Home phone"></syn:QUATAVIOAspxCheckBox></td><td><span id="spanSharePhonePreview" runat="server"></span></td></tr>
            <tr><td><syn:QUATAVIOAspxCheckBox ID="CheckboxShareAddress" runat="server" AutoPostBack="true" Text="Home address"></syn:QUATAVIOAspxCheckBox></td><td><span id="spanShareAddressPreview" runat="server"></span></td></tr>
        </table>
        <div id="ShareSettingsNotesHTML" runat="server"></div>
        <syn:QUATAVIOAspxTextBox ID="TextBoxContactsFilter" runat="server" onkeyup="_Syn.StudentParentContacts.Filter()"></syn:QUATAVIOAspxTextBox>
        <input type="button" value="Print" onclick="_Syn.StudentParentContacts.Print()" />
        <div id="ContactsGridHeading" runat="server" class="class_cell"></div>
        <syn:QUATAVIOGridView ID="GridViewContacts" runat="server" AutoGenerateColumns="false" KeyFieldName="StudentID"
            OnHtmlDataCellPrepared="GridViewContacts_HtmlDataCellPrepared" OnBeforeColumnSortingGrouping="GridViewContacts_BeforeColumnSortingGrouping">
            <Columns>
                <dx:GridViewDataTextColumn FieldName="StudentName" Caption="Student" />
                <dx:GridViewDataTextColumn FieldName="Name" Caption="Contact" />
                <dx:GridViewDataTextColumn FieldName="Email" Caption="Email" />
                <dx:GridViewDataTextColumn FieldName="Mobile" Caption="Mobile" />
                <dx:GridViewDataTextColumn FieldName="Phone" Caption="Phone" />
                <dx:GridViewDataTextColumn FieldName="Address" Caption="Address" />
                <dx:GridViewDataTextColumn FieldName="YearLevelDesc" Caption="Year Level" />
                <dx:GridViewDataTextColumn FieldName="CampusDesc" Caption="Campus" />
                <dx:GridViewDataTextColumn FieldName="YearLevelSort" Caption="YearLevelSort" />
                <dx:GridViewDataTextColumn FieldName="CampusSort" Caption="CampusSort" />
            </Columns>
        </syn:QUATAVIOGridView>
    </div>
</asp:Content>
