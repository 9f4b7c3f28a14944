/*
 * Extensions for a table's rows: presence checks, a dictionary keyed by one column, enumeration,
 * one dictionary per row, joined column values, template filling and bulk removal. IAny is the
 * guard used by IAsEnumerable and IAsDictionaries. Row dictionaries and templates are handled by
 * the DataRow helpers in DataRowX.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Renvivik.Extensions
{
    public static class DataRowCollectionX
    {
        public static bool IAny(this DataRowCollection rows)
        {
            if (rows == null)
            {
                return false;


            }

            return rows.Count > 0;

        }
        /// <summary>
        /// Stops at the first row the predicate accepts. A null predicate gives false instead of
        /// throwing.
        /// </summary>
        public static bool IAny(this DataRowCollection rows, Predicate<DataRow> predicate)
        {
            if (rows == null)
            {

                return false;


            }

            if (predicate == null)
            {

                return false;


            }

            var acc = false;

            foreach (DataRow row in rows)
            {
                acc = predicate(row);

                if (acc)
                {
                    return acc;

                }

            }



            return false;


        }

        /// <summary>
        /// Returns null, not an empty dictionary, for null or empty rows or a null converter.
        /// Field&lt;TKey&gt; reads each key with a cast, so a wrong TKey throws
        /// InvalidCastException. A repeated key makes Add throw ArgumentException.
        /// </summary>
        public static Dictionary<TKey, TValue> IAsDictionary<TKey, TValue>(this DataRowCollection rows, string keyColumnName, Func<DataRow, TValue> onConvertRow)
        {
            if (rows == null)
            {
                return null;


            }

            if (rows.Count < 1)
            {
                return null;


            }

            if (onConvertRow == null)
            {
                return null;


            }


            var result = new Dictionary<TKey, TValue>();

            foreach (DataRow row in rows)
            {
                result.Add(row.Field<TKey>(keyColumnName), onConvertRow(row));


            }

            return result;

        }
        public static IEnumerable<DataRow> IAsEnumerable(this DataRowCollection rows)
        {

            if (!rows.IAny())
            {
                yield break;


            }

            foreach (DataRow item in rows)
            {
                yield return item;


            }
        }

        /// <summary>
        /// Returns null when there are no rows. Otherwise it returns a lazy sequence that builds a
        /// fresh name-to-value dictionary per row each time it is enumerated.
        /// </summary>
        public static IEnumerable<IDictionary<string, object>> IAsDictionaries(this DataRowCollection rows)
        {
            if (!rows.IAny())
            {
                return null;


            }

            return rows.IAsEnumerable().Select(r =>
            {
                return r.IToDictionary();

            });


        }
        public static string IToCsv(this DataRowCollection drows, string aColumnName)
        {
            return drows.IToCsv(aColumnName, ",");
        }
        public static string IToCsv(this DataRowCollection drows, string aColumnName, string aSeparator)
        {
            // ToString on a DBNull cell gives an empty string, so a missing value still takes its
            // place in the list.
            var tmp = from DataRow dr in drows
                      select dr[aColumnName].ToString();


            var collOutput = tmp.ToList();

            return collOutput.IJoinString(aSeparator, "{0}");




        }

        /// <summary>
        /// Produces one string per row, in row order, each from DataRow.IApplyTemplate.
        /// </summary>
        public static List<string> IApplyTemplate(this DataRowCollection drows, string aTemplate)
        {
            var result = new List<string>();

            foreach (DataRow dr in drows)
            {
                result.Add(dr.IApplyTemplate(aTemplate));

            }
            return result;


        }

        public static void IRemove(this DataRowCollection drows, IEnumerable<DataRow> aRowsToDelete)
        {

            if (aRowsToDelete == null)
            {

                return;


            }

            // Count() reads the whole sequence once just for this check.
            if (aRowsToDelete.Count() < 1)
            {

                return;


            }

            // ToList takes a snapshot first. A lazy query over these same rows is read in full
            // before any row is removed, so the collection isn't changed while that query is being
            // enumerated.
            foreach (var row in aRowsToDelete.ToList())
            {
                drows.Remove(row);


            }

        }
    }
}
