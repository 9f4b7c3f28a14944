<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="step3.ascx.cs" Inherits="Renvivik.CalnoNor.Web.UserControlsExcursionDetails.step3" %>
<div class="excursionStep3">
    <div id="TextPanelTop" runat="server">Please check the immunisations and healthcare details held for +studentname.</div>
    <div id="TextPanelImmunisation" runat="server" visible="false" class="excursionWarning">+message+immunisations</div>
    <div id="divMedicalImmunisation" runat="server" class="excursionSection">
        <h3>Immunisations <asp:HyperLink ID="hyperlinkImmunisationsEdit" runat="server" Text="Edit" /></h3>
        <syn:QUATAVIOGridView ID="GridViewMedicalImmunisation" runat="server" AutoGenerateColumns="false" KeyFieldName="Seq">
            <Columns>
                <dx:GridViewDataTextColumn Name="ImmunisationDescription" FieldName="ImmunisationDescription" Caption="Immunisation" />
                <dx:GridViewDataTextColumn Name="ActiveFlag" FieldName="ActiveFlag" Caption="Given" />
                <dx:GridViewDataTextColumn Name="AdministeredDate" FieldName="AdministeredDate" Caption="Date" />
            </Columns>
        </syn:QUATAVIOGridView>
    </div>
    <div id="snBloodType" runat="server" class="excursionSection">
        <h3>Blood type <asp:HyperLink ID="hyperlinkBloodTypeEdit" runat="server" Text="Edit" /></h3>
            <div id="BloodGroup" runat="server"><label>Blood group</label> <span id="EventBloodType" runat="server"></span><span id="dbTooltipBloodType" runat="server"></span></div>
    </div>
    <div id="sectionMedicalInsurance" runat="server" class="excursionSection">
        <h3>Medicare and health insurance <asp:HyperLink ID="hyperlinkMedicalInsuranceEdit" runat="server" Text="Edit" /></h3>
        <div id="divMedicare" runat="server">
            <div id="MedicareNo" runat="server"><label>Medicare number</label> <syn:QUATAVIOAspxTextBox ID="TextBoxEventMedicareNumber" runat="server" ReadOnly="true" /><span id="dbTooltipMedicareNumber" runat="server"></span></div>
            <div id="MedicareLineNo" runat="server"><label>Line number</label> <syn:QUATAVIOAspxTextBox ID="TextBoxEventMedicareLineNumber" runat="server" ReadOnly="true" /><span id="dbTooltipMedicareLineNumber" runat="server"></span></div>
            <div id="MedicareExpiryDate" runat="server"><label>Expires</label> <syn:QUATAVIOAspxTextBox ID="TextBoxEventMedicareExpires" runat="server" ReadOnly="true" /><span id="dbTooltipMedicareExpires" runat="server"></span></div>
        </div>
        <div id="divHealthInsurance" runat="server">
            <div id="PrivateInsuranceFlag" runat="server"><label>Private health insurance</label> <span id="checkBoxPrivateHealthFlag" runat="server"></span><span id="dbTooltipPrivateHealthFlag" runat="server"></span></div>
            <div id="PrivateInsuranceFund" runat="server"><label>Fund</label> <syn:QUATAVIOAspxTextBox ID="TextBoxPrivateHealthFund" runat="server" ReadOnly="true" /><span id="dbTooltipPrivateHealthFund" runat="server"></span></div>
            <div id="PrivateInsuranceNo" runat="server"><label>Number</label> <syn:QUATAVIOAspxTextBox ID="TextBoxPrivateHealthNumber" runat="server" ReadOnly="true" /><span id="dbTooltipPrivateHealthNumber" runat="server"></span></div>
            <div id="PrivateInsuranceTable" runat="server"><label>Coverage</label> <syn:QUATAVIOAspxTextBox ID="textboxPrivateHealthCoverage" runat="server" ReadOnly="true" /><span id="dbTooltipPrivateHealthCoverage" runat="server"></span></div>
            <div id="PrivateInsuranceExtraCoverFlag" runat="server"><label>Extras cover</label> <span id="checkBoxPrivateHealthExtraCover" runat="server"></span><span id="dbTooltipPrivateHealthExtraCover" runat="server"></span></div>
            <div id="PrivateHealthFundExpiryDate" runat="server"><label>Expires</label> <syn:QUATAVIOAspxTextBox ID="TextBoxPrivateHealthExpires" runat="server" ReadOnly="true" /><span id="dbTooltipPrivateHealthExpires" runat="server"></span></div>
            <div id="AmbulanceFlag" runat="server"><label>Ambulance cover</label> <span id="checkBoxAmbulanceFlag" runat="server"></span><span id="dbTooltipAmbulanceFlag" runat="server"></span></div>
            <div id="AmbulanceNo" runat="server"><label>Ambulance number</label> <syn:QUATAVIOAspxTextBox ID="TextBoxAmbulanceNumber" runat="server" ReadOnly="true" /><span id="dbTooltipAmbulanceNumber" runat="server"></span></div>
            <div id="HealthCareCardFlag" runat="server"><label>Health care card</label> <span id="checkBoxHealthcareCardFlag" runat="server"></span><span id="dbTooltipHealthcareCardFlag" runat="server"></span></div>
            <div id="HealthCareCardNo" runat="server"><label>Card number</label> <syn:QUATAVIOAspxTextBox ID="TextBoxHealthcareNumber" runat="server" ReadOnly="true" /><span id="dbTooltipHealthcareNumber" runat="server"></span></div>
            <div id="HealthCareCardExpiryDate" runat="server"><label>Expires</label> <syn:QUATAVIOAspxTextBox ID="TextBoxHealthcareExpires" runat="server" ReadOnly="true" /><span id="dbTooltipHealthcareExpires" runat="server"></span></div>
        </div>
    </div>
    <div id="sectionEmergencyContacts" runat="server" class="excursionSection">
        <h3>Emergency contacts <asp:HyperLink ID="hyperlinkEmergencyContactsEdit" runat="server" Text="Edit" /></h3>
        <div id="divEmergency" runat="server">
        <div id="divEmergencyContact" runat="server">
            <div id="EmergencyName" runat="server"><label>Name</label> <syn:QUATAVIOAspxTextBox ID="TextBoxEmgName" runat="server" ReadOnly="true" /><span id="dbTooltipEmgName" runat="server"></span></div>
            <div id="EmergencyPhone" runat="server"><label>Phone</label> <syn:QUATAVIOAspxTextBox ID="TextBoxEmgPhone" runat="server" ReadOnly="true" /><span id="dbTooltipEmgPhone" runat="server"></span></div>
            <div id="EmergencyPhoneAlt" runat="server"><label>Other phone</label> <syn:QUATAVIOAspxTextBox ID="TextBoxEmgAltPhone" runat="server" ReadOnly="true" /><span id="dbTooltipEmgAltPhone" runat="server"></span></div>
            <div id="EmergencyRelat" runat="server"><label>Relationship</label> <syn:QUATAVIOAspxTextBox ID="TextBoxEmgRelationship" runat="server" ReadOnly="true" /><span id="dbTooltipEmgRelationship" runat="server"></span></div>
            <div id="EmergencyAddress" runat="server"><label>Address</label> <syn:QUATAVIOAspxMemo ID="TextBoxEmgAddress" runat="server" ReadOnly="true" /><span id="dbTooltipEmgAddress" runat="server"></span></div>
        </div>
        <div id="divEmergencyContact2" runat="server">
            <div id="Emergency2Name" runat="server"><label>Name</label> <syn:QUATAVIOAspxTextBox ID="TextBoxEmgName2" runat="server" ReadOnly="true" /><span id="dbTooltipEmgName2" runat="server"></span></div>
            <div id="Emergency2Phone" runat="server"><label>Phone</label> <syn:QUATAVIOAspxTextBox ID="TextBoxEmgPhone2" runat="server" ReadOnly="true" /><span id="dbTooltipEmgPhone2" runat="server"></span></div>
            <div id="Emergency2PhoneAlt" runat="server"><label>Other phone</label> <syn:QUATAVIOAspxTextBox ID="TextBoxEmgAltPhone2" runat="server" ReadOnly="true" /><span id="dbTooltipEmgAltPhone2" runat="server"></span></div>
            <div id="Emergency2Relat" runat="server"><label>Relationship</label> <syn:QUATAVIOAspxTextBox ID="TextBoxEmgRelationship2" runat="server" ReadOnly="true" /><span id="dbTooltipEmgRelationship2" runat="server"></span></div>
            <div id="Emergency2Address" runat="server"><label>Address</label> <syn:QUATAVIOAspxMemo ID="TextBoxEmgAddress2" runat="server" ReadOnly="true" /><span id="dbTooltipEmgAddress2" runat="server"></span></div>
        </div>
        <div id="divEmergencyContact3" runat="server">
            <div id="Emergency3Name" runat="server"><label>Name</label> <syn:QUATAVIOAspxTextBox ID="TextBoxEmgName3" runat="server" ReadOnly="true" /><span id="dbTooltipEmgName3" runat="server"></span></div>
            <div id="Emergency3Phone" runat="server"><label>Phone</label> <syn:QUATAVIOAspxTextBox ID="TextBoxEmgPhone3" runat="server" ReadOnly="true" /><span id="dbTooltipEmgPhone3" runat="server"></span></div>
            <div id="Emergency3PhoneAlt" runat="server"><label>Other phone</label> <syn:QUATAVIOAspxTextBox ID="TextBoxEmgAltPhone3" runat="server" ReadOnly="true" /><span id="dbTooltipEmgAltPhone3" runat="server"></span></div>
            <div id="Emergency3Relat" runat="server"><label>Relationship</label> <syn:QUATAVIOAspxTextBox ID="TextBoxEmgRelationship3" runat="server" ReadOnly="true" /><span id="dbTooltipEmgRelationship3" runat="server"></span></div>
            <div id="Emergency3Address" runat="server"><label>Address</label> <syn:QUATAVIOAspxMemo ID="TextBoxEmgAddress3" runat="server" ReadOnly="true" /><span id="dbTooltipEmgAddress3" runat="server"></span></div>
        </div>
        </div>
    </div>
    <div id="sectionMedicalContacts" runat="server" class="excursionSection">
        <h3>Medical contacts <asp:HyperLink ID="hyperlinkMedicalContactsEdit" runat="server" Text="Edit" /></h3>
        <div id="divDoctor" runat="server">
            <div id="DoctorName" runat="server"><label>Doctor</label> <syn:QUATAVIOAspxTextBox ID="TextBoxDocName" runat="server" ReadOnly="true" /><span id="dbTooltipDocName" runat="server"></span></div>
            <div id="DoctorPhone" runat="server"><label>Phone</label> <syn:QUATAVIOAspxTextBox ID="TextBoxDocPhone" runat="server" ReadOnly="true" /><span id="dbTooltipDocPhone" runat="server"></span></div>
            <div id="DoctorPhoneAlt" runat="server"><label>Other phone</label> <syn:QUATAVIOAspxTextBox ID="TextBoxDocAltPhone" runat="server" ReadOnly="true" /><span id="dbTooltipDocAltPhone" runat="server"></span></div>
            <div id="DoctorSpecialisation" runat="server"><label>Specialisation</label> <syn:QUATAVIOAspxTextBox ID="TextBoxDocSpec" runat="server" ReadOnly="true" /><span id="dbTooltipDocSpec" runat="server"></span></div>
            <div id="DoctorAddress" runat="server"><label>Address</label> <syn:QUATAVIOAspxMemo ID="TextBoxDocAddress" runat="server" ReadOnly="true" /><span id="dbTooltipDocAddress" runat="server"></span></div>
            <div id="Doctor2Name" runat="server"><label>Doctor</label> <syn:QUATAVIOAspxTextBox ID="TextBoxDocName2" runat="server" ReadOnly="true" /><span id="dbTooltipDocName2" runat="server"></span></div>
            <div id="Doctor2Phone" runat="server"><label>Phone</label> <syn:QUATAVIOAspxTextBox ID="TextBoxDocPhone2" runat="server" ReadOnly="true" /><span id="dbTooltipDocPhone2" runat="server"></span></div>
            <div id="Doctor2PhoneAlt" runat="server"><label>Other phone</label> <syn:QUATAVIOAspxTextBox ID="TextBoxDocAltPhone2" runat="server" ReadOnly="true" /><span id="dbTooltipDocAltPhone2" runat="server"></span></div>
            <div id="Doctor2Specialisation" runat="server"><label>Specialisation</label> <syn:QUATAVIOAspxTextBox ID="TextBoxDocSpec2" runat="server" ReadOnly="true" /><span id="dbTooltipDocSpec2" runat="server"></span></div>
            <div id="Doctor2Address" runat="server"><label>Address</label> <syn:QUATAVIOAspxMemo ID="TextBoxDocAddress2" runat="server" ReadOnly="true" /><span id="dbTooltipDocAddress2" runat="server"></span></div>
        </div>
        <div id="divDentist" runat="server">
            <div id="DentistName" runat="server"><label>Dentist</label> <syn:QUATAVIOAspxTextBox ID="TextBoxDentistName" runat="server" ReadOnly="true" /><span id="dbTooltipDentistName" runat="server"></span></div>
            <div id="DentistPhone" runat="server"><label>Phone</label> <syn:QUATAVIOAspxTextBox ID="TextBoxDentistPhone" runat="server" ReadOnly="true" /><span id="dbTooltipDentistPhone" runat="server"></span></div>
            <div id="DentistPhoneAlt" runat="server"><label>Other phone</label> <syn:QUATAVIOAspxTextBox ID="TextBoxDentistAltPhone" runat="server" ReadOnly="true" /><span id="dbTooltipDentistAltPhone" runat="server"></span></div>
            <div id="DentistAddress" runat="server"><label>Address</label> <syn:QUATAVIOAspxMemo ID="TextBoxDentistAddress" runat="server" ReadOnly="true" /><span id="dbTooltipDentistAddress" runat="server"></span></div>
        </div>
    </div>
    <syn:QUATAVIOAspxCheckBox ID="CheckboxStep3" runat="server" Text="I confirm the immunisations and healthcare details of +studentname are correct." />
</div>
