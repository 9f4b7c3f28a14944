using Renvivik.Common;

namespace Renvivik.Interface.DataAccessManager
{
    /// <summary>
    /// The procedure and the database a set of SQL parameters is built for.
    /// </summary>
    public interface ICreateParamInput
    {
        string ProcName { get; }
        RenvivikCommon.DatabaseType DBType { get; }
    }
}
