<%@ Page Language="C#" AutoEventWireup="false" MasterPageFile="~/SynComPortMasterPage.Master" CodeBehind="DocsPage.aspx.cs" Inherits="Renvivik.CalnoNor.Web.DocsPage" Title="Documents" %>
<asp:Content ID="ContentDocs" ContentPlaceHolderID="masterPageContentPlaceHolder" runat="server">
    <div class="DocsPage">
        <asp:Literal ID="customHTMLTopLiteral" runat="server"></asp:Literal>
        <div class="docman_criteria">
            <asp:Label ID="dateRangeLabel" runat="server" AssociatedControlID="dateRangeDropDownList" Text="Documents of"></asp:Label>
            <asp:DropDownList ID="dateRangeDropDownList" runat="server">
                <asp:ListItem Value="ALL" Text="All time"></asp:ListItem>
                <asp:ListItem Value="1M" Text="The last month"></asp:ListItem>
                <asp:ListItem Value="1Y" Text="The last year"></asp:ListItem>
            </asp:DropDownList>
            <asp:Button ID="refreshButton" runat="server" Text="Refresh" OnClick="refreshButton_Click" />
        </div>
        <asp:PlaceHolder ID="gridsPlaceHolder" runat="server"></asp:PlaceHolder>
        <asp:Table ID="docsAspTable" runat="server" Visible="false"></asp:Table>
    </div>
</asp:Content>
