/*
 * Carries a user's TOTP state as plain properties. Unlike ConfigUsers, its ID is a string, and it
 * adds URI, URIAlt and CurrentPIN.
 */
using Renvivik.Interface;

namespace Renvivik.Model
{
    /// <summary>
    /// Model for table ConfigUsersTOTP.
    /// </summary>
    public class ConfigUsersTOTP
    {
        public string ID { get; set; }
        public bool TOTPEnabledFlag { get; set; }
        public string TOTPKey { get; set; }
        public bool TOTPVerifiedFlag { get; set; }
        public string URI { get; set; }
        public string CurrentPIN { get; set; }
        public string URIAlt { get; set; }
    }
}
