<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="PaymentStep.ascx.cs" Inherits="Renvivik.CalnoNor.Web.UserControlsExcursionDetails.PaymentStep" %>
<div class="excursionPaymentStep">
    <p>The consent has been given. The excursion is paid online: make the payment now.</p>
    <a href="MakePayment.aspx">Make a payment</a>
</div>
