<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="UCtrlGridMedications.ascx.cs" Inherits="Renvivik.CalnoNor.Web.UserControlsMyDetails.UCtrlGridMedications" %>
<asp:ObjectDataSource ID="datasourceMedications" runat="server" TypeName="Renvivik.CalnoNor.Manager.ExcursionsManager" SelectMethod="GetMedicationCommPortalDataTable"></asp:ObjectDataSource>
<syn:QUATAVIOAspxHiddenField ID="hiddenfieldMedications" runat="server" />
<syn:QUATAVIOAspxHiddenField ID="hiddenfieldMedicalConditionsCode" runat="server" />
<syn:QUATAVIOGridView ID="GridMedications" runat="server" DataSourceID="datasourceMedications" KeyFieldName="Seq" AutoGenerateColumns="false"
    OnCustomCallback="GridMedications_CustomCallback" OnDataBound="GridMedications_DataBound" OnAfterPerformCallback="GridMedications_AfterPerformCallback">
    <SettingsDetail ShowDetailRow="true" ShowDetailButtons="false" />
    <Columns>
        <dx:GridViewDataTextColumn FieldName="MedicationDescription" Caption="Medication">
            <DataItemTemplate>
                <a id='<%# SetMedicationAnchor(Eval("MedicationSeq")) %>'></a>
                <syn:QUATAVIOAspxCheckBox ID="checkboxMedicationActiveFlag" runat="server" ClientEnabled="false" Text='<%# Eval("MedicationDescription") %>' Checked='<%# GetBool(GetCurrentValueWithoutPrefixes(Eval("ActiveFlag"))) %>' />
                <div id="divMedication" runat="server" class="mainDetails">
                    <asp:ObjectDataSource ID="datasourceMedication" runat="server" TypeName="Renvivik.CalnoNor.Manager.LookupTableManager" SelectMethod="GetMedication"></asp:ObjectDataSource><syn:QUATAVIOComboBox ID="comboboxMedication" runat="server" ClientEnabled="false" DataSourceID="datasourceMedication" ValueField="Code" TextField="Description" OnInit="comboboxMedication_Init" Value='<%# GetCurrentValueWithoutPrefixes(Eval("Medication")) %>' />
                    <div>Type: <asp:ObjectDataSource ID="datasourceMedicationType" runat="server" TypeName="Renvivik.CalnoNor.Manager.LookupTableManager" SelectMethod="GetMedicationType"></asp:ObjectDataSource><syn:QUATAVIOComboBox ID="comboboxMedicationTypeCode" runat="server" ClientEnabled="false" DataSourceID="datasourceMedicationType" ValueField="Code" TextField="Description" OnInit="comboboxMedicationTypeCode_Init" Value='<%# GetCurrentValueWithoutPrefixes(Eval("MedicationTypeCode")) %>' /></div>
                    <div>Given by: <asp:ObjectDataSource ID="datasourceMedicationAdministration" runat="server" TypeName="Renvivik.CalnoNor.Manager.LookupTableManager" SelectMethod="GetMedicationAdministration"></asp:ObjectDataSource><syn:QUATAVIOComboBox ID="comboboxMedicationAdministrationMethod" runat="server" ClientEnabled="false" DataSourceID="datasourceMedicationAdministration" ValueField="Code" TextField="Description" OnInit="comboboxMedicationAdministrationMethod_Init" Value='<%# GetCurrentValueWithoutPrefixes(Eval("MedicationAdministrationCode")) %>' /></div>
                    <div>Dosage: <syn:QUATAVIOAspxMemo ID="memoMedicationDosage" runat="server" ClientEnabled="false" Text='<%# GetCurrentValueWithoutPrefixes(Eval("MedicationDosageDetails")) %>' /></div>
                    <div>Details: <syn:QUATAVIOAspxMemo ID="memoMedicationDetails" runat="server" ClientEnabled="false" Text='<%# GetCurrentValueWithoutPrefixes(Eval("MedicationDetails")) %>' /></div>
                    <div>Expires: <dx:ASPxDateEdit ID="datetimeMedicationExpiry" runat="server" ClientEnabled="false" OnDataBound="datetimeMedicationExpiry_DataBound" Value='<%# GetDate(GetCurrentValueWithoutPrefixes(Eval("MedicationExpiryDate"))) %>' /></div>
                    <dx:ASPxHyperLink ID="hyperlinkAddRelatedMedicalCondition" runat="server" Text="Link a medical condition" />
                </div>
            </DataItemTemplate>
        </dx:GridViewDataTextColumn>
    </Columns>
    <Templates>
        <DetailRow>
            <syn:QUATAVIOGridView ID="gridviewMedicalConditions" runat="server" AutoGenerateColumns="false" KeyFieldName="MedicalConditionSeq"
                OnBeforePerformDataSelect="gridviewMedicalConditions_BeforePerformDataSelect" OnDataBound="gridviewMedicalConditions_DataBound">
                <Columns>
                    <dx:GridViewDataTextColumn FieldName="MedicalConditionSeq" Caption="For the conditions">
                        <DataItemTemplate><dx:ASPxHyperLink ID="hyperlinkMedicalCondition" runat="server" Text='<%# Eval("MedicalConditionDescription") %>' /></DataItemTemplate>
                    </dx:GridViewDataTextColumn>
                </Columns>
            </syn:QUATAVIOGridView>
        </DetailRow>
        <EditForm>
            <syn:QUATAVIOComboBox ID="comboboxMedication" runat="server" ValueField="Code" TextField="Description" OnInit="comboboxMedication_Init" />
            <syn:QUATAVIOComboBox ID="comboboxMedicationTypeCode" runat="server" ValueField="Code" TextField="Description" OnInit="comboboxMedicationTypeCode_Init" />
            <syn:QUATAVIOComboBox ID="comboboxMedicationAdministrationMethod" runat="server" ValueField="Code" TextField="Description" OnInit="comboboxMedicationAdministrationMethod_Init" />
            <syn:QUATAVIOAspxMemo ID="memoMedicationDosage" runat="server" />
            <syn:QUATAVIOAspxMemo ID="memoMedicationDetails" runat="server" />
            <dx:ASPxDateEdit ID="datetimeMedicationExpiry" runat="server" />
        </EditForm>
    </Templates>
</syn:QUATAVIOGridView>
<syn:QUATAVIOPopUpControl ID="popupMedicalLink" runat="server" HeaderText="Medical conditions">
    <ContentCollection><dx:PopupControlContentControl runat="server">
        <syn:QUATAVIOGridView ID="gridviewMedicalLink" runat="server" AutoGenerateColumns="false" KeyFieldName="MedicalConditionSeq" OnDataBound="gridviewMedicalLink_DataBound">
            <Columns><dx:GridViewDataTextColumn FieldName="MedicalConditionDescription" Caption="Condition" /></Columns>
        </syn:QUATAVIOGridView>
        <syn:QUATAVIOButton ID="buttonClosePopupMedicalLink" runat="server" Text="Close" AutoPostBack="false" />
    </dx:PopupControlContentControl></ContentCollection>
</syn:QUATAVIOPopUpControl>
