<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="UCtrlGridConsents.ascx.cs" Inherits="Renvivik.CalnoNor.Web.UserControlsMyDetails.UCtrlGridConsents" %>
<asp:ObjectDataSource ID="datasourceConsents" runat="server" TypeName="Renvivik.CalnoNor.Manager.ExcursionsManager" SelectMethod="GetConsentCommPortalDataTable"></asp:ObjectDataSource>
<syn:QUATAVIOGridView ID="GridConsentGiven" runat="server" DataSourceID="datasourceConsents" KeyFieldName="Seq" AutoGenerateColumns="false"
    OnCustomCallback="GridConsentGiven_CustomCallback" OnDataBound="GridConsentGiven_DataBound" OnAfterPerformCallback="GridConsentGiven_AfterPerformCallback" OnHtmlRowPrepared="GridConsentGiven_HtmlRowPrepared">
    <ClientSideEvents EndCallback="function(s, e) { _Syn.MyDetails.EndCallback(s, e); }" />
    <Columns>
        <dx:GridViewDataTextColumn FieldName="ConsentDescription" Caption="Consent">
            <DataItemTemplate>
                <asp:PlaceHolder ID="placeholderGiveConsent" runat="server" Visible="false"><p class="consentHeading"><asp:Literal ID="literalConsentActive" runat="server" Text="The following ongoing consents have been provided" OnLoad="literalConsentActive_Load" /></p></asp:PlaceHolder>
                <asp:PlaceHolder ID="placeholderNotGiveConsent" runat="server" Visible="false"><p class="consentHeading"><asp:Literal ID="literalConsentInactive" runat="server" Text="The following ongoing consents have not been provided" OnLoad="literalConsentInactive_Load" /></p></asp:PlaceHolder>
                <syn:QUATAVIOAspxCheckBox ID="checkboxConsentGivenActiveFlag" runat="server" ClientEnabled="false" OnInit="checkboxConsentGivenActiveFlag_Init" Text='<%# Eval("ConsentDescription") %>' Checked='<%# GetBool(GetCurrentValueWithoutPrefixes(Eval("ActiveFlag"))) %>' /><%# GenerateDatabaseValueTooltipCheckboxHTML(Eval("ActiveFlag")) %>
                <asp:HiddenField ID="hiddenfieldConsentGivenConsentCode" runat="server" Value='<%# Eval("ConsentCode") %>' />
            </DataItemTemplate>
        </dx:GridViewDataTextColumn>
    </Columns>
</syn:QUATAVIOGridView>
