/*
 * Gathers a member's mailing and contact settings: mail and salutation formats, primary and joint
 * mail names and salutations with their override flags, default email and mobile codes, phone
 * numbers, email, and web and social addresses.
 */
using Renvivik.Attributes;

namespace Renvivik.Model.APIClient
{
    public class Contacts
    {
        public string MailFormat { get; set; }
        
        public string SalutFormat { get; set; }

        public string MobilePhone { get; set; }
        
        public string Email { get; set; }

        public string MailNamePrimary { get; set; }

        public string MailNameJoint { get; set; }

        public string MailSalutationPrimary { get; set; }

        public string MailSalutationJoint { get; set; }

        public string DefaultEmailCode { get; set; }

        
        /// <summary>
        /// The silent and directory flags in this class are strings, while the mail override flags
        /// below are bools.
        /// </summary>
        public string SilentMobilePhoneFlag { get; set; }

        public string MobilePhoneActual { get; set; }

       
        public string SilentOccupMobilePhoneFlag { get; set; }

        public string DirectoryIncludeFlag { get; set; }

        public string DirectoryProvideFlag { get; set; }

        /// <summary>
        /// Each override flag matches one of the name or salutation fields above it.
        /// </summary>
        public bool MailNamePrimaryOverrideFlag { get; set; }

        public bool MailNameJointOverrideFlag { get; set; }

        public bool MailSalutationPrimaryOverrideFlag { get; set; }

        public bool MailSalutationJointOverrideFlag { get; set; }

        public string DefaultMobilePhoneCode { get; set; }

        public string WebSite { get; set; }

        public string FacetimeAddress { get; set; }

        public string SkypeAddress { get; set; }

        public string FacebookUrl { get; set; }

        public string TwitterUrl { get; set; }

    }
}
