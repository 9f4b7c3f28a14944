<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="UCtrlCalendarIcon.ascx.cs" Inherits="Renvivik.CalnoNor.Web.UCtrlCalendarIcon" %>
<a class="CalendarIcon" href="Calendar.aspx"><span class="month"><asp:Literal ID="literalMonth" runat="server" /></span><span class="date"><asp:Literal ID="literalDate" runat="server" /></span></a>
