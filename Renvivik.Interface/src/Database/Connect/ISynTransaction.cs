using System.Data.SqlClient;

namespace Renvivik.Interface.Database.Connect
{
    /// <summary>
    /// An open transaction and its connection, shared by several calls.
    /// </summary>
    public interface ISynTransaction
    {
        SqlConnection Connection { get; }
        SqlTransaction Transaction { get; set; }
    }

    /// <summary>
    /// A connection string and the application role to set on connections made from it.
    /// </summary>
    public interface IDatabaseConnectionStringManager
    {
        string ConnectionString { get; }
        IApprole Approle { get; }
    }
}

namespace Renvivik.Interface.Manager
{
    /// <summary>
    /// A connection (and transaction) to the main database kept open over several calls.
    /// </summary>
    public interface IKeepConnectionManagerOne
    {
        SqlConnection SqlConnection { get; }
        SqlTransaction SqlTransaction { get; }
    }

    /// <summary>
    /// The same for the finance database.
    /// </summary>
    public interface IKeepConnectionManagerFinance
    {
        SqlConnection SqlConnection { get; }
        SqlTransaction SqlTransaction { get; }
    }

    /// <summary>
    /// The same for the media database, with the connection properties it was opened with.
    /// </summary>
    public interface IKeepConnectionManagerMedia
    {
        SqlConnection SqlConnection { get; }
        SqlTransaction SqlTransaction { get; }
        IConnectionPropertiesReadOnly ConnectionProperties { get; }
    }
}
