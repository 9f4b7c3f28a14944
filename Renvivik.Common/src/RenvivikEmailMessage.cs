using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Mail;

// In namespace Renvivik.Model, where all its callers (Renvivik.Manager, Renvivik.Model, Renvivik.CalnoNor.Manager, Renvivik.CalnoNor.Web) look for it.
namespace Renvivik.Model
{
    /// <summary>
    /// An email with the SMTP settings it is sent with, its recipients (also from a data table), who gets a copy,
    /// and per recipient whether it was sent.
    /// </summary>
    public class RenvivikEmailMessage : MailMessage
    {
        /// <summary>Whether and how the administrators get a copy of the email.</summary>
        public enum CopyOptions
        {
            No,
            YesWithAttachments,
            YesWithSuccessFail,
            YesWithSuccessFailAttachment,
            BCC,
            CCMyself
        }

        public string EmailServerName { get; set; }
        public int EmailPortNumber { get; set; }
        public bool EnableSslFlag { get; set; }
        public string EmailUserName { get; set; }
        public string EmailPassword { get; set; }

        /// <summary>Sent from the portal: its password is stored encrypted and its merge fields come from the portal.</summary>
        public bool PortalFlag { get; set; }
        public bool RalbetoFlag { get; set; }
        public bool RedirectToSentPage { get; set; } = true;

        public CopyOptions EmailCopyOptions { get; set; } = CopyOptions.No;
        public List<RenvivikMailAddress> AdminRenvivikMailAddressList { get; set; } = new List<RenvivikMailAddress>();

        /// <summary>Recipients to add to To: one per row, the address in RecipientEmailColumnName, the ID in an "ID" column.</summary>
        public DataTable RecipientsDataTable { get; set; }
        public string RecipientEmailColumnName { get; set; } = "Email";

        /// <summary>Address → empty for each recipient the email went to; address → reason for each it did not.</summary>
        public Dictionary<string, string> SuccessRecipientsDictionary { get; set; } = new Dictionary<string, string>();
        public Dictionary<string, string> FailedRecipientsDictionary { get; set; } = new Dictionary<string, string>();

        public string ErrorMessage { get; set; } = "";
        public Exception Exception { get; set; }

        /// <summary>
        /// Adds the addresses (separated by ';' or ',') to To; with CopyOptions.CCMyself the sender gets a copy (CC).
        /// </summary>
        public void AddAddresses(string addresses)
        {
            foreach (string address in (addresses ?? "").Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (address.Trim().Length > 0)
                {
                    To.Add(new RenvivikMailAddress(address));
                }
            }
            MailAddress self = Sender ?? From;
            if (EmailCopyOptions == CopyOptions.CCMyself && self != null && !CC.Any(c => c.Address == self.Address))
            {
                CC.Add(new MailAddress(self.Address, self.DisplayName));
            }
        }

        public string GetBodyString()
        {
            return Body ?? "";
        }

        public string GetLineBreak()
        {
            return IsBodyHtml ? "<br/>" : Environment.NewLine;
        }

        public string GetSuccessfullRecipientsString()
        {
            return "Sent to: " + string.Join(", ", SuccessRecipientsDictionary.Keys);
        }

        public string GetFailedRecipientsString()
        {
            return "Not sent to: " + string.Join(", ", FailedRecipientsDictionary.Select(f => f.Key + " (" + f.Value + ")"));
        }
    }

    /// <summary>
    /// An email address with the ID of the recipient (community member) whose fields are merged into the email.
    /// The ID travels in the display name, so an address rebuilt from ToString() keeps it.
    /// </summary>
    public class RenvivikMailAddress : MailAddress
    {
        public int ID { get; set; }

        public RenvivikMailAddress(string address) : base(address.Trim())
        {
            int id;
            if (int.TryParse(DisplayName, out id))
            {
                ID = id;
            }
        }

        public RenvivikMailAddress(string address, int id) : base(address.Trim())
        {
            ID = id;
        }

        public override string ToString()
        {
            return ID == 0 ? Address : "\"" + ID + "\" <" + Address + ">";
        }
    }
}
