/*
 * Holds the state for importing student results from Excel: class and period parameters, the
 * uploaded and mapping tables, mapping errors and a save callback. Sessions live in the static
 * ExcelImport.Session dictionary, keyed by string, so any thread in the process can reach the same
 * import.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using Renvivik.Common.PelnoVio;

namespace Renvivik.Model
{
    public class StuResultsExcelImportModel
    {
        public string FileType;
        public int FileSemester;
        public int FileYear;
        public string ClassCampus;
        public string ClassCode;
        public int SubjectClassesSeq;
        public DateTime OriginalRetrievedDate;
        public PelnoVioEnums.AllStudentsViewModeEnum ViewMode;
        /// <summary>
        /// This is the only field with a non-default start; the rest begin at zero, null or the
        /// enum's default value.
        /// </summary>
        public bool UseTopicCommentFlag = true;
    }

    public class TExcelErrorItem
    {
        public DataRow ExcelRow;
        public DataRow MapRow;
    }
    public class TExcelError
    {
        public bool DisregardError;
        public IEnumerable<TExcelErrorItem> ExcelMapErrorList;
    }

    public static class ExcelImport
    {
        /// <summary>
        /// ConcurrentDictionary allows access from several threads, and entries stay for the life
        /// of the process unless something removes them.
        /// </summary>
        public static readonly ConcurrentDictionary<string, StuResultsExcelImportSessionModel> Session
            = new ConcurrentDictionary<string, StuResultsExcelImportSessionModel>();
               

    }

    public class StuResultsExcelImportSessionModel
    {
        public int? FetchedTick { get; set; }

        /// <summary>
        /// Handle subsequent use,
        /// called when all processing have been done
        /// Data validation also done
        /// </summary>
        public System.Action<TExcelError, System.Func<System.Data.DataRow, int>> OnSaveResultsAlreadyValidated { get; set; }

        public string ExcelFileName { get; set; }

        readonly StuResultsExcelImportModel _resultsParam = new StuResultsExcelImportModel();
        /// <summary>
        /// The setter discards its value, so each session keeps the parameters object it was
        /// created with and callers change that object's fields instead.
        /// </summary>
        public StuResultsExcelImportModel ResultsParam { get => _resultsParam; set { } }
        public DataTable Mapping { get; set; }
        public DataTable UploadedXls { get; set; }
        public DataTable MappingErrorDataTableSession { get; set; }
        public string MappingErrorJSONData { get; set; }
    }
}
