<%@ Control Language="C#" AutoEventWireup="true" CodeFile="ComPortForm680.ascx.cs" Inherits="UserForms.ComPortForm680" %>
<div class="UserForm UniformOrder">
    <h2>Uniform shop order</h2>
    <p>Ordered by <asp:Literal ID="parentLiteral" runat="server" /></p>
    <asp:Label ID="studentLabel" runat="server" AssociatedControlID="studentDropDownList" Text="Student" />
    <asp:DropDownList ID="studentDropDownList" runat="server" />
    <asp:Label ID="itemsLabel" runat="server" AssociatedControlID="itemsTextBox" Text="Items" />
    <asp:TextBox ID="itemsTextBox" runat="server" />
    <asp:Button ID="orderButton" runat="server" Text="Order" OnClick="orderButton_Click" />
    <asp:Label ID="resultLabel" runat="server" CssClass="UserFormResult" />
</div>
