// Stand-in for CrystalDecisions.Shared (SAP Crystal Reports, outside code that can't be had): the export
// formats, connection and log-on settings and report parameter values that Renvivik.Manager.ReportManager
// sets. Called members only.
using System.Collections.Generic;
using System.Linq;

namespace CrystalDecisions.Shared
{
    public enum ExportFormatType
    {
        NoFormat,
        CrystalReport,
        RichText,
        WordForWindows,
        Excel,
        PortableDocFormat,
        HTML32,
        HTML40,
        ExcelRecord,
        Text,
        CharacterSeparatedValues,
        TabSeperatedText,
        EditableRTF,
        Xml,
        RPTR,
        ExcelWorkbook
    }

    public enum ReportObjectKind
    {
        FieldObject,
        TextObject,
        LineObject,
        BoxObject,
        SubreportObject,
        PictureObject,
        ChartObject
    }

    public class NameValuePair2
    {
        public NameValuePair2(object name, object value)
        {
            Name = name;
            Value = value;
        }

        public object Name { get; set; }
        public object Value { get; set; }
    }

    public class NameValuePairs2 : List<NameValuePair2>
    {
        /// <summary>Sets the value of a name, adding the name when it is not there yet.</summary>
        public void Set(object name, object value)
        {
            NameValuePair2 pair = this.FirstOrDefault(p => Equals(p.Name, name));
            if (pair == null)
            {
                Add(new NameValuePair2(name, value));
            }
            else
            {
                pair.Value = value;
            }
        }
    }

    public class DbConnectionAttributes
    {
        public NameValuePairs2 Collection { get; set; } = new NameValuePairs2();
    }

    public class ConnectionInfo
    {
        public string ServerName { get; set; } = "";
        public string DatabaseName { get; set; } = "";
        public string UserID { get; set; } = "";
        public string Password { get; set; } = "";
        public NameValuePairs2 LogonProperties { get; set; } = new NameValuePairs2();
        public DbConnectionAttributes Attributes { get; set; } = new DbConnectionAttributes();
    }

    public class TableLogOnInfo
    {
        public ConnectionInfo ConnectionInfo { get; set; } = new ConnectionInfo();
    }

    public abstract class ParameterValue
    {
    }

    public class ParameterDiscreteValue : ParameterValue
    {
        public object Value { get; set; }
    }

    public class ParameterValues : List<ParameterValue>
    {
    }

    public class ParameterField
    {
        public string Name { get; set; }
        public ParameterValues CurrentValues { get; set; } = new ParameterValues();
    }

    public class ParameterFields : List<ParameterField>
    {
        /// <summary>The report's parameter of that name, or null when the report has none.</summary>
        public ParameterField this[string name]
        {
            get { return this.FirstOrDefault(f => f.Name == name); }
        }
    }
}
