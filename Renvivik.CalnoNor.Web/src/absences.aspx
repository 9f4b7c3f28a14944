<%@ Page Language="C#" AutoEventWireup="false" MasterPageFile="~/SynComPortMasterPage.Master" CodeBehind="AbsencesPage.aspx.cs" Inherits="Renvivik.CalnoNor.Web.AbsencesPage" Title="Absences" %>
<asp:Content ID="ContentAbsences" ContentPlaceHolderID="masterPageContentPlaceHolder" runat="server">
    <div class="AbsencesPage">
        <asp:Literal ID="customHTMLTopLiteral" runat="server"></asp:Literal>
        <div class="abs_year">
            <asp:Label ID="yearLabel" runat="server" AssociatedControlID="yearTextBox" Text="Year"></asp:Label>
            <asp:TextBox ID="yearTextBox" runat="server" MaxLength="4" Columns="4"></asp:TextBox>
            <asp:Button ID="refreshButton" runat="server" Text="Refresh" OnClick="refreshButton_Click" />
        </div>
        <h3><asp:Label ID="forLabel" runat="server"></asp:Label></h3>
        <asp:Table ID="absencesAspTable" runat="server"></asp:Table>
    </div>
</asp:Content>
