/*
 * Bulk add and remove helpers for WebForms attribute collections and for any ICollection, plus
 * loading a file's lines into a string collection through IAdd. A null target or source makes each
 * method return without doing anything.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;

namespace Renvivik.Extensions
{
    public static class CollectionX
    {

        public static void IBulkAdd(this AttributeCollection attributes, IEnumerable<KeyValuePair<string, string>> toAdd)
        {

            if (attributes == null)
            {
                return;

            }


            // An empty source returns early, the same as a null one.
            if (!toAdd.IAny())
            {
                return;

            }



            foreach (var item in toAdd)
            {
                attributes[item.Key] = item.Value;

            }



        }

        /// <summary>
        /// Without onAlreadyExists every item is added, duplicates included. With it, an item
        /// already present goes to the callback and is not added. Presence is checked with the
        /// given comparer, or the default one when comparer is null. A read-only collection is
        /// skipped without an error.
        /// </summary>
        public static void IAdd<T>(this ICollection<T> col, IEnumerable<T> toAddList, Action<ICollection<T>, T> onAlreadyExists = null, IEqualityComparer<T> comparer = null)
        {
            if (col == null) { return; }
            if (toAddList == null) { return; }
            if (col.IsReadOnly) { return; }

            foreach (var item in toAddList)
            {
                if (onAlreadyExists != null && col.Contains(item, comparer))
                {
                    onAlreadyExists.Invoke(col, item);


                }
                else
                {
                    col.Add(item);


                }


            }
        }

        /// <summary>
        /// Remove takes out one matching occurrence per listed item; items that aren't present are
        /// ignored.
        /// </summary>
        public static void IRemove<T>(this ICollection<T> col, IEnumerable<T> toRemoveList)
        { if (col == null) { return; }

            if (toRemoveList == null) { return; }

            foreach (var item in toRemoveList)
            {
                col.Remove(item);

            }
        }

        public static void ILoadFromFile(this ICollection<string> aList, string aFilename, bool aClearListFirst)
        {
            if (aList == null) { return; }
            if (!File.Exists(aFilename)) { return; }
            // The list is cleared only when asked; otherwise the file's lines are added after the
            // existing entries, one entry per line.
            if (aList.Count > 0 & aClearListFirst) { aList.Clear(); }

            aList.IAdd(File.ReadAllLines(aFilename));

        }
    }
}
