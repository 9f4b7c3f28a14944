/*
 * Holds one configuration entry: five key strings, its stored value and default, a data type from
 * the database enums, a system-only flag and two comment fields; it is marked Serializable.
 */
using System;

using Renvivik.Common;

namespace Renvivik.Model
{
	[Serializable()]
	public class ConfigModel
    {
        public string Key1 { get; set; }

        public string Key2 { get; set; }

        public string Key3 { get; set; }

        public string Key4 { get; set; }

        public string Key5 { get; set; }

        public string DefaultValue { get; set; }

        public Common.Database.DatabaseEnums.ConfigDataType Type { get; set; }

        public string Value { get; set; }

        public bool SystemOnlyFlag { get; set; }

        public string Comment { get; set; }

        public string QUATAVIOComment { get; set; }

        public int ConfigSeq { get; set; }
    }
}
