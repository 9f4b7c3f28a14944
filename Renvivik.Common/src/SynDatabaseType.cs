namespace Renvivik.Common
{
    /// <summary>
    /// The kind of a database in the installation's database list (spsSynDatabases'
    /// DatabaseType column, matched by name).
    /// </summary>
    public enum SynDatabaseType
    {
        Renvivik,
        Finance,
        Media,
    }
}
