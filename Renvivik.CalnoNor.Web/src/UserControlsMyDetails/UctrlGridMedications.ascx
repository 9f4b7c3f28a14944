<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="UCtrlGridMedications.ascx.cs" Inherits="Renvivik.CalnoNor.Web.UserControlsMyDetails.UCtrlGridMedications" %>
<asp:ObjectDataSource ID="datasourceMedications" runat="server" TypeName="Renvivik.CalnoNor.Manager.ExcursionsManager" SelectMethod="GetMedicationCommPortalDataTable"></asp:ObjectDataSource>
<syn:QUATAVIOAspxHiddenField ID="hiddenfieldMedications" runat="server" />
<syn:QUATAVIOAspxHiddenField ID="hiddenfieldMedicalConditionsCode" runat="server" />
<syn:QUATAVIOGridView ID="GridMedications" runat="server" DataSourceID="datasourceMedications" KeyFieldName="Seq" AutoGenerateColumns="false"
    OnCustomCallback="GridMedications_CustomCallback" OnDataBound="GridMedications_DataBound" OnAfterPerformCallback="GridMedications_AfterPerformCallback">
    <ClientSideEvents EndCallback="function(s, e) { _Syn.MyDetails.EndCallback(s, e); }" />
    <SettingsDetail ShowDetailRow="true" ShowDetailButtons="false" />
    <Columns>
        <dx:GridViewDataTextColumn FieldName="MedicationDescription" Caption="Medication">
            <DataItemTemplate>
                <a id='<%# SetMedicationAnchor(Eval("MedicationSeq")) %>'></a>
                <syn:QUATAVIOAspxCheckBox ID="checkboxMedicationActiveFlag" runat="server" ClientEnabled="false" Text='<%# Eval("MedicationDescription") %>' Checked='<%# GetBool(GetCurrentValueWithoutPrefixes(Eval("ActiveFlag"))) %>' /><%# GenerateDatabaseValueTooltipCheckboxHTML(Eval("ActiveFlag")) %>
                <div id="divMedication" runat="server" class="mainDetails">
                    <asp:ObjectDataSource ID="datasourceMedication" runat="server" TypeName="Renvivik.CalnoNor.Manager.LookupTableManager" SelectMethod="GetMedication"></asp:ObjectDataSource><syn:QUATAVIOComboBox ID="comboboxMedication" runat="server" ClientEnabled="false" DataSourceID="datasourceMedication" ValueField="Code" TextField="Description" OnInit="comboboxMedication_Init" Value='<%# GetCurrentValueWithoutPrefixes(Eval("Medication")) %>' /><%# GenerateDatabaseValueTooltipHTML(Eval("Medication")) %>
                    <div>Type: <asp:ObjectDataSource ID="datasourceMedicationType" runat="server" TypeName="Renvivik.CalnoNor.Manager.LookupTableManager" SelectMethod="GetMedicationType"></asp:ObjectDataSource><syn:QUATAVIOComboBox ID="comboboxMedicationTypeCode" runat="server" ClientEnabled="false" DataSourceID="datasourceMedicationType" ValueField="Code" TextField="Description" OnInit="comboboxMedicationTypeCode_Init" Value='<%# GetCurrentValueWithoutPrefixes(Eval("MedicationTypeCode")) %>' /><%# GenerateDatabaseValueTooltipHTML(Eval("MedicationTypeCode")) %></div>
                    <div>Given by: <asp:ObjectDataSource ID="datasourceMedicationAdministration" runat="server" TypeName="Renvivik.CalnoNor.Manager.LookupTableManager" SelectMethod="GetMedicationAdministration"></asp:ObjectDataSource><syn:QUATAVIOComboBox ID="comboboxMedicationAdministrationMethod" runat="server" ClientEnabled="false" DataSourceID="datasourceMedicationAdministration" ValueField="Code" TextField="Description" OnInit="comboboxMedicationAdministrationMethod_Init" Value='<%# GetCurrentValueWithoutPrefixes(Eval("MedicationAdministrationCode")) %>' /><%# GenerateDatabaseValueTooltipHTML(Eval("MedicationAdministrationCode")) %></div>
                    <div>Dosage: <syn:QUATAVIOAspxMemo ID="memoMedicationDosage" runat="server" ClientEnabled="false" Text='<%# GetCurrentValueWithoutPrefixes(Eval("MedicationDosageDetails")) %>' /><%# GenerateDatabaseValueTooltipHTML(Eval("MedicationDosageDetails")) %></div>
                    <div>Details: <syn:QUATAVIOAspxMemo ID="memoMedicationDetails" runat="server" ClientEnabled="false" Text='<%# GetCurrentValueWithoutPrefixes(Eval("MedicationDetails")) %>' /><%# GenerateDatabaseValueTooltipHTML(Eval("MedicationDetails")) %></div>
                    <div>Expires: <dx:ASPxDateEdit ID="datetimeMedicationExpiry" runat="server" ClientEnabled="false" OnDataBound="datetimeMedicationExpiry_DataBound" Value='<%# GetDate(GetCurrentValueWithoutPrefixes(Eval("MedicationExpiryDate"))) %>' /><%# GenerateDatabaseValueTooltipHTML(Eval("MedicationExpiryDate")) %></div>
                    <dx:ASPxHyperLink ID="hyperlinkAddRelatedMedicalCondition" runat="server" Text="Link a medical condition" ClientVisible="false" />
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
                        <DataItemTemplate><dx:ASPxHyperLink ID="hyperlinkMedicalCondition" runat="server" Text='<%# GetCurrentValueWithoutPrefixes(Eval("MedicalConditionDescription")) %>' /><%# GenerateDatabaseValueTooltipHTML(Eval("MedicalConditionDescription")) %></DataItemTemplate>
                    </dx:GridViewDataTextColumn>
                </Columns>
            </syn:QUATAVIOGridView>
        </DetailRow>
        <EditForm>
            <asp:ObjectDataSource ID="datasourceMedication" runat="server" TypeName="Renvivik.CalnoNor.Manager.LookupTableManager" SelectMethod="GetMedication"></asp:ObjectDataSource>
            <asp:ObjectDataSource ID="datasourceMedicationType" runat="server" TypeName="Renvivik.CalnoNor.Manager.LookupTableManager" SelectMethod="GetMedicationType"></asp:ObjectDataSource>
            <asp:ObjectDataSource ID="datasourceMedicationAdministration" runat="server" TypeName="Renvivik.CalnoNor.Manager.LookupTableManager" SelectMethod="GetMedicationAdministration"></asp:ObjectDataSource>
            <div>New medication: <syn:QUATAVIOComboBox ID="comboboxMedication" runat="server" DataSourceID="datasourceMedication" ValueField="Code" TextField="Description" OnInit="comboboxMedication_Init" /></div>
            <div>Type: <syn:QUATAVIOComboBox ID="comboboxMedicationTypeCode" runat="server" DataSourceID="datasourceMedicationType" ValueField="Code" TextField="Description" OnInit="comboboxMedicationTypeCode_Init" /></div>
            <div>Given by: <syn:QUATAVIOComboBox ID="comboboxMedicationAdministrationMethod" runat="server" DataSourceID="datasourceMedicationAdministration" ValueField="Code" TextField="Description" OnInit="comboboxMedicationAdministrationMethod_Init" /></div>
            <div>Dosage: <syn:QUATAVIOAspxMemo ID="memoMedicationDosage" runat="server" /></div>
            <div>Details: <syn:QUATAVIOAspxMemo ID="memoMedicationDetails" runat="server" /></div>
            <div>Expires: <dx:ASPxDateEdit ID="datetimeMedicationExpiry" runat="server" /></div>
        </EditForm>
    </Templates>
