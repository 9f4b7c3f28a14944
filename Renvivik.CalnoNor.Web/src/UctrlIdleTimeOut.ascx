<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="UctrlIdleTimeOut.ascx.cs" Inherits="Renvivik.CalnoNor.Web.UctrlIdleTimeOut" %>
<%@ Register Assembly="QUATAVIO.WebControls" Namespace="QUATAVIO.WebControls" TagPrefix="syn" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web" TagPrefix="dx" %>
<syn:QUATAVIOPopUpControl ID="popupIdleTimeout" runat="server" ClientInstanceName="popupIdleTimeout" Modal="true" HeaderText="Session time-out"
    PopupHorizontalAlign="WindowCenter" PopupVerticalAlign="WindowCenter">
    <ContentCollection>
        <dx:PopupControlContentControl runat="server">
            <syn:QUATAVIOAspxLabel ID="labelTimeoutMessage" runat="server" ClientInstanceName="labelTimeoutMessage" Text="Your session is about to expire due to inactivity." />
            <syn:QUATAVIOAspxLabel ID="labelTimeoutCounter" runat="server" ClientInstanceName="labelTimeoutCounter" Text="" />
            <syn:QUATAVIOButton ID="buttonIdleTimeOutRedirect" runat="server" ClientInstanceName="buttonIdleTimeOutRedirect" Text="Log in again" AutoPostBack="false">
                <ClientSideEvents Click="function(s, e) { _Syn.IdleTimeOut.Redirect(); }" />
            </syn:QUATAVIOButton>
            <syn:QUATAVIOButton ID="buttonIdleTimeOutExtendSession" runat="server" ClientInstanceName="buttonIdleTimeOutExtendSession" Text="Stay signed in" AutoPostBack="false">
                <ClientSideEvents Click="function(s, e) { _Syn.IdleTimeOut.ExtendSession(); }" />
            </syn:QUATAVIOButton>
        </dx:PopupControlContentControl>
    </ContentCollection>
</syn:QUATAVIOPopUpControl>
<script type="text/javascript">_Syn.IdleTimeOut.Init(<%= Session.Timeout %>);</script>
