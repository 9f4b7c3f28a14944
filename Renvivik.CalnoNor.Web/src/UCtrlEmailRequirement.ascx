<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="UCtrlEmailRequirement.ascx.cs" Inherits="Renvivik.CalnoNor.Web.UCtrlEmailRequirement" %>
<dx:ASPxPopupControl ID="popupEmailRequirement" runat="server" ClientInstanceName="popupEmailRequirement" HeaderText="Email address required" Modal="true" ShowCloseButton="false">
    <ContentCollection>
        <dx:PopupControlContentControl runat="server">
            <asp:Literal ID="literalCustomHTML" runat="server"></asp:Literal>
            <label>Email address</label>
            <syn:QUATAVIOAspxTextBox ID="textboxEmailAddress" runat="server" />
            <label>Verify email address</label>
            <syn:QUATAVIOAspxTextBox ID="textboxVerifyEmailAddress" runat="server" />
            <syn:QUATAVIOButton ID="buttonSaveAndClose" runat="server" Text="Save and close" AutoPostBack="false" />
            <syn:QUATAVIOButton ID="buttonLogOut" runat="server" Text="Log out" OnClick="buttonLogOut_Click" />
        </dx:PopupControlContentControl>
    </ContentCollection>
</dx:ASPxPopupControl>
