<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="step4.ascx.cs" Inherits="Renvivik.CalnoNor.Web.UserControlsExcursionDetails.step4" %>
<div class="excursionStep4">
    <div id="TextPanelTop" runat="server">Please check the requirements held for +studentname.</div>
    <div id="sectionDietary" runat="server" class="excursionSection">
        <h3>Dietary requirements <asp:HyperLink ID="hyperlinkDietaryRequirementsEdit" runat="server" Text="Edit" /></h3>
        <div id="DietaryRequirementCode" runat="server"><syn:QUATAVIOAspxTextBox ID="textboxDietaryRequirements" runat="server" ReadOnly="true" /><span id="dbTooltipDietaryRequirements" runat="server"></span></div>
        <div id="DietaryRequirements" runat="server"><syn:QUATAVIOAspxMemo ID="MemoDietaryRequirements" runat="server" ReadOnly="true" /><span id="dbTooltipMemoDietaryRequirements" runat="server"></span></div>
    </div>
    <div id="snPhysicalRequirements" runat="server" class="excursionSection">
        <h3>Physical requirements <asp:HyperLink ID="hyperlinkPhysicalRequirementsEdit" runat="server" Text="Edit" /></h3>
        <div id="PhysicalRequirements" runat="server"><syn:QUATAVIOAspxMemo ID="MemoPhysicalRequirements" runat="server" ReadOnly="true" /><span id="dbTooltipPhysicalRequirements" runat="server"></span></div>
    </div>
    <syn:QUATAVIOAspxCheckBox ID="CheckboxStep4" runat="server" Text="I confirm the requirements of +studentname are correct." />
</div>
