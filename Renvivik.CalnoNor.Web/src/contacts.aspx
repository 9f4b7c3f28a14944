<%@ Page Language="C#" AutoEventWireup="false" MasterPageFile="~/SynComPortMasterPage.Master" CodeBehind="ContactsPage.aspx.cs" Inherits="Renvivik.CalnoNor.Web.ContactsPage" Title="Contact Us" %>
<asp:Content ID="ContentContacts" ContentPlaceHolderID="masterPageContentPlaceHolder" runat="server">
    <div class="ContactsPage">
        <asp:Literal ID="customHTMLTopLiteral" runat="server"></asp:Literal>
        <asp:Panel ID="panel1" runat="server">
            <div id="lb_name" runat="server" class="class_cell"></div>
            <asp:Table ID="cla_table" runat="server" Width="100%"></asp:Table>
            <div id="otherContainerTable" runat="server">
                <div id="lb_othercontacts_name" runat="server" class="class_cell"></div>
                <asp:Table ID="oth_table" runat="server" Width="100%"></asp:Table>
            </div>
        </asp:Panel>
    </div>
</asp:Content>
