/*
 * Loads and saves configuration values as name-to-value pairs.
 */
using System.Collections.Generic;

namespace Renvivik.Configuration.Manager.Interfaces
{
    public interface IFile
    {
        Dictionary<string, string> Load();
        void Save(Dictionary<string, string> values);
    }
}
