/*
 * Describes one lookup table: its name, its key columns in KeyCsv, and four flags for select,
 * insert, update and delete.
 */
namespace Renvivik.Model
{
    /// <summary>
    /// Model type for SpsLookupTables table
    /// </summary>
    public class SpsLookupTables
    {
        public string Name { get; set; }
        public string KeyCsv { get; set; }
        public bool SelectFlag { get; set; }
        public bool InsertFlag { get; set; }
        public bool UpdateFlag { get; set; }
        public bool DeleteFlag { get; set; }
    }
}
