/*
 * Holds one setting: its name, default text, ConfigType and Value; the three-argument constructor
 * leaves Value null, so Value is set or loaded separately.
 */
namespace Renvivik.Configuration.Manager.Models
{
	public class ConfigModel
	{
		public ConfigModel() { }

		public ConfigModel(string name, string defaultValue, ConfigType type)
		{
			this.Name = name;
			this.Default = defaultValue;
			this.Type = type;
		}

		public string Name { get; set; }
		public string Value { get; set; }
		public string Default { get; set; }
		public ConfigType Type { get; set; }
	}
}
