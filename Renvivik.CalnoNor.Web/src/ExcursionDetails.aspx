<%@ Page Language="C#" AutoEventWireup="false" MasterPageFile="~/SynComPortMasterPage.Master" CodeBehind="ExcursionDetails.aspx.cs" Inherits="Renvivik.CalnoNor.Web.ExcursionDetails" Title="Excursions" %>
<asp:Content ID="ContentExcursionDetailsHead" ContentPlaceHolderID="head" runat="server">
    <%-- step 2 shows My Details' medical grids, whose rows call _Syn.MyDetails --%>
    <script type="text/javascript" src="scripts/mydetails.js"></script>
</asp:Content>
<asp:Content ID="ContentExcursionDetails" ContentPlaceHolderID="masterPageContentPlaceHolder" runat="server">
    <div class="ExcursionDetailsPage">
        <asp:Literal ID="customHTMLTopLiteral" runat="server"></asp:Literal>
        <asp:PlaceHolder ID="placeholderExcursions" runat="server"></asp:PlaceHolder>
        <asp:PlaceHolder ID="placeholderWizard" runat="server">
            <h2><asp:Literal ID="literalExcursionDescription" runat="server"></asp:Literal></h2>
            <table class="excursionWizard">
                <tr>
                    <td class="excursionSteps"><asp:PlaceHolder ID="placeholderBreadCrumbs" runat="server"></asp:PlaceHolder></td>
                    <td class="excursionStep">
                        <asp:PlaceHolder ID="placeholderStep" runat="server"></asp:PlaceHolder>
                        <asp:Label ID="labelMessage" runat="server" CssClass="excursionMessage"></asp:Label>
                        <div class="excursionButtons">
                            <syn:QUATAVIOButton ID="ButtonNextStep" runat="server" ClientInstanceName="ButtonNextStep" Text="Next" />
                        </div>
                    </td>
                </tr>
            </table>
        </asp:PlaceHolder>
    </div>
    <script type="text/javascript">
        // The step list's links to My Details ask first (ExcursionsManager.GetMyDetailsHyperlinkSection).
        function ShowConfirmAndRedirect(message, url) { if (!message || window.confirm(message)) { window.location.href = url; } }
    </script>
</asp:Content>
