<%@ Page Language="C#" AutoEventWireup="false" MasterPageFile="~/SynComPortMasterPage.Master" CodeBehind="EmailPage.aspx.cs" Inherits="Renvivik.CalnoNor.Web.EmailPage" Title="Email" %>
<asp:Content ID="ContentEmail" ContentPlaceHolderID="masterPageContentPlaceHolder" runat="server">
    <div class="EmailPage">
        <asp:Label ID="erLab" runat="server" CssClass="err_mes" Visible="false"></asp:Label>
        <asp:Panel ID="panel1" runat="server">
            <table>
                <tr><td><asp:Label ID="label3" runat="server" Text="From:"></asp:Label></td>
                    <td><asp:Label ID="lbFrom" runat="server"></asp:Label> <syn:QUATAVIOComboBox ID="ComboboxEmailDropDown" runat="server"></syn:QUATAVIOComboBox></td></tr>
                <tr><td>To:</td><td><asp:Label ID="lbTo" runat="server"></asp:Label></td></tr>
                <tr><td>Subject:</td><td><asp:TextBox ID="tbSubj" runat="server" Width="400px"></asp:TextBox></td></tr>
                <tr id="trNotifyAdminEmail" runat="server" visible="false"><td>Your email:</td>
                    <td><asp:TextBox ID="tbEmail" runat="server"></asp:TextBox>
                        <asp:DropDownList ID="ddEmailType" runat="server"><asp:ListItem>Home</asp:ListItem><asp:ListItem>Work</asp:ListItem></asp:DropDownList></td></tr>
                <tr id="trNotifyAdminPhone" runat="server" visible="false"><td>Your mobile:</td>
                    <td><asp:TextBox ID="tbMob" runat="server"></asp:TextBox>
                        <asp:DropDownList ID="ddMobType" runat="server"><asp:ListItem>Home</asp:ListItem><asp:ListItem>Work</asp:ListItem></asp:DropDownList></td></tr>
                <tr><td>Message:</td><td><asp:TextBox ID="tbBody" runat="server" TextMode="MultiLine" Rows="12" Width="400px"></asp:TextBox></td></tr>
            </table>
            <asp:Button ID="buttonSend" runat="server" Text="Send" OnClick="buttonSend_Click" />
        </asp:Panel>
    </div>
</asp:Content>
