/*
 * Receives report parameters posted by a client as public fields, all strings except one bool.
 * After deserialisation, a callback trims every public string field in place.
 */
using System.Linq;
using System.Runtime.Serialization;

namespace Renvivik.Model
{
    /// <summary>
    /// Report parameters posted from the client
    /// </summary>
    public class SynSSRSAjaxReportParameters
    {
        /// <summary>
        /// FileYear, StudentID and StaffID have no initialiser, so they stay null when absent,
        /// while the later string fields start empty.
        /// </summary>
        public string FileYear;
        public string StudentID;
        public string StaffID;
        public bool ExcludeClassSelection;
        public string SSRSReportExternal = "";
        public string SSRSReportInternal = "";
        public string Tutor = "";
        public string SubjectClassesSeq = "";
        public string ReportStyle = "";
        public string FileType = "";
        public string FileSemester = "";
        public string ClassCode = "";
        public string ClassCampus = "";
        public string PrintOverrideViewName = "";

        /// <summary>
        /// Trims all string fields once deserialised
        /// </summary>
        [OnDeserialized]
        internal void OnDeserializedMethod(StreamingContext context)
        {
            // Reflection matches public fields by type name, so any string field added later is
            // trimmed with no change here.
            foreach (var field in GetType().GetFields().Where(p => p.FieldType.FullName == "System.String"))
            {
                // A null field stays null through ?.Trim(), and " 7A " becomes "7A".
                var trimmed = (field.GetValue(this) as string)?.Trim();
                field.SetValue(this, trimmed);
            }
        }
    }
}
