/*
 * Holds the maximum size of a comment (lines, words, characters and width in millimetres) along
 * with font name, size, bold and italic, plus two GUID string constants.
 */
namespace Renvivik.Model {

    public class TSubjectAssessmentCommentMax {
        /// <summary>
        /// Public const strings are copied into every assembly that uses them, so a changed value
        /// takes effect there only after those assemblies are rebuilt.
        /// </summary>
        public const string __luReportCommentSessionGuid = "756E5A8F-6720-4A59-B01E-F5A6DCF40755";
        public const string __luReportTopicCommentSessionGuid = "19C1FE5A-8518-47A7-95B5-83243E4525A3";

        public TSubjectAssessmentCommentMax() { }

        #region Get Set
        public int Lines { get; set; }
        public int Words { get; set; }
        public int Chars { get; set; }
        public int WidthMM { get; set; }
        public string Font { get; set; }
        public int FontSize { get; set; }
        public bool Bold { get; set; }
        public bool Italic { get; set; }
        #endregion

    }

}
