/*
 * Maps destination field names to columns of a DataTable that must have an ID column, then reads
 * single values through those mappings. Callers build the map with AddMapping or AutoAddMapping
 * and then call GetValue, which finds the row whose key column equals the given ID and returns its
 * mapped source column.
 */
using System.Collections.Generic;
using System.Data;
using System;
using System.Linq;
using Renvivik.Extensions;

namespace Renvivik.Model
{
    public class DataTableMappingModel
    {
        /// <summary>
        /// Keyed by destination name, with the source column as the value. It is created on the
        /// first AddMapping call, so GetValue expects at least one call before it.
        /// </summary>
        Dictionary<string, string> mappingList;
        public DataTable SourceDt { get; set; }

        public DataTableMappingModel(DataTable sourceDt)
        {
            // Both checks run before SourceDt is assigned; GetValue(int, string) and CurrentRow
            // rely on the ID column checked here.
            if (sourceDt == null)
            {
                throw new Exception("sourceDt must not be null !");
            }

            if (!sourceDt.IGetColumnNames().Contains("ID"))
            {
                throw new Exception("Data table does not contain ID !");
            }

            SourceDt = sourceDt;
        }

        public void AddMapping(string sourceName, string destName)
        {
            // The dictionary is created even when the column check below rejects the mapping, so
            // any single call makes GetValue usable.
            if (mappingList == null)
            {
                mappingList = new Dictionary<string, string>();
            }

            // sourceName Field Not Found in SourceDt
            if (!SourceDt.IGetColumnNames().Any(s => s == sourceName))
            {
                return;
            }

            // Add throws on a repeated destName, so mapping the same destination twice fails,
            // including through AutoAddMapping after AddMapping.
            mappingList.Add(destName, sourceName);
        }

        public void AutoAddMapping(IEnumerable<string> aDestNames, Action<IEnumerable<string>> aDoneMapping)
        {
            // Just in case there's any thing not intinally mapped    
            var aMatchingNames = aDestNames.Intersect(SourceDt.IGetColumnNames(), StringComparer.CurrentCultureIgnoreCase);
            // Intersect compares ignoring case, so a dest name "surname" matches a column
            // "Surname". The loop then takes the column's own spelling, giving the mapping
            // "surname" to "Surname", which passes AddMapping's check.
            foreach (var aFieldName in aMatchingNames)
            {
                AddMapping(SourceDt.IGetColumnNames().First(s => StringComparer.CurrentCultureIgnoreCase.Equals(s, aFieldName)), aFieldName);
            }

            if (aDoneMapping is object)
            {
                // Reports dest names with no mapping key, compared exactly; if nothing was ever
                // mapped, mappingList is null and every name is reported. The sequence is lazy and
                // is evaluated only when the callback enumerates it.
                var aNotMatchingDestNames = aDestNames.Where(s => mappingList == null || mappingList.Keys.Contains(s) == false);
                aDoneMapping(aNotMatchingDestNames);
            }
        }

        public object GetValue(int aID, string destName)
            => GetValue("ID", aID, destName);


        public double ID { get; set; }


        public DataRow CurrentRow
            => SourceDt.ILookup(nameof(ID), ID);

        public object GetValue(string aIDFieldName, int aID, string destName)
        {
            if (destName.IIsNullOrEmpty(true))
            {
                return null;
            }

            if (!mappingList.Keys.Contains(destName))
            {
                return null;
            }

            if (!SourceDt.IGetColumnNames().Contains(aIDFieldName))
            {
                return null;
            }

            var curSourceName = mappingList[destName];
            return SourceDt.ILookup<object, int>(aIDFieldName, aID, curSourceName);
        }
    }
}
