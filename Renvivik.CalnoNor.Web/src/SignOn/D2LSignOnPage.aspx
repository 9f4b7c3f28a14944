<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="D2LSignOnPage.aspx.cs" Inherits="Renvivik.CalnoNor.Web.SignOn.D2LSignOnPage" %>
<%-- Desire2Learn sign-on: the code validates the guid with D2L's GUID web service, signs the user in and redirects. --%>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Desire2Learn sign-on</title>
</head>
<body>
    <form id="form1" runat="server">
    </form>
</body>
</html>
