<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="UCtrlGridAbilities.ascx.cs" Inherits="Renvivik.CalnoNor.Web.UserControlsMyDetails.UCtrlGridAbilities" %>
<asp:ObjectDataSource ID="datasourceAbilities" runat="server" TypeName="Renvivik.CalnoNor.Manager.ExcursionsManager" SelectMethod="GetStudentAbilites"></asp:ObjectDataSource>
<syn:QUATAVIOGridView ID="GridAbilities" runat="server" DataSourceID="datasourceAbilities" KeyFieldName="Seq" AutoGenerateColumns="false"
    OnCustomCallback="GridAbilities_CustomCallback" OnDataBound="GridAbilities_DataBound">
    <Columns>
        <dx:GridViewDataTextColumn FieldName="AbilityDescription" Caption="Ability" />
        <dx:GridViewDataTextColumn FieldName="AbilityLevel" Caption="Level">
            <DataItemTemplate>
                <asp:HiddenField ID="hiddenfieldAbilitiesAbilityTypeCode" runat="server" Value='<%# Eval("AbilityTypeCode") %>' />
                <asp:MultiView ID="viewGridAbilities" runat="server" ActiveViewIndex='<%# GetViewAbilityLevelTypeActiveIndex(Eval("AbilityLevelType")) %>'>
                    <asp:View runat="server"><syn:QUATAVIOAspxCheckBox ID="checkboxAbilitiesAbilityLevel" runat="server" ClientEnabled="false" Checked='<%# GetViewAbilityLevelTypeActiveIndex(Eval("AbilityLevelType")) == 0 && GetBool(GetCurrentValueWithoutPrefixes(Eval("AbilityLevel"))) %>' /></asp:View>
                    <asp:View runat="server"><asp:ObjectDataSource ID="datasourceSkillLevel" runat="server" TypeName="Renvivik.CalnoNor.Manager.LookupTableManager" SelectMethod="GetLookupSkillLevel"></asp:ObjectDataSource><syn:QUATAVIOComboBox ID="comboboxAbilitiesAbilityLevel" runat="server" ClientEnabled="false" DataSourceID="datasourceSkillLevel" ValueField="Code" TextField="Description" OnLoad="comboboxAbilitiesAbilityLevel_Load" Value='<%# GetCurrentValueWithoutPrefixes(Eval("AbilityLevel")) %>' /></asp:View>
                    <asp:View runat="server"><syn:QUATAVIOAspxTextBox ID="texboxAbilitiesAbilityLevel" runat="server" ClientEnabled="false" Text='<%# GetCurrentValueWithoutPrefixes(Eval("AbilityLevel")) %>' /></asp:View>
                    <asp:View runat="server"><syn:QUATAVIOAspxSpinEdit ID="spineditAbilitiesAbilityLevel" runat="server" ClientEnabled="false" Value='<%# GetViewAbilityLevelTypeActiveIndex(Eval("AbilityLevelType")) == 3 ? (object)GetDecimal(GetCurrentValueWithoutPrefixes(Eval("AbilityLevel"))) : null %>' /></asp:View>
                </asp:MultiView>
            </DataItemTemplate>
        </dx:GridViewDataTextColumn>
        <dx:GridViewDataTextColumn FieldName="AbilityComment" Caption="Comment">
            <DataItemTemplate>
                <syn:QUATAVIOAspxMemo ID="memoAbilitiesAbilityComment" runat="server" ClientEnabled="false" Text='<%# GetCurrentValueWithoutPrefixes(Eval("AbilityComment")) %>' />
            </DataItemTemplate>
        </dx:GridViewDataTextColumn>
    </Columns>
</syn:QUATAVIOGridView>
