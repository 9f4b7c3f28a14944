<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="logout.aspx.cs" Inherits="Renvivik.CalnoNor.Web.logout" %>
<%@ Register Src="~/UCtrlError.ascx" TagName="UCtrlError" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Logged out</title>
    <script type="text/javascript" src="scripts/jquery.min.js"></script>
    <script type="text/javascript" src="scripts/portal.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <div id="UpperBody" runat="server" class="UpperBody">
            <div id="DivfloatMenuDiv" runat="server" class="floatMenu">
                <div id="HeaderDiv" runat="server" class="HeaderDiv"></div>
                <div id="MenuDiv" runat="server" class="MenuDiv"></div>
            </div>
        </div>
        <div id="BodyDiv" runat="server" class="BodyDiv">
            <div id="DivNonLayoutContent" runat="server" class="DivNonLayoutContent"></div>
            <div id="portalErrorMessage" runat="server" class="portalErrorMessage"></div>
            <uc:UCtrlError ID="UCtrlError" runat="server" />
            <div id="divLogoutMessage" runat="server" class="LogoutMessage">
                <table id="TablePageTable" runat="server" class="PageTable">
                    <tr>
                        <td id="LeftColumn" runat="server" class="LeftColumn">
                            <div id="loggedOutMessage" runat="server" class="loggedOutMessage">
                                <div id="LiteralUserMessage" runat="server"></div>
                                <a id="hrefToLoginPage" runat="server" href="login.aspx">Return to the login page</a>
                            </div>
                        </td>
                        <td id="RightColumn" runat="server" class="RightColumn">
                            <div id="RightHandMenuDiv" runat="server"></div>
                        </td>
                    </tr>
                </table>
            </div>
        </div>
    </form>
</body>
</html>
