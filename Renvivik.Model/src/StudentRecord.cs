/*
 * Wraps a student data row: once the base constructor has run, ID is read from the row's StudentID
 * column, and the remaining properties are plain settable values.
 */
using System.Data;
using System;

namespace Renvivik.Model {

    [Serializable()]
    public class StudentRecord : RenvivikBaseRecord {
        #region Get Set

        public StudentRecord(DataRow aDataRow) : base(aDataRow) {
            // Convert.ToInt32 throws on a DBNull value, and the indexer throws when the row has no
            // StudentID column.
            ID = Convert.ToInt32(aDataRow["StudentID"]);
        }

        public int ID { get; set; }

        public int YearLevel { get; set; }

        public string Given { get; set; }

        public string Surname { get; set; }

        public string NameExternal { get; set; }

        public string CFP { get; set; }

        public int CFPDisplayYear { get; set; }

        #endregion
    }
}
