/*
 * Shows and saves the general admin settings: SMTP mail server details, the Crystal Reports flag,
 * maintenance mode state and the maintenance offline and online messages. On the first request,
 * Page_Load calls Setup, which calls Display to read each value from ConfigManager and
 * SystemManager into the controls. ButtonSaveSMTP_Click writes the SMTP fields back and then calls
 * Display again. buttonSaveMaintenance_Click writes only the two messages.
 */
using System;
using System.Web;
using Renvivik.Extensions;
using Renvivik.Utilities;

namespace Renvivik.CalnoNor.Web.UserControlsAdminConfiguration
{
    public partial class UCtrlAdminGeneral : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {

            // Only the first request fills the controls; on a postback, Display would overwrite
            // what the user typed before the click handlers read it.
            if (IsPostBack == false)
            {
                Setup();
            }
        }

        #region "Setup"

        private void Setup()
        {
            Display();
        }
        #endregion "Setup"

        #region "Display"

        private void Display()
        {
            //--Disable All mail server setting controls is current server is a slave
            bool slaveFlag = Renvivik.CalnoNor.Manager.ConfigManager.IsSlaveFlag();
            this.textboxSMTPServerName.Enabled = !slaveFlag;
            this.textboxSMTPUsername.Enabled = !slaveFlag;
            this.textboxSMTPPassword.Enabled = !slaveFlag;
            this.spinEditSMTPPortNumber.Enabled = !slaveFlag;
            this.checkboxSMTPTLSMode.Enabled = !slaveFlag;
            this.buttonSaveSMTP.Visible = !slaveFlag;
            this.textboxSMTPServerName.Value = Renvivik.CalnoNor.Manager.ConfigManager.GetSMTPServerName();
            this.textboxSMTPUsername.Text = Renvivik.CalnoNor.Manager.ConfigManager.GetSMTPServerUserName();

            string encryptedPassword = Renvivik.CalnoNor.Manager.ConfigManager.GetSMTPServerPassword();
            if (!encryptedPassword.IIsNullOrEmpty(true))
            {
                try
                {
                    encryptedPassword = RenvivikEncryptUtils.Decrypt(encryptedPassword);
                }
                catch (Exception ex)
                {
                    // A failed decrypt is reported with its stack trace and Display carries on, so
                    // the rest of the settings still load.
                    PublicGenericErrorHandling.ProcessSystemError("Error decrypting SMTP password. Check configuration key CommunityPortal|SMTP|ServerPassword.", ex.StackTrace);
                }
            }

            // The password box is set to an empty string on the client, so the stored password is
            // never sent to the browser; the save handler relies on this.
            this.textboxSMTPPassword.ClientSideEvents.Init = "function(s,e) { _Syn.AdminSMTP.InitialisePassword(s, ''); } ";

            this.checkboxSMTPTLSMode.Checked = Renvivik.CalnoNor.Manager.ConfigManager.GetSMTPServerTLSMode().IToBool(false);
            this.spinEditSMTPPortNumber.Number = Renvivik.CalnoNor.Manager.ConfigManager.GetSMTPServerPort();

            this.checkboxCrystalReports.Checked = Renvivik.CalnoNor.Manager.ConfigManager.GetCrystalReportEnabledState().IToBool(true);

            // Forced maintenance takes precedence over scheduled maintenance. It ticks the
            // checkbox, while a scheduled window leaves the tick alone but disables the box. If
            // neither is active, the label text and visibility are not touched here.
            if (Manager.SystemManager.ForcedMaintenanceMode())
            {
                this.labelMaintenanceSaved.Text = "Maintenance Mode Currently Active";
                this.checkboxMaintenance.Checked = true;
                this.labelMaintenanceSaved.ClientVisible = true;
            }
            else if (Manager.SystemManager.InMaintenanceMode())
            {
                // The end date comes from the first row of the system messages table, so this
                // branch needs at least one row with a SystemShutDownEndDate that converts to a
                // date.
                var endDate = Convert.ToDateTime(Renvivik.CalnoNor.Manager.SystemManager.GetSystemMessages().Rows[0]["SystemShutDownEndDate"]).IToString();
                this.labelMaintenanceSaved.Text = "Scheduled Maintenance Currently Active until ";
                this.labelMaintenanceSaved.Text += endDate;
                this.checkboxMaintenance.Enabled = false;
                this.labelMaintenanceSaved.ClientVisible = true;
            }

            this.checkboxMaintenanceLogoutUserMode.Checked = Renvivik.CalnoNor.Manager.SystemManager.GetMaintenanceLogoutUserMode();
            
            this.textboxOfflineMessage.Text =  Renvivik.CalnoNor.Manager.SystemManager.getMaintenanceOfflineMessage();
            this.textboxOnlineMessage.Text = Renvivik.CalnoNor.Manager.SystemManager.getMaintenanceOnlineMessage();
        }

        #endregion "Display"

        protected void ButtonSaveSMTP_Click(object sender, EventArgs e)
        {
            Renvivik.CalnoNor.Manager.ConfigManager.UpdateSMTPServerName(this.textboxSMTPServerName.Text.IToString());
            Renvivik.CalnoNor.Manager.ConfigManager.UpdateSMTPServerUserName(this.textboxSMTPUsername.Value.IToString());
            // The page does not carry the stored password, so an empty box keeps it, unless the user name is cleared too.
            if (!this.textboxSMTPPassword.Value.IToString().IIsNullOrEmpty(true) || this.textboxSMTPUsername.Value.IToString().IIsNullOrEmpty(true))
            {
                // Example: user name 'mailer' with an empty box keeps the stored password, while
                // an empty user name with an empty box stores the encrypted empty string.
                Renvivik.CalnoNor.Manager.ConfigManager.UpdateSMTPServerPassword(RenvivikEncryptUtils.Encrypt(this.textboxSMTPPassword.Value.IToString()));
            }
            Renvivik.CalnoNor.Manager.ConfigManager.UpdateSMTPServerPort(this.spinEditSMTPPortNumber.Value.IToString());
            Renvivik.CalnoNor.Manager.ConfigManager.UpdateSMTPServerTLSMode(this.checkboxSMTPTLSMode.Checked.IToString());
            // Redisplaying reloads the values as saved and reapplies the slave lock.
            Display();
        }

        protected void buttonSaveMaintenance_Click(object sender, EventArgs e)
        {
            // Line breaks matching Environment.NewLine become single spaces, so a two-line 'Back'
            // and 'soon' is stored as 'Back soon'. The maintenance checkboxes are not saved here.
            Renvivik.CalnoNor.Manager.ConfigManager.UpdateMaintenanceOfflineMessage(this.textboxOfflineMessage.Text.IToString().Replace(Environment.NewLine, " "));
            Renvivik.CalnoNor.Manager.ConfigManager.UpdateMaintenanceOnlineMessage(this.textboxOnlineMessage.Text.IToString().Replace(Environment.NewLine, " "));
        }
    }
}
