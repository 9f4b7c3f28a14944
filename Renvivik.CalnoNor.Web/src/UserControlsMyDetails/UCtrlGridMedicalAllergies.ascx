<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="UCtrlGridMedicalAllergies.ascx.cs" Inherits="Renvivik.CalnoNor.Web.UserControlsMyDetails.UCtrlGridMedicalAllergies" %>
<asp:ObjectDataSource ID="datasourceMedicalAllergies" runat="server" TypeName="Renvivik.CalnoNor.Manager.ExcursionsManager" SelectMethod="GetMedicalAllergyCommPortalDataTable"></asp:ObjectDataSource>
<syn:QUATAVIOGridView ID="GridMedicalAllergies" runat="server" DataSourceID="datasourceMedicalAllergies" KeyFieldName="Seq" AutoGenerateColumns="false"
    OnCustomCallback="GridMedicalAllergies_CustomCallback" OnDataBound="GridMedicalAllergies_DataBound" OnAfterPerformCallback="GridMedicalAllergies_AfterPerformCallback">
    <ClientSideEvents EndCallback="function(s, e) { _Syn.MyDetails.EndCallback(s, e); }" />
    <Columns>
        <dx:GridViewDataTextColumn FieldName="MedicalAllergyTypeDescription" Caption="Allergy">
            <DataItemTemplate>
                <syn:QUATAVIOAspxCheckBox ID="checkboxMedicalAllergiesActivateFlag" runat="server" ClientEnabled="false" Text='<%# Eval("MedicalAllergyTypeDescription") %>' Checked='<%# GetBool(GetCurrentValueWithoutPrefixes(Eval("ActiveFlag"))) %>' /><%# GenerateDatabaseValueTooltipCheckboxHTML(Eval("ActiveFlag")) %>
                <asp:HiddenField ID="hiddenfieldMedicalAllergyTypeCode" runat="server" Value='<%# Eval("MedicalAllergyTypeCode") %>' />
                <div id="mainDetails" runat="server" class="mainDetails">
                    <div id="divSeverity" runat="server">Severity: <%# HttpUtility.HtmlEncode(Eval("SeverityDescription")) %>
                        <asp:ObjectDataSource ID="datasourceSeverity" runat="server" TypeName="Renvivik.CalnoNor.Manager.LookupTableManager" SelectMethod="GetMedicalConditionSeverity"></asp:ObjectDataSource>
                        <syn:QUATAVIOComboBox ID="comboboxMedicalAllergiesSeverity" runat="server" ClientEnabled="false" UseUniqueClientInstanceName="true" DataSourceID="datasourceSeverity" ValueField="Code" TextField="Description" OnInit="comboboxMedicalAllergiesSeverity_Init" Value='<%# GetCurrentValueWithoutPrefixes(Eval("SeverityCode")) %>' /><%# GenerateDatabaseValueTooltipHTML(Eval("SeverityCode")) %></div>
                    <div>Description: <syn:QUATAVIOAspxMemo ID="memoMedicalAllergiesAllergyDescription" runat="server" ClientEnabled="false" UseUniqueClientInstanceName="true" Text='<%# GetCurrentValueWithoutPrefixes(Eval("AllergyDescription")) %>' /><%# GenerateDatabaseValueTooltipHTML(Eval("AllergyDescription")) %></div>
                    <div>Treatment: <syn:QUATAVIOAspxMemo ID="memoMedicalAllergiesAllergyTreatment" runat="server" ClientEnabled="false" UseUniqueClientInstanceName="true" Text='<%# GetCurrentValueWithoutPrefixes(Eval("AllergyTreatment")) %>' /><%# GenerateDatabaseValueTooltipHTML(Eval("AllergyTreatment")) %></div>
                </div>
            </DataItemTemplate>
        </dx:GridViewDataTextColumn>
    </Columns>
    <Templates>
        <EditForm>
            <syn:QUATAVIOComboBox ID="comboboxMedicalAllergyTypeCode" runat="server" ValueField="Code" TextField="Description" OnInit="comboboxMedicalAllergyTypeCode_Init" />
            <syn:QUATAVIOComboBox ID="comboboxMedicalAllergiesSeverity" runat="server" ValueField="Code" TextField="Description" OnInit="comboboxMedicalAllergiesSeverity_Init" />
            <syn:QUATAVIOAspxMemo ID="memoMedicalAllergiesAllergyDescription" runat="server" />
            <syn:QUATAVIOAspxMemo ID="memoMedicalAllergiesAllergyTreatment" runat="server" />
        </EditForm>
    </Templates>
</syn:QUATAVIOGridView>
