/*
 * Contract for per-application helpers: a registry key name, a default file name, and a mapping
 * from a database selection to configuration entries.
 */
using Renvivik.Configuration.Manager.Models;
using System.Collections.Generic;

namespace Renvivik.Configuration.Manager.Interfaces
{
    public interface IAppHelper
    {
        string GetRegistryKeyName();
        string GetDefaultFileName();
        List<ConfigModel> MapDatabaseSelectionToConfiguration(ConfigManager manager, DatabaseSelectionModel selection);
    }
}
