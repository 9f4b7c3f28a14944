<%@ Page Language="C#" AutoEventWireup="false" MasterPageFile="~/SynComPortMasterPage.Master" CodeBehind="ActionCentre.aspx.cs" Inherits="Renvivik.CalnoNor.Web.ActionCentre" Title="Action Centre" %>
<%@ Register Src="~/UserControlsActionCentre/UCtrlActionCentre.ascx" TagName="UCtrlActionCentre" TagPrefix="uc" %>
<asp:Content ID="ContentActionCentre" ContentPlaceHolderID="masterPageContentPlaceHolder" runat="server">
    <script type="text/javascript" src="scripts/actioncentre.js"></script>
    <div class="ActionCentrePage">
        <uc:UCtrlActionCentre ID="uxActionCentre" runat="server" />
    </div>
</asp:Content>
