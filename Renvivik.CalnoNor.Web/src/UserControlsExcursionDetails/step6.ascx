<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="step6.ascx.cs" Inherits="Renvivik.CalnoNor.Web.UserControlsExcursionDetails.step6" %>
<div class="excursionStep6">
    <div id="TextPanelTop" runat="server">Please read the consent below and tick it to give it.</div>
    <syn:QUATAVIOAspxCheckBoxList ID="checkboxlistExcursionOverallConsent" runat="server" RepeatDirection="Vertical" />
    <div id="DivAdditionalConsent" runat="server">
        <p>Additional consents</p>
        <syn:QUATAVIOAspxCheckBoxList ID="checkboxlistExcursionAdditionalConsents" runat="server" RepeatDirection="Vertical" />
    </div>
</div>
