/*
 * Holds a workbook data model as a byte payload plus lists of tables and of relationships between
 * table columns. Clear empties all three. CopyFrom replaces them with another model's contents,
 * sharing the same byte array and the same table and relationship objects rather than duplicating
 * them.
 */
using System.Collections.Generic;

namespace DevExpress.XtraSpreadsheet.Model {
    public class DataModel {
        public byte[] Data { get; set; }
        public void Clear() {
            Data = null;
            Tables.Clear();
            Relationships.Clear();
        }
        public void CopyFrom(DataModel from) {
            // Only the array reference is assigned, so both models share one array.
            Data = from.Data;
            Tables.CopyFrom(from.Tables);
            Relationships.CopyFrom(from.Relationships);
        }
        public DataModelTableCollection Tables { get; } = new DataModelTableCollection();
        public DataModelRelationshipsCollection Relationships { get; } = new DataModelRelationshipsCollection();
    }
    public class DataModelTable {
        public DataModelTable(string id, string name, string connection) {
            Id = id;
            Name = name;
            Connection = connection;
        }
        public string Id { get; }
        public string Name { get; }
        public string Connection { get; }
    }
    public class DataModelTableCollection : List<DataModelTable> {
        /// <summary>
        /// Clears first, so copying replaces rather than appends; copying a collection into itself
        /// leaves it empty.
        /// </summary>
        public void CopyFrom(DataModelTableCollection from) {
            Clear();
            from.ForEach(Add);
        }
    }
    public class DataModelRelationship {
        public DataModelRelationship(string fromTable, string fromColumn, string toTable, string toColumn) {
            FromTable = fromTable;
            FromColumn = fromColumn;
            ToTable = toTable;
            ToColumn = toColumn;
        }
        public string FromTable { get; }
        public string FromColumn { get; }
        public string ToTable { get; }
        public string ToColumn { get; }
    }
    public class DataModelRelationshipsCollection : List<DataModelRelationship> {
        public void CopyFrom(DataModelRelationshipsCollection from) {
            Clear();
            from.ForEach(Add);
        }
    }
}
