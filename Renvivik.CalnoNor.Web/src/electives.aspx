<%@ Page Language="C#" AutoEventWireup="false" MasterPageFile="~/SynComPortMasterPage.Master" CodeBehind="electives.aspx.cs" Inherits="Renvivik.CalnoNor.Web.electives" Title="Electives" %>
<asp:Content ID="ContentElectives" ContentPlaceHolderID="masterPageContentPlaceHolder" runat="server">
    <div class="ElectivesPage">
        <asp:Literal ID="customHTMLTopLiteral" runat="server"></asp:Literal>
        <syn:QUATAVIOAspxLabel ID="labelNoElectivesText" runat="server" CssClass="NoElectivesText"></syn:QUATAVIOAspxLabel>
        <asp:ListView ID="listviewElectiveGroup" runat="server">
            <LayoutTemplate>
                <div class="ElectiveGroups"><asp:PlaceHolder ID="itemPlaceholder" runat="server"></asp:PlaceHolder></div>
            </LayoutTemplate>
            <ItemTemplate>
                <div class="ElectiveGroup" data-group='<%# Eval("ElectiveGroupCode") %>'>
                    <h3 class="ElectiveGroupDescription"><%# ((string)Eval("ElectiveGroupDescriptionFormat")).Replace("{ElectiveGroupDescription}", (string)Eval("ElectiveGroupDescription")).Replace("{FileSemesterDescription}", (string)Eval("FileSemesterDescription")) %></h3>
                    <div class="ElectivePublishText"><%# Eval("PortalPublishText") %></div>
                    <div class="ElectiveSelection">Choose from <%# Eval("MinSelection") %> to <%# Eval("MaxSelection") %>.</div>
                    <table class="ElectiveClasses">
                        <asp:Repeater ID="repeaterElectiveClasses" runat="server" DataSource='<%# Eval("StudentPreferences") %>'>
                            <ItemTemplate>
                                <tr>
                                    <td class="ElectiveClassDescription"><%# Eval("ClassDescription") %></td>
                                    <td class="ElectivePortalDescription"><%# Eval("PortalElectiveDescription") %></td>
                                    <td><input type="number" class="electivePreference" min="1" max='<%# Eval("MaxPreference") %>' name='pref<%# Eval("SubjectClassElectiveGroupSeq") %>'
                                        data-student='<%# Eval("ID") %>' data-seq='<%# Eval("SubjectClassElectiveGroupSeq") %>' value='<%# Eval("Preference") %>' /></td>
                                </tr>
                            </ItemTemplate>
                        </asp:Repeater>
                    </table>
                </div>
            </ItemTemplate>
        </asp:ListView>
        <input type="button" id="submitButton" runat="server" value="Submit preferences" onclick="electivesSubmit();" />
        <syn:QUATAVIOAspxHiddenField ID="preferenceMessageHiddenField" runat="server"></syn:QUATAVIOAspxHiddenField>
    </div>
    <script type="text/javascript">
        // Sends the numbered choices to NSubs.ashx (SetStudentElectivePreferences) and shows the saved message or the error.
        function electivesSubmit() {
            var inputs = document.querySelectorAll('input.electivePreference'), choices = [], studentId = 0;
            for (var i = 0; i < inputs.length; i++) {
                studentId = parseInt(inputs[i].getAttribute('data-student'), 10);
                if (inputs[i].value.replace(/\s/g, '') !== '')
                    choices.push({ SubjectClassElectiveGroupSeq: inputs[i].getAttribute('data-seq'), Preference: inputs[i].value });
            }
            var inputParams = { '@StudentID': studentId, '@StudentPreferences': JSON.stringify({ StudentPreferences: { Choice: choices } }) };
            var xhr = new XMLHttpRequest();
            xhr.open('POST', 'NSubs.ashx', true);
            xhr.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded');
            xhr.onload = function () {
                var result = JSON.parse(xhr.responseText);
                if (result.errorCode === 0) {
                    var hidden = document.getElementById('<%= preferenceMessageHiddenField.ClientID %>');
                    alert(JSON.parse(hidden.value).PreferenceMessage);
                    window.location.reload();
                } else {
                    alert(result.errorMessage);
                }
            };
            xhr.send('action=SetStudentElectivePreferences&inputParams=' + encodeURIComponent(JSON.stringify(inputParams)));
        }
    </script>
</asp:Content>
