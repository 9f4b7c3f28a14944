/*
 * Copies each column of a DataRow into the member of the same name on the concrete record, through
 * a FastMember TypeAccessor. A derived record either passes the row to the protected constructor
 * or calls LoadRecord later. NULL cells leave members untouched, columns ending in "Flag" become
 * bools, and string cells are converted to a non-string IConvertible member's type with the
 * invariant culture. A column that has no matching member, or whose value cannot be converted or
 * set, is logged and skipped, so the remaining columns still load.
 */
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
    /// A record whose properties are filled from a data row (a database row, or a config file's first
    /// row as ConfigFileBase reads it), one column to the property of the same name.
    /// </summary>
    [Serializable]
    public abstract class RenvivikBaseRecord
    {
        private static readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        protected RenvivikBaseRecord()
        {
        }

        protected RenvivikBaseRecord(DataRow aDataRow)
        {
            // This runs inside the base constructor. Derived field initializers have already run,
            // but a derived constructor body runs afterwards and can overwrite the loaded values.
            LoadRecord(aDataRow);
        }

        protected void LoadRecord(DataRow aDataRow)
        {
            // GetType() gives the most-derived type, so members declared on subclasses are
            // reached.
            LoadRecord(aDataRow, GetType());
        }

        protected void LoadRecord(DataRow aDataRow, Type typeToBeReflected)
        {
            if (aDataRow == null) { return; }

            TypeAccessor setMember = TypeAccessor.Create(typeToBeReflected);

            foreach (DataColumn aDataColumn in aDataRow.Table.Columns)
            {
                if (aDataColumn != null)
                {
                    string columnName = aDataColumn.ColumnName;

                    if (!columnName.IIsNullOrEmpty())
                    {
                        try
                        {
                            object currentValue = aDataRow[aDataColumn];

                            // DBNull (a NULL column of a database row) leaves the member as it is.
                            if (currentValue == DBNull.Value) { continue; }

                            string currentString = currentValue.IToString();

                            // This applies whatever the cell's type: a bit cell's true arrives as
                            // "True" and becomes true, and "-1" also becomes true.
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
                            // A config file's row holds text only: a number member takes the text
                            // converted (AuthenticationMode "14"); text that is no number is skipped below.
                            else if (currentValue is string)
                            {
                                Type memberType = MemberType(setMember, columnName);
                                // MemberType unwraps Nullable<T>, so for an int? member the text
                                // "14" converts to int 14. A string member, or a type that is not
                                // IConvertible, keeps the text.
                                if (memberType != null && memberType != typeof(string) && typeof(IConvertible).IsAssignableFrom(memberType))
                                {
                                    // Text such as "abc" for an int member throws FormatException,
                                    // which the general catch logs; the member is then left unset.
                                    currentValue = Convert.ChangeType(currentString, memberType, System.Globalization.CultureInfo.InvariantCulture);
                                }
                            }

                            // Non-string values are assigned as they are; one that does not fit
                            // the member's type throws and is logged by the general catch.
                            setMember[this, columnName] = currentValue;
                        }
                        catch (ArgumentOutOfRangeException)
                        {
                            // FastMember's indexer throws ArgumentOutOfRangeException for a name
                            // with no member, so extra columns produce only a debug entry.
                            _log.DebugFormat("Member '{0}' not found whilst reading record {1}. Skipping.", columnName, GetType().Name);
                        }
                        catch (Exception ex)
                        {
                            StringBuilder sbLogEntry = new StringBuilder();
                            sbLogEntry.AppendLine();
                            sbLogEntry.AppendLine("\t\t Message Title : {0}".IFormat("Unknown error whilst reading config file record propname: '{0}'. Skipping.".IFormat(columnName)));
                            sbLogEntry.AppendLine("\t\t Message : {0}".IFormat(ex.Message));
                            sbLogEntry.AppendLine("\t\t Stack Trace : {0}".IFormat(ex.StackTrace));
                            // Logged at error level with message and stack trace; the loop then
                            // continues with the next column.
                            _log.Error(sbLogEntry.ToString());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Linear, case-sensitive search by exact name. It returns T for a Nullable&lt;T&gt; member
        /// so that conversion targets T, and null when no member matches.
        /// </summary>
        private static Type MemberType(TypeAccessor accessor, string name)
        {
            foreach (Member member in accessor.GetMembers())
            {
                if (member.Name == name) { return Nullable.GetUnderlyingType(member.Type) ?? member.Type; }
            }
            return null;
        }
    }
}
