/*
 * Extensions for a single DataRow. They map a row onto an object by column name with FastMember
 * and read a typed field with a fallback. They also fill templates or placeholder strings from the
 * row's values, list column names, build a dictionary and move a row up or down in its table.
 * IMoveUp and IMoveDown both hand off to IMove.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;

using FastMember;

namespace Renvivik.Extensions
{
    public static class DataRowX
    {
        /// <summary>
        /// Returns a new T even when there is no row or the table has no columns. Each column is
        /// copied to the member with the same name. A missing member or an incompatible type throws
        /// inside the try, and that column is skipped, so the object may be only partly filled.
        /// </summary>
        public static T IAsObjectOf<T>(this DataRow dr) where T : new()
        {

            T result = new T();

            if (dr == null)
            {
                return result;


            }

            if (dr.Table == null)
            {
                return result;


            }

            if (dr.Table.Columns == null)
            {

                return result;


            }

            if (dr.Table.Columns.Count < 1)
            {
                return result;


            }

            var oa = ObjectAccessor.Create(result);


            foreach (DataColumn item in dr.Table.Columns)
            {
                try
                {
                    var colName = item.ColumnName;

                    oa[colName] = dr[colName];



                }
                catch
                {

                }


            }



            return result;







        }

        /// <summary>
        /// Any exception from Field&lt;T&gt;, such as a missing column or a bad cast, returns
        /// defaultValue. A DBNull cell returns null for a reference or nullable T, not
        /// defaultValue; for other value types it throws, which also returns defaultValue.
        /// </summary>
        public static T IGetVal<T>(this DataRow dr, string aColName, T defaultValue)
        {
            try
            {
                return dr.Field<T>(aColName);

            }
            catch
            {
                return defaultValue;
            }

        }
        public static void IMoveUp(this DataRow dr)
        {
            dr.IMove(true);

        }

        public static void IMoveDown(this DataRow dr)
        {
            dr.IMove(false);

        }
        public static string IApplyTemplate(this DataRow dr, string aTemplate)
        {

            return dr.IToDictionary().IApplyTemplate(aTemplate);


        }

        /// <summary>
        /// Replaces each "{column}" placeholder with that column's value; format "Hi {name}" with
        /// name = "Ann" gives "Hi Ann". A custom colNameFormatter changes the shape of the
        /// placeholder. Replacements run in column order over the growing result, so text inserted
        /// for one column is also searched for later columns' placeholders.
        /// </summary>
        public static string IStringFormat(this DataRow dr, string format, Func<string, string> colNameFormatter = null)
        {

            if (dr == null)
            {
                return "";


            }


            if (format.IIsNullOrEmpty())
            {

                return "";


            }


            var cnf = (colNameFormatter ?? new Func<string, string>(cn =>
            {
                return "{" + cn + "}";


            }));


            var colNames = dr.IGetColumnNames();


            if (!colNames.IAny())
            {


                return "";

            }

            return colNames.Aggregate(format, (acc, cn) =>
            {
                return acc.IReplace(cnf(cn), dr[cn].IToString());

            });

        }

        public static IEnumerable<string> IGetColumnNames(this DataRow dr)
        {
            if (dr == null)
            {
                return null;


            }

            if (dr.Table == null)
            {

                return null;
            }



            if (dr.Table.Columns == null)
            {

                return null;
            }



            return dr.Table.IGetColumnNames();

        }

        /// <summary>
        /// Keys are column names and values are the raw cells, DBNull included. The row must belong
        /// to a table.
        /// </summary>
        public static IDictionary<string, object> IToDictionary(this DataRow dr)
        {
            return dr.Table.Columns.IAsEnumerable().ToDictionary(col => col.ColumnName, col => dr[col.ColumnName]);

        }


        public static void IMove(this DataRow dr, bool aUpFlag)
        {
            if (dr == null)
            {
                return;

            }
            if (dr.Table == null)
            {
                return;

            }

            if (dr.Table.Rows == null)
            {
                return;

            }

            var thisTable = dr.Table;
            // Moving the first row up, or the last row down, returns without changing anything.
            var pos = thisTable.Rows.IndexOf(dr);

            if (pos == 0 & aUpFlag)
            {
                return;
            }

            if (pos == thisTable.Rows.Count - 1 && !aUpFlag)
            {

                return;
            }


            // The row's values are copied into a new row, the original is removed, and the copy is
            // inserted. Removing first shifts the later rows down by one. Moving C up in A,B,C
            // removes it to leave A,B, then inserts at index 1 to give A,C,B.
            var newRow = thisTable.NewRow();
            newRow.ItemArray = dr.ItemArray;

            thisTable.Rows.Remove(dr);

            // Only the local variable changes. The caller's reference still points to the removed
            // row, which is no longer in the table.
            dr = newRow;

            thisTable.Rows.InsertAt(dr, pos + (aUpFlag ? -1 : 1));
        }




    }
}
