<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="step5.ascx.cs" Inherits="Renvivik.CalnoNor.Web.UserControlsExcursionDetails.step5" %>
<%@ Register Src="~/UserControlsMyDetails/UCtrlGridAbilities.ascx" TagName="UCtrlGridAbilities" TagPrefix="uc" %>
<div class="excursionStep5">
    <div id="TextPanelTop" runat="server">Please check the abilities held for +studentname.</div>
    <div id="snAbilities" runat="server" class="excursionSection">
        <h3>Abilities <asp:HyperLink ID="hyperlinkAbilitiesEdit" runat="server" Text="Edit" /></h3>
        <uc:UCtrlGridAbilities ID="uxAbilities" runat="server" />
    </div>
    <syn:QUATAVIOAspxCheckBox ID="CheckboxStep5" runat="server" Text="I confirm the abilities of +studentname are correct." />
</div>
