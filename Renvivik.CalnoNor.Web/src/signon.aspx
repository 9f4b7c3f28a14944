<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SignOnPage.aspx.cs" Inherits="Renvivik.CalnoNor.Web.SignOnPage" %>
<%-- The sign-on entry of another school portal (e.g. D2L: signon.aspx?guid=...&username=...): the code hands the query
     on to the configured sign-on page (config CommunityPortal|Authentication|SingleSignOn|AuthenticatePage). --%>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Sign on</title>
</head>
<body>
    <form id="form1" runat="server">
    </form>
</body>
</html>
