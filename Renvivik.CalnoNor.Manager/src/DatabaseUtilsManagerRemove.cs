/*
 * An empty class with only a parameterless constructor and no state.
 */
using Renvivik.Model;
using Renvivik.Common.SynComPort;
using Renvivik.Extensions;
using Renvivik.Database;


namespace Renvivik.CalnoNor.Manager
{
    public class DatabaseUtilsManagerRemove
    {
        public DatabaseUtilsManagerRemove() { }
    }
}