</syn:QUATAVIOGridView>
<syn:QUATAVIOPopUpControl ID="popupMedicalLink" runat="server" HeaderText="Medical conditions">
    <ContentCollection><dx:PopupControlContentControl runat="server">
        <asp:ObjectDataSource ID="datasourceMedicalLink" runat="server" TypeName="Renvivik.CalnoNor.Manager.ExcursionsManager" SelectMethod="GetMedicalConditionCommPortalDataTable"
            FilterExpression="ActiveFlag = 'True' OR ActiveFlag LIKE '~[*]True*'"></asp:ObjectDataSource>
        <syn:QUATAVIOGridView ID="gridviewMedicalLink" runat="server" DataSourceID="datasourceMedicalLink" AutoGenerateColumns="false" KeyFieldName="MedicalConditionSeq" OnDataBound="gridviewMedicalLink_DataBound">
            <Columns><dx:GridViewCommandColumn ShowSelectCheckbox="true" /><dx:GridViewDataTextColumn FieldName="MedicalConditionDescription" Caption="Condition" /></Columns>
        </syn:QUATAVIOGridView>
        <syn:QUATAVIOButton ID="buttonClosePopupMedicalLink" runat="server" Text="Close" AutoPostBack="false">
            <ClientSideEvents Click="function(s, e) { _Syn.MyDetails.PopupMedicalLink.Close(s, e); }" />
        </syn:QUATAVIOButton>
    </dx:PopupControlContentControl></ContentCollection>
</syn:QUATAVIOPopUpControl>
