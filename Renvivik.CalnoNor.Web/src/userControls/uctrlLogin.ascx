<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="uctrlLogin.ascx.cs" Inherits="Renvivik.CalnoNor.Web.userControls.UctrlLogin" %>
<div class="LoginPanel">
    <asp:Label ID="label3" runat="server" CssClass="LoginTopMessage" Visible="false"></asp:Label>
    <asp:Label ID="labelLoginMessage" runat="server" CssClass="LoginMessage" Visible="false" Text="Your single sign-on account {SAMLUserName} could not be matched to the portal. &lt;a href='{SSOHttpUrl}'&gt;Sign in again&lt;/a&gt; or &lt;a href='{SSOHttpUrlSignOut}'&gt;sign out&lt;/a&gt;."></asp:Label>
    <asp:Label ID="labelLogoutMessage" runat="server" CssClass="LogoutMessage" Visible="false"></asp:Label>
    <asp:Panel ID="enterKeystrokePanel" runat="server" DefaultButton="loginButton" CssClass="LoginFields">
        <div class="LoginRow"><asp:Label ID="LabelUserName" runat="server" AssociatedControlID="TextBoxUserName" Text="Username"></asp:Label>
            <asp:TextBox ID="TextBoxUserName" runat="server" autocomplete="username"></asp:TextBox></div>
        <div class="LoginRow"><asp:Label ID="LabelPassword" runat="server" AssociatedControlID="textBox2" Text="Password"></asp:Label>
            <asp:TextBox ID="textBox2" runat="server" TextMode="Password" autocomplete="current-password"></asp:TextBox></div>
        <div class="LoginRow"><asp:Label ID="LabelNewPassword" runat="server" AssociatedControlID="TextBoxNewPassword" Text="New password" Visible="false"></asp:Label>
            <asp:TextBox ID="TextBoxNewPassword" runat="server" TextMode="Password" Visible="false"></asp:TextBox></div>
        <div class="LoginRow"><asp:Label ID="LabelConfirmNewPassword" runat="server" AssociatedControlID="TextboxConfirmNewPassword" Text="Confirm new password" Visible="false"></asp:Label>
            <asp:TextBox ID="TextboxConfirmNewPassword" runat="server" TextMode="Password" Visible="false"></asp:TextBox></div>
        <div id="LoginPanelRecaptcha" runat="server" class="g-recaptcha" visible="false"></div>
        <div class="LoginRow"><asp:Button ID="loginButton" runat="server" Text="Login" OnClick="loginButton_Click" /></div>
        <div class="LoginRow">
            <asp:HyperLink ID="forgotPasswordhyperLink" runat="server" NavigateUrl="~/login.aspx?ac=2" Text="Forgot your password?"></asp:HyperLink>
            <asp:HyperLink ID="returnToLoginPage" runat="server" NavigateUrl="~/login.aspx" Text="Return to login page" Visible="false"></asp:HyperLink>
        </div>
    </asp:Panel>
    <asp:Label ID="LabelFooterMessage" runat="server" CssClass="LoginFooterMessage" Visible="false"></asp:Label>
</div>
