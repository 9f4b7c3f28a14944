<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="UCtrlGridMedicalImmunisations.ascx.cs" Inherits="Renvivik.CalnoNor.Web.UserControlsMyDetails.UCtrlGridMedicalImmunisations" %>
<asp:ObjectDataSource ID="datasourceMedicalImmunisations" runat="server" TypeName="Renvivik.CalnoNor.Manager.ExcursionsManager" SelectMethod="GetMedicalImmunisation"></asp:ObjectDataSource>
<syn:QUATAVIOGridView ID="GridMedicalImmunisations" runat="server" DataSourceID="datasourceMedicalImmunisations" KeyFieldName="Seq" AutoGenerateColumns="false"
    OnCustomCallback="GridMedicalImmunisations_CustomCallback" OnDataBound="GridMedicalImmunisations_DataBound" OnAfterPerformCallback="GridMedicalImmunisations_AfterPerformCallback">
    <ClientSideEvents EndCallback="function(s, e) { _Syn.MyDetails.EndCallback(s, e); }" />
    <Columns>
        <dx:GridViewDataTextColumn FieldName="ImmunisationDescription" Caption="Immunisation">
            <DataItemTemplate>
                <syn:QUATAVIOAspxCheckBox ID="checkboxImmunisationActivateFlag" runat="server" ClientEnabled="false" Checked='<%# GetBool(GetCurrentValueWithoutPrefixes(Eval("ActiveFlag"))) %>' /><%# GenerateDatabaseValueTooltipCheckboxHTML(Eval("ActiveFlag")) %>
                <syn:QUATAVIOAspxTextBox ID="texboxImmunisationDescription" runat="server" ClientEnabled="false" Text='<%# Eval("ImmunisationDescription") %>' />
                <asp:HiddenField ID="hiddenfieldImmunisationCode" runat="server" Value='<%# Eval("ImmunisationCode") %>' />
            </DataItemTemplate>
        </dx:GridViewDataTextColumn>
        <dx:GridViewDataTextColumn FieldName="AdministeredDate" Caption="Administered">
            <DataItemTemplate>
                <dx:ASPxDateEdit ID="datetimeImmunisationAdministered" runat="server" ClientEnabled="false" Value='<%# GetCurrentValueWithoutPrefixes(Eval("AdministeredDate")) == "" ? null : (object)GetDate(GetCurrentValueWithoutPrefixes(Eval("AdministeredDate"))) %>' /><%# GenerateDatabaseValueTooltipHTML(Eval("AdministeredDate")) %>
            </DataItemTemplate>
        </dx:GridViewDataTextColumn>
    </Columns>
    <Templates>
        <EditForm>
            <syn:QUATAVIOAspxCheckBox ID="checkboxImmunisationActivateFlag" runat="server" />
            <syn:QUATAVIOComboBox ID="comboboxImmunisationDescription" runat="server" />
            <dx:ASPxDateEdit ID="datetimeImmunisationAdministered" runat="server" />
        </EditForm>
    </Templates>
</syn:QUATAVIOGridView>
