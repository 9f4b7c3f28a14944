<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="UCtrlAdminGeneral.ascx.cs" Inherits="Renvivik.CalnoNor.Web.UserControlsAdminConfiguration.UCtrlAdminGeneral" %>
<syn:QUATAVIOAspxCallbackPanel ID="CallBackGeneralSection" runat="server" ClientInstanceName="CallBackGeneralSection">
    <PanelCollection>
        <dx:PanelContent runat="server">
            <fieldset class="AdminReports">
                <legend>Reports</legend>
                <syn:QUATAVIOAspxCheckBox ID="checkboxCrystalReports" runat="server" Text="Enable Crystal Reports" ClientInstanceName="checkboxCrystalReports">
                </syn:QUATAVIOAspxCheckBox>
                <syn:QUATAVIOAspxLabel ID="labelReportsSaved" runat="server" ClientInstanceName="labelReportsSaved" Text="Saved" ClientVisible="false"></syn:QUATAVIOAspxLabel>
            </fieldset>
            <fieldset class="AdminMaintenance">
                <legend>Maintenance</legend>
                <syn:QUATAVIOAspxCheckBox ID="checkboxMaintenance" runat="server" Text="Maintenance mode" ClientInstanceName="checkboxMaintenance">
                </syn:QUATAVIOAspxCheckBox>
                <syn:QUATAVIOAspxLabel ID="labelMaintenanceSaved" runat="server" ClientInstanceName="labelMaintenanceSaved" ClientVisible="false"></syn:QUATAVIOAspxLabel>
                <syn:QUATAVIOAspxCheckBox ID="checkboxMaintenanceLogoutUserMode" runat="server" Text="Log users out in maintenance mode" ClientInstanceName="checkboxMaintenanceLogoutUserMode">
                </syn:QUATAVIOAspxCheckBox>
                <syn:QUATAVIOAspxLabel ID="labelMaintenanceLogoutUserMode" runat="server" ClientInstanceName="labelMaintenanceLogoutUserMode" Text="Saved" ClientVisible="false"></syn:QUATAVIOAspxLabel>
                <label>Offline message</label>
                <syn:QUATAVIOAspxMemo ID="textboxOfflineMessage" runat="server" Rows="3"></syn:QUATAVIOAspxMemo>
                <label>Online message</label>
                <syn:QUATAVIOAspxMemo ID="textboxOnlineMessage" runat="server" Rows="3"></syn:QUATAVIOAspxMemo>
                <syn:QUATAVIOButton ID="buttonSaveMaintenance" runat="server" Text="Save messages" OnClick="buttonSaveMaintenance_Click"></syn:QUATAVIOButton>
            </fieldset>
            <fieldset class="AdminSMTP">
                <legend>Mail server</legend>
                <label>Server name</label>
                <syn:QUATAVIOAspxTextBox ID="textboxSMTPServerName" runat="server"></syn:QUATAVIOAspxTextBox>
                <label>User name</label>
                <syn:QUATAVIOAspxTextBox ID="textboxSMTPUsername" runat="server"></syn:QUATAVIOAspxTextBox>
                <label>Password</label>
                <syn:QUATAVIOAspxTextBox ID="textboxSMTPPassword" runat="server" Password="true"></syn:QUATAVIOAspxTextBox>
                <label>Port</label>
                <syn:QUATAVIOAspxSpinEdit ID="spinEditSMTPPortNumber" runat="server" NumberType="Integer"></syn:QUATAVIOAspxSpinEdit>
                <syn:QUATAVIOAspxCheckBox ID="checkboxSMTPTLSMode" runat="server" Text="TLS"></syn:QUATAVIOAspxCheckBox>
                <syn:QUATAVIOButton ID="buttonSaveSMTP" runat="server" Text="Save mail server" OnClick="ButtonSaveSMTP_Click"></syn:QUATAVIOButton>
            </fieldset>
        </dx:PanelContent>
    </PanelCollection>
</syn:QUATAVIOAspxCallbackPanel>
<script type="text/javascript">
    // The settings saved at once (admin.ashx), and the SMTP password field's first value.
    window._Syn = window._Syn || {};
    _Syn.AdminGeneral = {
        SetKey: function (action, checked, labelName) {
            var xhr = new XMLHttpRequest();
            xhr.open("POST", "admin.ashx", true);
            xhr.setRequestHeader("Content-Type", "application/x-www-form-urlencoded");
            xhr.onload = function () { var l = document.querySelector("[data-dx-name=" + labelName + "]"); if (l) l.style.display = xhr.status == 200 ? "" : "none"; };
            xhr.send("action=" + action + "&params=" + checked);
        },
        Bind: function (checkboxName, action, labelName) {
            var box = document.querySelector("[data-dx-name=" + checkboxName + "] input, input[data-dx-name=" + checkboxName + "]");
            if (box) box.addEventListener("change", function () { _Syn.AdminGeneral.SetKey(action, box.checked, labelName); });
        }
    };
    _Syn.AdminGeneral.Bind("checkboxCrystalReports", "SetCrystalReportKeyValue", "labelReportsSaved");
    _Syn.AdminGeneral.Bind("checkboxMaintenance", "SetMaintenanceModeKeyValue", "labelMaintenanceSaved");
    _Syn.AdminGeneral.Bind("checkboxMaintenanceLogoutUserMode", "SetMaintenanceModeUserLogoutMode", "labelMaintenanceLogoutUserMode");
    _Syn.AdminSMTP = {
        InitialisePassword: function (s, value) { if (s.SetValue) s.SetValue(value); }
    };
</script>
