<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AuthenticationFailPage.aspx.cs" Inherits="Renvivik.CalnoNor.Web.AuthenticationFailPage" %>
<%-- Shown to a visitor whose sign-in failed (nobody is signed in, so it stands without the master page). --%>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Authentication Failure</title>
    <link rel="stylesheet" type="text/css" href="CSS/portal.css" />
</head>
<body>
    <form id="formAuthenticationFail" runat="server">
        <div class="AuthenticationFail">
            <asp:Literal ID="headerLiteral" runat="server" Text="&lt;h1&gt;Authentication Failure&lt;/h1&gt;"></asp:Literal>
            <asp:Label ID="errorLabel" runat="server" CssClass="errorLabel"></asp:Label>
            <p><a href="login.aspx">Return to the login page</a></p>
        </div>
    </form>
</body>
</html>
