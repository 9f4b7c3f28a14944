/*
 * Defines three plain holders for mobile login data, with no behaviour beyond field assignment.
 * AuthenticationSerializable carries install GUID, user name and encrypted PIN and password.
 * MobileSession adds a session token, creation time and database connection values.
 * WebServiceMobileLoginCredentialModel carries the values a mobile client submits.
 */
using System;

namespace Renvivik.Model
{
    /// <summary>
    /// Being a struct, each assignment or argument pass copies all four fields. The Serializable
    /// attribute marks it for runtime serialization.
    /// </summary>
    [Serializable]
    public struct AuthenticationSerializable
    {
        public string MobileInstallGUID;

        public string PINEncrypted;

        public string UserName;

        public string PasswordEncrypted;

        public AuthenticationSerializable(string mobileInstallGUID, string pinEncrypted, string userName, string passwordEncrypted)
        {
            MobileInstallGUID = mobileInstallGUID;
            PINEncrypted = pinEncrypted;
            UserName = userName;
            PasswordEncrypted = passwordEncrypted;
        }
    }

    /// <summary>
    /// Every field is public, and CreatedDate is DateTime.MinValue until set.
    /// </summary>
    public class MobileSession
    {
        public string MobileInstallGUID;

        public string PINEncrypted;

        public string UserName;

        public string UserPasswordEncrypted;

        public string SessionToken;

        public DateTime CreatedDate;

        public string DatabaseServerName;

        public string DatabaseName;

        public string DatabaseUserName;

        public string DatabasePassword;

        public string SessionCode;
    }

    /// <summary>
    /// Digits is an int that defaults to 0, while every other member is a string that defaults to
    /// null.
    /// </summary>
    public class WebServiceMobileLoginCredentialModel
    {
        public string UserName { get; set; }

        public string Password { get; set; }

        public string InstallGUID { get; set; }

        public string TenantCode { get; set; }

        public string ApplicationType { get; set; }

        public string ClientVersion { get; set; }

        public string SessionCode { get; set; }

        public string SessionToken { get; set; }

        public string PIN { get; set; }

        public int Digits { get; set; }
    }
}
