/*
 * Extensions for a table's column collection: enumerating columns, checking and finding names,
 * removing columns, lowercasing names and listing names. IGetColumnNames goes through
 * IAsEnumerable, which yields nothing for a null or empty collection. Callers therefore get an
 * empty sequence rather than null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Renvivik.Extensions
{
    public static class DataColumnCollectionX
    {
        public static IEnumerable<DataColumn> IAsEnumerable(this DataColumnCollection dataColumnCollection)
        {
            if (dataColumnCollection == null)
            {
                yield break;


            }


            if (dataColumnCollection.Count < 1)
            {
                yield break;


            }
            foreach (DataColumn item in dataColumnCollection)
            {
                yield return item;


            }
        }

        /// <summary>
        /// True only when every name is present. An empty name list gives true, because Aggregate
        /// starts from true. A null collection gives false.
        /// </summary>
        public static bool IContains(this DataColumnCollection adcc, params string[] columnNames)
        {

            if (adcc == null)
            {

                return false;


            }


            return columnNames.Aggregate(true, (ac, colName) =>
            {
                return ac && adcc.Contains(colName);


            });

        }

        /// <summary>
        /// A string array, or a list of separate arguments, binds to this overload. It removes each
        /// name without checking, so an absent name makes Remove throw ArgumentException. A List or
        /// another sequence binds to the overload below, which skips absent names.
        /// </summary>
        public static void IRemove(this DataColumnCollection adcc, params string[] columnNamesToRemove)
        {
            foreach (string colName in columnNamesToRemove)
            {
                adcc.Remove(colName);


            }
        }

        public static void IRemove(this DataColumnCollection adcc, IEnumerable<string> columnNamesToRemove)
        {
            if (adcc == null || adcc.Count < 1)
            {
                return;


            }

            // A null list becomes an empty one, so nothing is removed.
            columnNamesToRemove = (columnNamesToRemove ?? Enumerable.Empty<string>());


            foreach (string colName in columnNamesToRemove)
            {
                if (adcc.Contains(colName))
                {
                    adcc.Remove(colName);


                }

            }


        }

        /// <summary>
        /// ToLower uses the current culture. Renaming a column to a name another column already has
        /// throws DuplicateNameException.
        /// </summary>
        public static void INameToLower(this DataColumnCollection adcc)
        {

            foreach (DataColumn c in adcc)
            {
                c.ColumnName = c.ColumnName.ToLower();


            }

        }
        public static IEnumerable<string> IGetColumnNames(this DataColumnCollection dataColumnCollection)
        {
            return dataColumnCollection.IAsEnumerable().IGetColumnNames();

        }
        /// <summary>
        /// The projection is lazy, so names are read only when the result is enumerated.
        /// </summary>
        public static IEnumerable<string> IGetColumnNames(this IEnumerable<DataColumn> dataColumns)
        {
            return dataColumns.Select(dc =>
            {
                return dc.ColumnName;


            });

        }

        /// <summary>
        /// Returns the first argument, in argument order, that names an existing column; ("Id",
        /// "Key") on a table that has only Key returns "Key". An empty string means nothing matched
        /// or the input was null or empty.
        /// </summary>
        public static string IFindColumn(this DataColumnCollection dcc, params string[] columnNamesToFind)
        {

            if (dcc == null)
            {

                return "";


            }

            if (dcc.Count < 1)
            {

                return "";


            }

            if (columnNamesToFind == null)
            {

                return "";


            }

            if (columnNamesToFind.Length < 1)
            {

                return "";


            }


            foreach (string colName in columnNamesToFind)
            {
                if (dcc.Contains(colName))
                {

                    return colName;


                }
            }


            return "";




        }



    }
}
