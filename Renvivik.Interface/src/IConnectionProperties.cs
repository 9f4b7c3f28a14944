using Renvivik.Common;

namespace Renvivik.Interface
{
    /// <summary>
    /// What a data call needs to know about the connection: user, servers and databases, mode.
    /// </summary>
    public interface IConnectionPropertiesReadOnly
    {
        RenvivikCommon.QUATAVIOApplication QUATAVIOApplication { get; }
        string UserName { get; }
        string UserPassword { get; }
        int UserID { get; }
        string AuthenticationMode { get; }
        bool WindowsAuthenticationFlag { get; }
        bool MultiTenantApplicationFlag { get; }
        bool SingleDatabaseFlag { get; }
        int CommandTimeoutSeconds { get; }
        string DatabaseServer { get; }
        string DatabaseName { get; }
        string DatabaseSchemaFinance { get; }
        string FinanceDatabaseServer { get; }
        string FinanceDatabaseName { get; }
        string MediaDatabaseServer { get; }
        string MediaDatabaseName { get; }
    }

    /// <summary>
    /// Connection properties a caller fills in itself.
    /// </summary>
    public interface IConnectionProperties : IConnectionPropertiesReadOnly
    {
    }
}
