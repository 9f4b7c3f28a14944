namespace Renvivik.Common.PelnoVio
{
    public static class PelnoVioEnums
    {
        #region StudentAjaxActions
        /// <summary>
        /// The numeric values may be sent from client script, so existing numbers should not be
        /// reassigned.
        /// </summary>
        public enum StudentAjaxActions
        {
            DeleteStudentFromClass = 0
        }
        #endregion StudentAjaxActions

        #region SysAjaxActions
        public enum SysAjaxActions
        {
            SetConfigurationKeyValue = 0,
            GetConstituencies = 1,
            GetConstits = 2,
            GetCommunity = 3,
            /// <summary>
            /// Values 0 to 4 identify the action requested by an AJAX call; adding members at the
            /// end keeps current values unchanged.
            /// </summary>
            SetSSRSSShowGraphSession = 4
        }
        #endregion SysAjaxActions

        #region LookupAjaxActions
        public enum LookupAjaxActions
        {
            GetDataSet = 0,
            LoadFromDb = 1
        }
        #endregion LookupAjaxActions

        #region TagActions
        public enum TagActions
        {
            Tag = 0,        // To tag a record
            Untag = 1,      // To untag a record
            Get = 2         // To get a record collection
        }
        #endregion TagActions

        /// <summary>
        /// DoNotShow is 0, so a field that was never set means photos are hidden.
        /// </summary>
        public enum ShowPhotosModeEnum
        {
            DoNotShow = 0,
            ShowLargePhotos = 1,
            ShowToolTipPhotos = 2
        }

        #region UseResultsFast
        public enum UseResultsFast
        {
            /// <summary>
            /// Original is 0, so an unset value selects the original results path.
            /// </summary>
            Original = 0,
            FastOnly = 1,
            Both = 2,
            Auto = 3
        }
        #endregion UseResultsFast
        #region PrintStudentReportsAjaxActions
        /// <summary>
        /// Actions to PrintStudentReports
        /// </summary>
        public enum PrintStudentReportsAjaxActions
        {
            PrintReport = 0,       //Print a single student report
            PreviewReport = 1,     //Preview a single student report
            ArchiveReport = 2,     //Archive a single student report
            ArchiveAllReports = 3, //Archive all student report
            ProcessAllStudents = 4 //Process all student
        }
        #endregion PrintStudentReportsAjaxActions

        #region AllStudentsViewModeEnum
        public enum AllStudentsViewModeEnum
        {
            Class = 0,
            Assessment = 1,
            Markbook = 2
        }
        #endregion
        
        #region CommentTypeEnum
        /// <summary>
        /// ClassComment includes topic comments, while ClassCommentOnly excludes them.
        /// </summary>
        public enum CommentTypeEnum
        {
                /// <summary>
                /// Topic comment
                /// </summary>
                TopicComment = 0,
                /// <summary>
                /// Class comment and topic comment 
                /// </summary>
                ClassComment = 1,
                /// <summary>
                /// Class comment only
                /// </summary>
                ClassCommentOnly = 2,
        }

        #endregion
    }
}
