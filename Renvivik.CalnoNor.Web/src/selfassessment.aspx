<%@ Page Language="C#" AutoEventWireup="false" MasterPageFile="~/SynComPortMasterPage.Master" CodeBehind="SelfAssessment.aspx.cs" Inherits="Renvivik.CalnoNor.Web.SelfAssessment" Title="Self Assessment" %>
<asp:Content ID="ContentSelfAssessment" ContentPlaceHolderID="masterPageContentPlaceHolder" runat="server">
    <div class="SelfAssessmentPage">
        <asp:Literal ID="customHTMLTopLiteral" runat="server"></asp:Literal>
        <h3><asp:Literal ID="literalStudentName" runat="server"></asp:Literal></h3>
        <asp:Repeater ID="repeaterSelfAssessments" runat="server" OnItemDataBound="repeaterSelfAssessments_ItemDataBound">
            <ItemTemplate>
                <asp:PlaceHolder ID="placeholderClassDescription" runat="server" Visible="false">
                    <h4 class="class_cell"><asp:Literal ID="literalClassDescription" runat="server"></asp:Literal></h4>
                </asp:PlaceHolder>
                <div class="selfassessment_item">
                    <div class="hdr_cell"><asp:Literal ID="literalHeading" runat="server"></asp:Literal></div>
                    <div class="desc_cell"><asp:Literal ID="literalPortalPrompt" runat="server"></asp:Literal></div>
                    <dx:ASPxMemo ID="memoStudentComment" runat="server" Rows="4" Width="100%"></dx:ASPxMemo>
                    <asp:HiddenField ID="hiddenfieldStudentAssessmentResultsSeq" runat="server" />
                </div>
            </ItemTemplate>
        </asp:Repeater>
        <asp:PlaceHolder ID="placeholderNoSelfComments" runat="server">
            <span class="err_mes">There are no self-assessment comments to enter</span>
        </asp:PlaceHolder>
        <syn:QUATAVIOButton ID="buttonSaveAllStudentComments" runat="server" Text="Save" OnClick="buttonSaveAllStudentComments_Click"></syn:QUATAVIOButton>
        <asp:Label ID="labelSaveNotification" runat="server" Visible="false" Text="Your comments have been saved."></asp:Label>
    </div>
</asp:Content>
