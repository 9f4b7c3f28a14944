<%@ Page Language="C#" AutoEventWireup="false" CodeBehind="ReportDisplay.aspx.cs" Inherits="Renvivik.CalnoNor.Web.ReportDisplayPage" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Report</title></head>
<body>
    <form id="Form1" runat="server"></form>
</body>
</html>
