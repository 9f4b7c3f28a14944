using System;
using System.Data;
using System.Reflection;
using System.Text;
using FastMember;
using log4net;
using Renvivik.Extensions;

namespace Renvivik.Model
{
    /// <summary>
    /// A record whose properties are filled from a data row, one column to the property of the same
    /// name, as ConfigFileBase fills a config file's row.
    /// </summary>
    [Serializable]
    public abstract class RenvivikBaseRecord
    {
        [NonSerialized]
        private static readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        protected RenvivikBaseRecord()
        {
        }

        protected RenvivikBaseRecord(DataRow aDataRow)
        {
            LoadRecord(aDataRow);
        }

        protected void LoadRecord(DataRow aDataRow)
        {
            LoadRecord(aDataRow, GetType());
        }

        /// <summary>
        /// Columns with no property of their name are skipped. Columns whose names end in Flag
        /// become bool (0/false, 1/-1/true, else IToBool); DBNull leaves the property as it is.
        /// </summary>
        protected void LoadRecord(DataRow aDataRow, Type typeToBeReflected)
        {
            if (aDataRow == null) { return; }

            TypeAccessor setMember = TypeAccessor.Create(typeToBeReflected ?? GetType());

            foreach (DataColumn aDataColumn in aDataRow.Table.Columns)
            {
                string columnName = aDataColumn.ColumnName;

                if (columnName.IIsNullOrEmpty()) { continue; }

                try
                {
                    object currentValue = aDataRow[aDataColumn];

                    if (currentValue == DBNull.Value) { continue; }

                    string currentString = currentValue.IToString();

                    if (columnName.EndsWith("Flag"))
                    {
                        if (currentString.IIsIn("0", "false", "False"))
                        {
                            currentValue = false;
                        }
                        else if (currentString.IIsIn("1", "-1", "True", "true"))
                        {
                            currentValue = true;
                        }
                        else
                        {
                            currentValue = currentString.IToBool();
                        }
                    }

                    setMember[this, columnName] = currentValue;
                }
                catch (ArgumentOutOfRangeException)
                {
                    _log.DebugFormat("Member '{0}' not found whilst reading record {1}. Skipping.", columnName, GetType().Name);
                }
                catch (Exception ex)
                {
                    StringBuilder sbLogEntry = new StringBuilder();
                    sbLogEntry.AppendLine();
                    sbLogEntry.AppendLine("\t\t Message Title : {0}".IFormat("Unknown error whilst reading record propname: '{0}'. Skipping.".IFormat(columnName)));
                    sbLogEntry.AppendLine("\t\t Message : {0}".IFormat(ex.Message));
                    sbLogEntry.AppendLine("\t\t Stack Trace : {0}".IFormat(ex.StackTrace));
                    _log.Error(sbLogEntry.ToString());
                }
            }
        }
    }
}
