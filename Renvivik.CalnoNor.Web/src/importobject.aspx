<%@ Page Language="C#" AutoEventWireup="true" MasterPageFile="~/SynComPortMasterPage.Master" CodeBehind="importobject.aspx.cs" Inherits="Renvivik.CalnoNor.Web.importobject" Title="Import guests" %>
<asp:Content ID="ContentImportObject" ContentPlaceHolderID="masterPageContentPlaceHolder" runat="server">
    <div class="ImportObjectPage">
        <asp:Label ID="erLab" runat="server" CssClass="errorLabel"></asp:Label>
        <asp:Literal ID="customHTMLTopLiteral" runat="server"></asp:Literal>
        <div>
            <asp:Label ID="Label1" runat="server" Text="Booking"></asp:Label>
            <dx:ASPxComboBox ID="ObjectBookingsMasterSeqCb" runat="server" TextField="Description" ValueField="ObjectBookingsMasterSeq" SelectedIndex="0" AutoPostBack="true"
                OnSelectedIndexChanged="ObjectBookingsMasterSeqCb_SelectedIndexChanged"></dx:ASPxComboBox>
        </div>
        <syn:QUATAVIOGridView ID="memberGv" runat="server" KeyFieldName="RowNumber" AutoGenerateColumns="false">
            <Columns>
                <dx:GridViewDataTextColumn FieldName="RowNumber" Caption="Place" />
                <dx:GridViewDataTextColumn FieldName="Title" Caption="Title" />
                <dx:GridViewDataTextColumn FieldName="Given1" Caption="Given name" />
                <dx:GridViewDataTextColumn FieldName="Surname" Caption="Surname" />
                <dx:GridViewDataTextColumn FieldName="Gender" Caption="Gender" />
                <dx:GridViewDataDateColumn FieldName="BirthDate" Caption="Birth date" />
                <dx:GridViewDataTextColumn FieldName="Comment" Caption="Comment" />
            </Columns>
        </syn:QUATAVIOGridView>
        <span id="excelLabel" runat="server" class="excelLabel">Excel file read: map its columns below</span>
        <table class="ImportObjectUpload">
            <tr>
                <td colspan="2"><span id="uploadLabel" runat="server"></span></td>
            </tr>
            <tr>
                <td><asp:FileUpload ID="excelUpload" runat="server" /></td>
                <td><asp:Button ID="uploadButton" runat="server" Text="Upload" OnClick="uploadButton_Click" /></td>
            </tr>
            <tr>
                <td colspan="2"><asp:CheckBox ID="excelFirstRowIsColumnName" runat="server" Checked="true" Text="The first row names the columns" /></td>
            </tr>
            <tr id="sheetRow" runat="server" visible="false">
                <td><asp:Label ID="Label10" runat="server" Text="Sheet"></asp:Label>
                    <asp:DropDownList ID="sheetDdl" runat="server" DataTextField="TABLE_NAME" DataValueField="TABLE_NAME"></asp:DropDownList></td>
                <td><asp:Button ID="sheetButton" runat="server" Text="Read sheet" OnClick="sheetButton_Click" /></td>
            </tr>
        </table>
        <span id="columnSelectLabel" runat="server" class="columnSelectLabel">Excel columns for each field</span>
        <table id="columnSelectTable" runat="server" class="columnSelectTable">
            <tr><td><asp:Label ID="Label6" runat="server" Text="Title"></asp:Label></td><td><asp:DropDownList ID="TitleDdl" runat="server" DataTextField="FieldName" DataValueField="FieldName"></asp:DropDownList></td></tr>
            <tr><td><asp:Label ID="Label4" runat="server" Text="Surname"></asp:Label></td><td><asp:DropDownList ID="SurnameDdl" runat="server" DataTextField="FieldName" DataValueField="FieldName"></asp:DropDownList></td></tr>
            <tr><td><asp:Label ID="Label5" runat="server" Text="Given name"></asp:Label></td><td><asp:DropDownList ID="Given1Ddl" runat="server" DataTextField="FieldName" DataValueField="FieldName"></asp:DropDownList></td></tr>
            <tr><td><asp:Label ID="Label7" runat="server" Text="Gender"></asp:Label></td><td><asp:DropDownList ID="GenderDdl" runat="server" DataTextField="FieldName" DataValueField="FieldName"></asp:DropDownList></td></tr>
            <tr><td><asp:Label ID="Label8" runat="server" Text="Birth date"></asp:Label></td><td><asp:DropDownList ID="BirthDateDdl" runat="server" DataTextField="FieldName" DataValueField="FieldName"></asp:DropDownList></td></tr>
            <tr><td><asp:Label ID="Label9" runat="server" Text="Comment"></asp:Label></td><td><asp:DropDownList ID="CommentDdl" runat="server" DataTextField="FieldName" DataValueField="FieldName"></asp:DropDownList></td></tr>
        </table>
        <syn:QUATAVIOButton ID="importButton" runat="server" Text="Import" OnClick="Import_Click"></syn:QUATAVIOButton>
    </div>
</asp:Content>
