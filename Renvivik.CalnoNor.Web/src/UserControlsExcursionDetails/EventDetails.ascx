<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="EventDetails.ascx.cs" Inherits="Renvivik.CalnoNor.Web.UserControlsExcursionDetails.EventDetails" %>
<div class="ExcursionList">
    <syn:QUATAVIOGridView ID="GridViewStudentExcursions" runat="server" AutoGenerateColumns="false" KeyFieldName="EventsSeq"
        OnHtmlDataCellPrepared="GridViewStudentExcursions_HtmlDataCellPrepared">
        <Columns>
            <dx:GridViewDataTextColumn Name="EventDescription" FieldName="EventDescription" Caption="Excursion" />
            <dx:GridViewDataDateColumn Name="EventDate" FieldName="EventDate" Caption="Date" />
            <dx:GridViewDataDateColumn Name="RSVPDate" FieldName="RSVPDate" Caption="Respond by" />
            <dx:GridViewDataTextColumn Name="Price" FieldName="Price" Caption="Price" />
            <dx:GridViewDataTextColumn Name="Consent" FieldName="Consent" Caption="Consent" />
            <dx:GridViewDataTextColumn Name="PaymentReceived" FieldName="Payment" Caption="Paid" />
            <dx:GridViewDataTextColumn Name="OpenEvent" FieldName="EventsSeq" Caption="" />
        </Columns>
    </syn:QUATAVIOGridView>
</div>
