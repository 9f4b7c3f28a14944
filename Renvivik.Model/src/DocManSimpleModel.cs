using System;

namespace Renvivik.Model
{
    /// <summary>
    /// Mini DocMan Model
    /// </summary>
    public class DocManSimpleModel
    {
        ///<summary>DocMan ID</summary>
        public int? ID { get; set; }

        /// <summary>
        /// Nullable so a document can exist without a student.
        /// </summary>
        public int? StudentID { get; set; }

        public int? RelatedSeq { get; set; }

        ///<summary>Description</summary>
        public string Description { get; set; }

        ///<summary>ClassificationCode</summary>
        public string ClassificationCode { get; set; }

        ///<summary>DocumentCreatedByID</summary>
        public int? DocumentCreatedByID { get; set; }

        ///<summary>DocumentCreatedDate</summary>
        public DateTime? DocumentCreatedDate { get; set; }

        ///<summary>DocumentModifiedByID</summary>
        public int? DocumentModifiedByID { get; set; }

        ///<summary>DocumentModifiedDate</summary>
        public DateTime? DocumentModifiedDate { get; set; }

        ///<summary>SourcePath</summary>
        public string SourcePath { get; set; }

        ///<summary>ModuleName</summary>
        public string ModuleName { get; set; }

        ///<summary>SourceCode</summary>
        public string SourceCode { get; set; }

        ///<summary>SourceReference</summary>
        public string SourceReference { get; set; }

        ///<summary>
        ///LuDocManDocumentsType.Code
        ///</summary>
        public string DocumentType { get; set; }

        ///<summary>SourceDate</summary>
        public DateTime SourceDate { get; set; }

        ///<summary>SynDatabase\SchoolCode \ SchoolCode / SchoolCode</summary>
        public string SynDatabaseCode { get; set; }

        ///<summary>
        ///True/False Is the Document Updated, if file is a word document,
        ///have the nodes been updated
        ///</summary>
        public bool IsFileUpdatedFlag { get; set; }

        ///<summary>Document</summary>
        public byte[] Document { get; set; }

        /// <summary>
        /// Not nullable, so zero stands in when no import application is linked.
        /// </summary>
        public int OnlineImportApplicationsSeq { get; set; }
    }

    /// <summary>
    /// File attached to an online import submission.
    /// </summary>
    public class DocAttachModel
    {
        public int Seq { get; set; }
        public string Description { get; set; }
        public string FileName { get; set; }
        public int OnlineImportSubmissionsSeq { get; set; }
        public string Type { get; set; }
        public DateTime CreatedDate { get; set; }
    }
}
