<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="UCtrlEmailSchedule.ascx.cs" Inherits="Renvivik.CalnoNor.Web.UserControls.ParentTeacherInterviews.UCtrlEmailSchedule" %>
<div id="ptiEmailSchedule" class="pti_email_schedule">
    <div id="DivEmailPreview" runat="server" class="pti_email_preview"></div>
    <textarea id="TextareaEmailPreview" runat="server" class="pti_email_preview" rows="10" cols="80" readonly="readonly"></textarea>
    <label for="<%= TextBoxAdditionalEmails.ClientID %>">Email the schedule to (separate addresses with commas):</label>
    <input type="text" id="TextBoxAdditionalEmails" runat="server" class="pti_email_addresses" size="60" />
    <button type="button" id="ButtonSendEmailSchedule" runat="server" onclick="ptiEmailSchedule.send();">Send</button>
    <button type="button" id="ButtonCopyToClipboard" runat="server" onclick="ptiEmailSchedule.copy();">Copy to clipboard</button>
    <button type="button" id="ButtonScheduleClose" runat="server" onclick="ptiEmailSchedule.close();">Close</button>
</div>
<script type="text/javascript">
    // The schedule mail: Miscelaneous_ajax.ashx ("emailPTISchedule") sends the signed-in user's schedule to the addresses.
    var ptiEmailSchedule = {
        send: function () {
            var emails = document.getElementById('<%= TextBoxAdditionalEmails.ClientID %>').value.replace(/\s/g, '');
            var xhr = new XMLHttpRequest();
            xhr.open('POST', 'Miscelaneous_ajax.ashx', true);
            xhr.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded');
            xhr.onload = function () {
                var result = JSON.parse(xhr.responseText);
                alert(xhr.status === 200 ? 'Your interview schedule has been sent.' : result.ServerMessage);
            };
            xhr.send('action=emailPTISchedule&params=' + encodeURIComponent(JSON.stringify({ emails: emails })));
        },
        copy: function () {
            var preview = document.getElementById('<%= DivEmailPreview.ClientID %>') || document.getElementById('<%= TextareaEmailPreview.ClientID %>');
            if (navigator.clipboard && preview) navigator.clipboard.writeText(preview.innerText || preview.value);
        },
        close: function () {
            document.getElementById('ptiEmailSchedule').style.display = 'none';
        }
    };
</script>
