/*
 * Extensions for DataTable. They cover row and column presence checks, single-value and row
 * lookups, and mapping rows to typed objects with FastMember or reflection. They also remove
 * duplicates and convert tables to XML, JSON and CSV, or deserialize a typed object from XML. Many
 * share the guards IAny, IGotRows, IGotColumns and IIsAssigned and rely on the column,
 * row-collection and row extensions in this namespace. IToXML and IRemoveDuplicateRows change the
 * table they are given, while the JSON overloads that filter columns work on a copy.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.Serialization;

using FastMember;

using log4net;

using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Renvivik.Extensions
{
    public static class DataTableX
    {

        static readonly ILog m_logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public static string IGetFirstValue(this DataTable dt, string columnName)
        {

            if (!dt.IAny())
            {
                return string.Empty;

            }


            // Reads through IGetVal, so an empty table, a missing column or a value that isn't a
            // string all give "". A DBNull cell gives null.
            return dt.Rows[0].IGetVal(columnName, string.Empty);


        }

        public static DataTable IDistinctRows(this DataTable dt)
        {



            if (dt == null || dt.Rows == null || dt.Rows.Count < 1)
            {
                return dt;


            }

            // ToTable(true, all columns) returns a new table with one row for each distinct
            // combination of all column values, following the view's current sort and filter. Null
            // or empty input is returned as it is, not copied.
            return dt.DefaultView.ToTable(true, dt.IGetColumnNames().ToArray());

        }
        public static bool IIsValidIndex(this DataTable dt, int index)
        {
            if (!dt.IGotRows())
            {
                return false;

            }

            if (index < 0)
            {
                return false;

            }
            // The same as 0 <= index < row count: with 3 rows, 2 is valid and 3 isn't.
            return dt.Rows.Count >= index + 1;


        }

        public static IEnumerable<TRow> IGetRows<TRow>(this DataTable dt) where TRow : new()
        {

            if (!dt.IAny())
            {

                return Enumerable.Empty<TRow>();

            }


            // Builds one TRow per row through a TypeAccessor and sets each member that is named
            // like a column. A column named "tabindex" (any case) goes through IToInt, and "value"
            // goes through IToString with "" passed in. Other cells are assigned as they are, and
            // any failure skips only that column. The rows are copied into an array before
            // mapping.
            var tAccessor = TypeAccessor.Create(typeof(TRow));

            var colNames = dt.Columns.IGetColumnNames().ToArray();



            var result = dt.Rows.IAsEnumerable().ToArray().ISelect(dr =>
            {
                var thisRow = colNames.Aggregate(new TRow(), (ac, colName) =>
                {
                    try
                    {

                        if (colName.Equals("tabindex", StringComparison.OrdinalIgnoreCase))
                        {
                            tAccessor[ac, colName] = dr[colName].IToInt();

                            return ac;

                        }

                        if (colName.Equals("value", StringComparison.OrdinalIgnoreCase))
                        {
                            tAccessor[ac, colName] = dr[colName].IToString(string.Empty);

                            return ac;


                        }

                        tAccessor[ac, colName] = dr[colName];

                    }
                    catch
                    {

                    }

                    return ac;




                });


                return thisRow;

            });



            return result ?? Enumerable.Empty<TRow>();



        }

        public static bool IAny(this DataTable dt)
        {
            // AsEnumerable().Any() is true only when at least one row exists.
            return dt != null && dt.Rows != null && dt.AsEnumerable().Any();
        }


        public static IEnumerable<string> IGetColumnNames(this DataTable aDt)
        {
            // A null table gives null, while a table with no columns gives an empty sequence.
            if (aDt == null)
            {
                return null;


            }


            return aDt.Columns.IAsEnumerable().ISelect(c =>
            {
                return c.ColumnName;


            });





        }
        public static IEnumerable<KeyValuePair<string, Type>> IGetColumnTypes(this DataTable dt)
        {
            if (dt == null)
            {
                return null;


            }

            return dt.Columns.IAsEnumerable().ISelect(c =>
            {
                return new KeyValuePair<string, Type>(c.ColumnName, c.DataType);

            });






        }


        /// <summary>
        /// The same search as IFindColumn but without null guards. The first argument that names a
        /// column wins, and "" means none did.
        /// </summary>
        public static string IGetCol(this DataTable aDt, params string[] aCols)
        {
            foreach (string col in aCols)
            {
                if (aDt.Columns.Contains(col))
                {
                    return col;
                }
            }

            return "";
        }

        public static string IToXML(this DataTable aDt, string rootName)
        {
            if (aDt == null)
            {
                return "";


            }

            // Throws when both the table name and rootName are empty. When only the table name is
            // empty, rootName becomes the caller's TableName and stays set.
            if (aDt.TableName.IIsNullOrEmpty() && rootName.IIsNullOrEmpty())
            {
                throw new Exception("IToXML > Data table's table name is empty and rootname is empty.");
            }

            if (aDt.TableName.IIsNullOrEmpty())
            {
                aDt.TableName = rootName;

            }

            var tmpStringBuilder = new StringBuilder();
            using (StringWriter sw = new StringWriter(tmpStringBuilder))
            {

                foreach (DataColumn col in aDt.Columns)
                {
                    // Setting every column to Attribute writes each row as one element named after
                    // the table, with the values as attributes. The change stays on the caller's
                    // columns after the call.
                    col.ColumnMapping = MappingType.Attribute;
                }

                aDt.WriteXml(sw, XmlWriteMode.IgnoreSchema);

                return tmpStringBuilder.ToString();
            }
        }



        public static T1 ILookup<T1, T2>(this DataTable aDt, string aLookupColumnName, T2 aLookupValue, string aResultColumnName, T1 defaultValue)
        {
            try
            {

                // Any failure returns defaultValue: no matching row, a missing column or a cell
                // that can't be read as T1.
                var r = aDt.ILookup<T2>(aLookupColumnName, aLookupValue);


                return r.Field<T1>(aResultColumnName);

            }
            catch
            {
                return defaultValue;

            }

        }

        public static IEnumerable<TResult> ILookupRows<TKey, TResult>(this DataTable dt, string keyColumnName, TKey keyValue, string resultColumnName)
        {

            // Returns null when there are no rows or either column is missing. Otherwise it
            // returns every result value from rows whose key equals keyValue, or an empty sequence
            // when none match. The whole table is grouped again on each call.
            if (!dt.Rows.IAny())
            {
                return null;


            }

            if (!dt.Columns.IContains(keyColumnName, resultColumnName))
            {
                return null;


            }

            return dt.AsEnumerable().ToLookup(r1 => r1.Field<TKey>(keyColumnName), r2 => r2.Field<TResult>(resultColumnName))[keyValue];

        }

        public static T1 ILookup<T1, T2>(this DataTable aDt, string aLookupColumnName, T2 aLookupValue, string aResultColumnName)
        {
            // There is no fallback here, so when no row matches or the cell can't be read as T1,
            // the exception reaches the caller.
            var r = aDt.ILookup<T2>(aLookupColumnName, aLookupValue);

            return r.Field<T1>(aResultColumnName);

        }


        /// <summary>
        /// Returns null if nothing matches; a DBNull key cell makes Field return null for reference
        /// types and that row does not match.
        /// </summary>
        public static DataRow ILookup<TKey>(this DataTable aDt, string aLookupColumnName, TKey aLookupValue)
        {


            // Scans linearly in row order and returns the first match. For a non-nullable value
            // type TKey, a DBNull key makes Field throw, which ends the scan with an exception.
            return aDt.AsEnumerable().FirstOrDefault(s =>
            {

                return EqualityComparer<TKey>.Default.Equals(s.Field<TKey>(aLookupColumnName), aLookupValue);

            });

        }
        public static IEnumerable<DataRow> ILookupRows<TKey>(this DataTable dt, string keyColumnName, TKey lookupValue)
        {
            if (dt == null)
            {
                return null;


            }

            if (!dt.Columns.Contains(keyColumnName))
            {
                return null;
            }

            // Keys are the raw boxed cells compared with object Equals, so the lookup value must
            // have the column's exact type. An Int32 column searched with 5L, a long, matches
            // nothing. No match gives an empty sequence.
            return dt.AsEnumerable().ToLookup(r => r[keyColumnName])[lookupValue];


        }

        public static string IToJSON(this DataTable aDt)
        {
            if (aDt == null)
            {
                return "";


            }

            // Clone copies only the schema, so each DateTime column's DateTimeMode is set to Local
            // before any rows are imported into the copy.
            var dtTmp = aDt.Clone();

            var dtHasDate = false;

            foreach (DataColumn column in dtTmp.Columns)
            {
                if (column.DataType.ToString() == "System.DateTime")
                {
                    dtHasDate = true;
                    column.DateTimeMode = DataSetDateTime.Local;
                }
            }

            if (dtHasDate)
            {
                foreach (DataRow row in aDt.Rows)
                {
                    dtTmp.ImportRow(row);
                }
                aDt.Dispose();
            }
            else
            {
                // With no date columns the clone is discarded and the original table is serialized
                // directly.
                dtTmp.Dispose();
                dtTmp = aDt;
            }

            // Dates are written in ISO 8601 form with milliseconds, and "K" adds the time zone
            // offset.
            return JsonConvert.SerializeObject(dtTmp, new IsoDateTimeConverter { DateTimeFormat = "yyyy-MM-dd\\THH:mm:ss.fffK" });
        }

        /// <summary>
        /// A single string argument binds to this overload, not the params one below, so
        /// dt.IToJSON("Id") removes Id rather than keeping only Id. It works on a copy, and a name
        /// that isn't a column makes Columns.Remove throw.
        /// </summary>
        public static string IToJSON(this DataTable aDtSource, string excludeColumnCsv)
        {
            using (var dt = aDtSource.Copy())
            {
                foreach (var col in excludeColumnCsv.IFromCsv())
                {
                    dt.Columns.Remove(col);


                }

                return dt.IToJSON();

            }
        }

        /// <summary>
        /// Keeps only the named columns, matching names exactly, case included, with array
        /// Contains. It works on a copy. The names are copied into a list first because columns are
        /// removed inside the loop.
        /// </summary>
        public static string IToJSON(this DataTable aDtSource, params string[] onlyIncludeColumns)
        {

            using (var dt = aDtSource.Copy())
            {
                var l = new List<string>(dt.IGetColumnNames());

                foreach (var c in l)
                {
                    if (!onlyIncludeColumns.Contains(c))
                    {

                        dt.Columns.Remove(c);


                    }
                }

                return dt.IToJSON();

            }
        }

        public static string IToCSV(this DataTable dataTable, string dataColumnName)
        {
            var sb = new StringBuilder();

            for (var index = 0; index < dataTable.Rows.Count; index++)
            {
                DataRow dr = dataTable.Rows[index];
                // Values are joined with "," and are neither quoted nor escaped; a DBNull cell
                // adds nothing between the commas.
                sb.Append(dr[dataColumnName]);

                // Add "," after each value except for the last one
                if (index < dataTable.Rows.Count - 1)
                {
                    sb.Append(",");
                }
            }

            return sb.ToString();
        }

        public static bool IIsAssigned(this DataTable aDt)
        {
            return aDt != null;

        }

        public static bool IGotRows(this DataTable aDt)
        {
            return aDt.IIsAssigned() && aDt.Rows != null && aDt.Rows.Count > 0;

        }





        public static bool IGotColumns(this DataTable dt)
        {
            return dt.IIsAssigned() && dt.Columns != null && dt.Columns.Count > 0;


        }

        public static bool IGotColumnsAll(this DataTable dt, IEnumerable<string> columnNames)
        {

            // Null or empty names give true whenever the table has at least one column.
            columnNames = columnNames ?? Enumerable.Empty<string>();


            return dt.IIsAssigned() && dt.Columns != null && dt.Columns.Count > 0 && columnNames.All(cn => dt.Columns.Contains(cn));
        }

        public static bool IGotColumn(this DataTable dt, string columnName)
        {
            return dt.IGotColumns() && dt.Columns.Contains(columnName);


        }


        /// <summary>
        /// Keeps the first row for each value of colNameToSearch and removes the later ones, so
        /// keys 1,2,1,3 leave the rows with 1, 2 and 3. Hashtable uses object Equals, so all DBNull
        /// cells count as a single key. Rows are removed only after the loop so the row collection
        /// isn't changed while it is enumerated. It changes and returns the same table.
        /// </summary>
        public static DataTable IRemoveDuplicateRows(this DataTable dt, string colNameToSearch)
        {

            var hash = new Hashtable();
            var arrayRowsToRemove = new ArrayList();

            foreach (DataRow dr in dt.Rows)
            {
                if (hash.Contains(dr[colNameToSearch]))
                {
                    arrayRowsToRemove.Add(dr);

                }
                else
                {
                    hash.Add(dr[colNameToSearch], string.Empty);


                }


            }


            foreach (DataRow item in arrayRowsToRemove)
            {
                dt.Rows.Remove(item);


            }


            return dt;


        }

        public static DataTable IClone(this DataTable original)
        {
            // Clone copies only the schema; ImportRow then copies each row with its values and
            // RowState.
            var result = original.Clone();


            for (var i = 0; i < original.Rows.Count; i++)
            {
                result.ImportRow(original.Rows[i]);


            }

            return result;

        }


        /// <summary>
        /// Builds one T per row by reflection, setting every public property whose name matches a
        /// column through Convert.ChangeType. A property that fails, because of a missing column,
        /// DBNull or a value that won't convert, keeps its default. The method returns null if
        /// anything outside the per-property try fails.
        /// </summary>
        public static List<T> ToList<T>(this DataTable table) where T : class, new()
        {
            try
            {
                var list = new List<T>();

                foreach (var row in table.AsEnumerable())
                {
                    var obj = new T();

                    var t = obj.GetType();

                    foreach (var pInfo in t.GetProperties())
                    {
                        try
                        {
                            var current = t.GetProperty(pInfo.Name);
                            current.SetValue(obj, Convert.ChangeType(row[pInfo.Name], current.PropertyType), null);
                        }
                        catch
                        {
                        }
                    }

                    list.Add(obj);
                }
                return list;
            }
            catch
            {
                return null;
            }
        }

        public static T IToXML<T>(this DataTable aDt, XmlRootAttribute xmlRootAttribute = null)
        {
            if (aDt == null || !aDt.IGotRows())
            {
                return default(T);
            }

            var xmlString = "";

            foreach (var r in aDt.AsEnumerable())
            {
                // Joins the first column of every row into one string, so XML spread over several
                // rows is read as one document. The result is deserialized into T, with
                // xmlRootAttribute overriding the root element when given.
                xmlString += r[0];

            }

            if (xmlString.Trim().IIsNullOrEmpty())
            {
                return default(T);
            }


            var serializer = new XmlSerializer(typeof(T), xmlRootAttribute);
            using (var ms = new MemoryStream(Encoding.UTF8.GetBytes(xmlString)))
            {

                try
                {
                    return (T)serializer.Deserialize(ms);



                }
                catch (InvalidOperationException ex)
                {
                    // XmlSerializer wraps parse errors in InvalidOperationException and puts the
                    // detail in InnerException. That message is thrown again as a
                    // NotImplementedException; otherwise the original exception is rethrown.
                    if (!ex.InnerException.Message.IIsNullOrEmpty())
                    {

                        throw new NotImplementedException(ex.InnerException.Message.IToString(ex.Message));
                    }

                    throw;



                }

            }


        }



    }
}
