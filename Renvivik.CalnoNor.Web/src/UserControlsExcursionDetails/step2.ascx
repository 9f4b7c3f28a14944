<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="step2.ascx.cs" Inherits="Renvivik.CalnoNor.Web.UserControlsExcursionDetails.step2" %>
<%@ Register Src="~/UserControlsMyDetails/UCtrlGridMedicalConditions.ascx" TagName="UCtrlGridMedicalConditions" TagPrefix="uc" %>
<%@ Register Src="~/UserControlsMyDetails/UctrlGridMedications.ascx" TagName="UCtrlGridMedications" TagPrefix="uc" %>
<%@ Register Src="~/UserControlsMyDetails/UCtrlGridMedicalAllergies.ascx" TagName="UCtrlGridMedicalAllergies" TagPrefix="uc" %>
<%@ Register Src="~/UserControlsMyDetails/UCtrlGridConsents.ascx" TagName="UCtrlGridConsents" TagPrefix="uc" %>
<div class="excursionStep2">
    <div id="TextPanelTop" runat="server">Please check the medical details held for +studentname.</div>
    <div id="medicalConditionsSection" runat="server" class="excursionSection">
        <h3>Medical conditions <asp:HyperLink ID="hyperlinkMedicalConditionsEdit" runat="server" Text="Edit" /></h3>
        <div id="lblMedicalConditions" runat="server"></div>
        <uc:UCtrlGridMedicalConditions ID="uxMedicalConditions" runat="server" />
    </div>
    <div id="medicationsSection" runat="server" class="excursionSection">
        <h3>Medications <asp:HyperLink ID="hyperlinkMedicationsEdit" runat="server" Text="Edit" /></h3>
        <div id="lblMedications" runat="server"></div>
        <uc:UCtrlGridMedications ID="uxMedications" runat="server" />
    </div>
    <div id="allergiesSection" runat="server" class="excursionSection">
        <h3>Allergies <asp:HyperLink ID="hyperlinkAllergiesEdit" runat="server" Text="Edit" /></h3>
        <div id="lblAllergies" runat="server"></div>
        <uc:UCtrlGridMedicalAllergies ID="uxMedicalAllergies" runat="server" />
    </div>
    <div id="snGeneralConsents" runat="server" class="excursionSection">
        <h3>Ongoing consents <asp:HyperLink ID="hyperlinkConsentsEdit" runat="server" Text="Edit" /></h3>
        <uc:UCtrlGridConsents ID="uxMedicalConsents" runat="server" />
    </div>
    <syn:QUATAVIOAspxCheckBox ID="CheckboxStep2" runat="server" Text="I confirm the medical details of +studentname are correct." />
</div>
