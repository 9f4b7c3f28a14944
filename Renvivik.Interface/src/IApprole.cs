using Renvivik.Common;

namespace Renvivik.Interface
{
    /// <summary>
    /// What setting and unsetting an application role on a connection needs.
    /// </summary>
    public interface IApprole
    {
        RenvivikCommon.QUATAVIOApplication QUATAVIOApp { get; }
        bool IgnoreApproleFlag { get; }
        bool MultiTenantApplicationFlag { get; }
        bool SingleDatabaseFlag { get; }
        /// <summary>The cookie sp_setapprole returned; null once the role is unset.</summary>
        byte[] ApproleCookie { get; set; }
    }

    /// <summary>
    /// An application role that replaces the application's own (Efinance only).
    /// </summary>
    public interface IApproleOverride
    {
        string OverrideAppRole { get; }
        string OverrideAppRolePasswordDecrypted { get; }
    }
}
