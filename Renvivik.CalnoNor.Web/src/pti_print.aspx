<%@ Page Language="C#" AutoEventWireup="false" MasterPageFile="~/SynComPortMasterPage.Master" CodeBehind="PTIPrint.aspx.cs" Inherits="Renvivik.CalnoNor.Web.PTIPrintPage" Title="Interview Schedule" %>
<%@ Register Src="~/userControls/ParentTeacherInterviews/UCtrlEmailSchedule.ascx" TagName="UCtrlEmailSchedule" TagPrefix="uc" %>
<asp:Content ID="ContentPTIPrint" ContentPlaceHolderID="masterPageContentPlaceHolder" runat="server">
    <div class="PTIPrintPage">
        <asp:Literal ID="ltTpText" runat="server"></asp:Literal>
        <asp:Table ID="tbMain" runat="server" CssClass="pti_print_table"></asp:Table>
        <p><asp:Label ID="lbtime" runat="server" CssClass="pti_print_time"></asp:Label></p>
        <asp:Literal ID="ltBtText" runat="server"></asp:Literal>
        <input type="button" class="pti_print_button" value="Print" onclick="window.print();" />
        <uc:UCtrlEmailSchedule ID="UCtrlEmailSchedule" runat="server" />
    </div>
</asp:Content>
