<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="UCtrlGridMedicalConditions.cs" Inherits="Renvivik.CalnoNor.Web.UserControlsMyDetails.UCtrlGridMedicalConditions" %>
<asp:ObjectDataSource ID="datasourceMedicalConditions" runat="server" TypeName="Renvivik.CalnoNor.Manager.ExcursionsManager" SelectMethod="GetMedicalConditionCommPortalDataTable"></asp:ObjectDataSource>
<syn:QUATAVIOGridView ID="GridMedicalConditions" runat="server" DataSourceID="datasourceMedicalConditions" KeyFieldName="Seq" AutoGenerateColumns="false"
    OnCustomCallback="GridMedicalConditions_CustomCallback" OnDataBound="GridMedicalConditions_DataBound" OnAfterPerformCallback="GridMedicalConditions_AfterPerformCallback">
    <ClientSideEvents EndCallback="function(s, e) { _Syn.MyDetails.EndCallback(s, e); }" />
    <SettingsDetail ShowDetailRow="true" ShowDetailButtons="false" />
    <Columns>
        <dx:GridViewDataTextColumn FieldName="MedicalConditionDescription" Caption="Condition">
            <DataItemTemplate>
                <a id='<%# SetMedicalConditionAnchor(Eval("MedicalConditionSeq")) %>'></a>
                <syn:QUATAVIOAspxCheckBox ID="checkboxMedicalConditionActiveFlag" runat="server" ClientEnabled="false" Text='<%# Eval("MedicalConditionDescription") %>' Checked='<%# GetBool(GetCurrentValueWithoutPrefixes(Eval("ActiveFlag"))) %>' /><%# GenerateDatabaseValueTooltipCheckboxHTML(Eval("ActiveFlag")) %>
                <asp:HiddenField ID="hiddenfieldMedicalConditionCode" runat="server" Value='<%# Eval("MedicalConditionCode") %>' />
                <div id="mainDetails" runat="server" class="mainDetails">
                    <div id="divSeverity" runat="server">Severity: <%# HttpUtility.HtmlEncode(Eval("SeverityDescription")) %>
                        <asp:ObjectDataSource ID="datasourceSeverity" runat="server" TypeName="Renvivik.CalnoNor.Manager.LookupTableManager" SelectMethod="GetMedicalConditionSeverity"></asp:ObjectDataSource>
                        <syn:QUATAVIOComboBox ID="comboboxMedicalConditionSeverity" runat="server" ClientEnabled="false" UseUniqueClientInstanceName="true" DataSourceID="datasourceSeverity" ValueField="Code" TextField="Description" OnInit="comboboxMedicalConditionSeverity_Init" Value='<%# GetCurrentValueWithoutPrefixes(Eval("SeverityCode")) %>' /><%# GenerateDatabaseValueTooltipHTML(Eval("SeverityCode")) %></div>
                    <div id="divConfidential" runat="server"><syn:QUATAVIOAspxCheckBox ID="checkboxMedicalConditionConfidentialFlag" runat="server" ClientEnabled="false" UseUniqueClientInstanceName="true" Text="Confidential" Checked='<%# GetBool(GetCurrentValueWithoutPrefixes(Eval("ConfidentialFlag"))) %>' /><%# GenerateDatabaseValueTooltipCheckboxHTML(Eval("ConfidentialFlag")) %></div>
                    <div>Details: <syn:QUATAVIOAspxMemo ID="memoMedicalConditionConditionDetails" runat="server" ClientEnabled="false" UseUniqueClientInstanceName="true" Text='<%# GetCurrentValueWithoutPrefixes(Eval("ConditionDetails")) %>' /><%# GenerateDatabaseValueTooltipHTML(Eval("ConditionDetails")) %></div>
                    <div>Emergency treatment: <syn:QUATAVIOAspxMemo ID="memoMedicalConditionEmergencyTreatmentDetails" runat="server" ClientEnabled="false" UseUniqueClientInstanceName="true" Text='<%# GetCurrentValueWithoutPrefixes(Eval("EmergencyTreatmentDetails")) %>' /><%# GenerateDatabaseValueTooltipHTML(Eval("EmergencyTreatmentDetails")) %></div>
                    <div>Other treatment: <syn:QUATAVIOAspxMemo ID="memoMedicalConditionOtherTreatmentDetails" runat="server" ClientEnabled="false" UseUniqueClientInstanceName="true" Text='<%# GetCurrentValueWithoutPrefixes(Eval("OtherTreatmentDetails")) %>' /><%# GenerateDatabaseValueTooltipHTML(Eval("OtherTreatmentDetails")) %></div>
                    <dx:ASPxHyperLink ID="hyperlinkAddMedication" runat="server" Text="Add a medication" ClientVisible="false" />
                    <dx:ASPxHyperLink ID="AddOtherMedicalCondtion" runat="server" Text="Add another condition" Visible="false" />
                </div>
            </DataItemTemplate>
        </dx:GridViewDataTextColumn>
    </Columns>
    <Templates>
        <DetailRow>
            <syn:QUATAVIOGridView ID="gridviewMedications" runat="server" AutoGenerateColumns="false" KeyFieldName="MedicationSeq"
                OnBeforePerformDataSelect="gridviewMedications_BeforePerformDataSelect" OnDataBound="gridviewMedications_DataBound">
                <Columns>
                    <dx:GridViewDataTextColumn FieldName="MedicationSeq" Caption="Medications">
                        <DataItemTemplate><dx:ASPxHyperLink ID="hyperlinkMedication" runat="server" Text='<%# GetCurrentValueWithoutPrefixes(Eval("MedicationDescription")) %>' /><%# GenerateDatabaseValueTooltipHTML(Eval("MedicationDescription")) %></DataItemTemplate>
                    </dx:GridViewDataTextColumn>
                </Columns>
            </syn:QUATAVIOGridView>
        </DetailRow>
        <EditForm>
            <syn:QUATAVIOComboBox ID="comboboxMedicalConditionCode" runat="server" ValueField="Code" TextField="Description" OnInit="comboboxMedicalConditionCode_Init" />
            <syn:QUATAVIOComboBox ID="comboboxMedicalConditionSeverity" runat="server" ValueField="Code" TextField="Description" OnInit="comboboxMedicalConditionSeverity_Init" />
            <syn:QUATAVIOAspxCheckBox ID="checkboxMedicalConditionConfidentialFlag" runat="server" Text="Confidential" />
            <syn:QUATAVIOAspxMemo ID="memoMedicalConditionConditionDetails" runat="server" />
            <syn:QUATAVIOAspxMemo ID="memoMedicalConditionEmergencyTreatmentDetails" runat="server" />
            <syn:QUATAVIOAspxMemo ID="memoMedicalConditionOtherTreatmentDetails" runat="server" />
        </EditForm>
    </Templates>
</syn:QUATAVIOGridView>
