/*
 * Holds one program of a file type: codes, menu and description text, up to three class levels
 * each given as a description and code, and label texts.
 */
namespace Renvivik.Model
{
    public class SpsFileTypeProgram
    {
        public int SortOrder { get; set; }
        public string FileTypeProgramCode { get; set; }
        public string Code { get; set; }
        public string MenuText { get; set; }
        public string Description { get; set; }
        public string Level1ClassDescription { get; set; }
        public string Level2ClassDescription { get; set; }
        public string Level3ClassDescription { get; set; }
        /// <summary>
        /// Each level code pairs by number, 1 to 3, with the level description above it.
        /// </summary>
        public string Level1ClassCode { get; set; }
        public string Level2ClassCode { get; set; }
        public string Level3ClassCode { get; set; }
        public string SemesterText { get; set; }
        public string LearningAreaText { get; set; }
        public string AssessmentCodeText { get; set; }
    }
}
