<%@ Page Language="C#" AutoEventWireup="false" MasterPageFile="~/SynComPortMasterPage.Master" CodeBehind="StudentResultsPage.aspx.cs" Inherits="Renvivik.CalnoNor.Web.StudentResultsPage" Title="Results" %>
<asp:Content ID="ContentResults" ContentPlaceHolderID="masterPageContentPlaceHolder" runat="server">
    <div class="StudentResultsPage">
        <div id="CustomHtml" runat="server"></div>
        <asp:Panel ID="panel2" runat="server">
            <div id="lb_name" runat="server" class="stu_name"></div>
            <asp:Table ID="tab_media" runat="server"></asp:Table>
        </asp:Panel>
        <asp:Panel ID="panel3" runat="server">
            <span id="informationLabel" runat="server"></span><asp:Label ID="for_stu" runat="server"></asp:Label>
            <asp:Table ID="cla_table" runat="server"></asp:Table>
        </asp:Panel>
        <asp:Panel ID="panel4" runat="server">
            <div id="availableResults" runat="server">
                <span id="label2" runat="server"></span>
                <asp:Label ID="label1" runat="server"></asp:Label>
                <asp:Label ID="res_com" runat="server"></asp:Label>
                <asp:Button ID="showMostRecentButton" runat="server" Text="Show new results" OnClick="showMostRecentButton_Click" />
                <asp:Button ID="showAllResultsButton" runat="server" Text="Show all results" OnClick="showAllResultsButton_Click" />
            </div>
        </asp:Panel>
        <asp:Panel ID="panel5" runat="server">
            <dx:ASPxPageControl ID="pageContolTabs" runat="server" Visible="false" AutoPostBack="true" OnActiveTabChanged="pageContolTabs_ActiveTabChanged">
                <TabPages>
                    <dx:TabPage Text="Results"></dx:TabPage>
                    <dx:TabPage Text="Markbook"></dx:TabPage>
                </TabPages>
            </dx:ASPxPageControl>
        </asp:Panel>
        <asp:Panel ID="panel6" runat="server">
            <table id="markbookLayoutOverride" runat="server"><tr><td></td></tr></table>
            <asp:Table ID="resultMasterTable" runat="server" Width="100%"></asp:Table>
        </asp:Panel>
    </div>
</asp:Content>
