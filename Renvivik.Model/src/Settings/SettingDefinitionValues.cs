/*
 * Holds one setting's value, default, row version and lock flags.
 */
namespace Renvivik.Model.Settings
{
    public class SettingDefinitionValues
    {
        public string Value;
        public string DefaultValue;
        public int RowVersion;
        public bool ReadOnlyFlag;
        public bool CentrallyManagedFlag;
    }
}
