<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="UCtrlAdminDashboardSetting.ascx.cs" Inherits="Renvivik.CalnoNor.Web.UserControlsAdminConfiguration.UCtrlAdminDashboardSetting" %>
<%@ Register Assembly="DevExpress.Web" Namespace="DevExpress.Web.ASPxHtmlEditor" TagPrefix="dxhe" %>
<syn:QUATAVIOAspxCallbackPanel ID="CallBackPanelDashBoard" runat="server" ClientInstanceName="CallBackPanelDashBoard" OnCallback="CallBackPanelDashBoard_Callback">
    <PanelCollection>
        <dx:PanelContent ID="PanelContent1" runat="server">
            <dx:ASPxSplitter ID="SplitterPageEditor" runat="server" Orientation="Vertical">
                <Panes>
                    <dx:SplitterPane Name="ComboPanel">
                        <ContentCollection>
                            <dx:ContentControl runat="server">
                                <syn:QUATAVIOComboBox ID="comboBoxFirstKey" runat="server" ClientInstanceName="comboBoxFirstKey" onchange="_Syn.AdminDashboard.Command('pagecomboboxvalue', this.value);"></syn:QUATAVIOComboBox>
                                <div id="key5Container" runat="server" class="key5Container" style="display:none">
                                    <syn:QUATAVIOComboBox ID="ComboBoxConfigKey" runat="server" ClientInstanceName="ComboBoxConfigKey" onchange="_Syn.AdminDashboard.Command('key5command', _Syn.AdminDashboard.FullKey());"></syn:QUATAVIOComboBox>
                                </div>
                            </dx:ContentControl>
                        </ContentCollection>
                    </dx:SplitterPane>
                    <dx:SplitterPane Name="EditorPanel">
                        <ContentCollection>
                            <dx:ContentControl runat="server">
                                <label>Comments</label>
                                <syn:QUATAVIOAspxMemo ID="textboxComments" runat="server" ClientInstanceName="textboxComments"></syn:QUATAVIOAspxMemo>
                                <label>QUATAVIO comments</label>
                                <syn:QUATAVIOAspxMemo ID="textboxQuatavioComments" runat="server" ReadOnly="true"></syn:QUATAVIOAspxMemo>
                                <dxhe:ASPxHtmlEditor ID="htmlEditor" runat="server" ClientInstanceName="htmlEditor"></dxhe:ASPxHtmlEditor>
                                <syn:QUATAVIOButton ID="buttonSaveHTML" runat="server" Text="Save" AutoPostBack="false">
                                    <ClientSideEvents Click="function(s,e){ _Syn.AdminDashboard.Command('savecommand', _Syn.AdminDashboard.FullKey()); }" />
                                </syn:QUATAVIOButton>
                                <syn:QUATAVIOButton ID="buttonRevert" runat="server" Text="Revert" AutoPostBack="false">
                                    <ClientSideEvents Click="function(s,e){ _Syn.AdminDashboard.Command('revertcommand', _Syn.AdminDashboard.FullKey()); }" />
                                </syn:QUATAVIOButton>
                                <syn:QUATAVIOAspxLabel ID="labelValidationMessage" runat="server" ClientInstanceName="labelValidationMessage"></syn:QUATAVIOAspxLabel>
                            </dx:ContentControl>
                        </ContentCollection>
                    </dx:SplitterPane>
                </Panes>
            </dx:ASPxSplitter>
        </dx:PanelContent>
    </PanelCollection>
</syn:QUATAVIOAspxCallbackPanel>
<script type="text/javascript">
    // The page HTML editor's commands, sent to its callback panel as {"command":..., "value": full config key}.
    window._Syn = window._Syn || {};
    _Syn.AdminDashboard = {
        FullKey: function () {
            var page = window.comboBoxFirstKey && comboBoxFirstKey.GetValue ? comboBoxFirstKey.GetValue() : "";
            var key5 = window.ComboBoxConfigKey && ComboBoxConfigKey.GetValue ? ComboBoxConfigKey.GetValue() : "";
            return key5 ? String(page).replace(/\|[^|]*$/, "|" + key5) : page;
        },
        Command: function (command, value) {
            if (window.CallBackPanelDashBoard && CallBackPanelDashBoard.PerformCallback)
                CallBackPanelDashBoard.PerformCallback(JSON.stringify({ command: command, value: value }));
        }
    };
</script>
