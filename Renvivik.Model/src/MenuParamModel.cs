/*
 * Carries the parameters for a menu query: current page, logged-in and selected user IDs, editor,
 * attribute-loading and all-pages flags, and which result shape to return. Every property is a
 * plain get and set over its private field, with no checks or side effects.
 */
namespace Renvivik.Model
{
    public class MenuParamModel
    {
        public enum ReutrnDataTypes
        {
            DataTable=0,
            DataSet =1,
            Both = 2
        }
        /// <summary>
        /// Has no initializer, so it stays null until set despite its non-nullable type.
        /// </summary>
        public string CurrentPageName { get; set; }
        private int _loggedinUserID;
        private int _SelectedUserID;
        /// <summary>
        /// This is the only field with an initializer, so a new instance has SelectedEnabledFlag
        /// true while the other flags start false.
        /// </summary>
        private bool _SelectedEnabledFlag=true;
        private bool _MenuEditorFlag;
        private bool _LoadAttributeFlag;
        private ReutrnDataTypes _dType;
        private bool _GetAllPagesFlag;

        public int loggedinUserID
        {
            get
            {
                return _loggedinUserID;
            }

            set
            {
                _loggedinUserID = value;
            }
        }

        public int SelectedUserID
        {
            get
            {
                return _SelectedUserID;
            }

            set
            {
                _SelectedUserID = value;
            }
        }

        public bool SelectedEnabledFlag
        {
            get
            {
                return _SelectedEnabledFlag;
            }

            set
            {
                _SelectedEnabledFlag = value;
            }
        }

        public bool MenuEditorFlag
        {
            get
            {
                return _MenuEditorFlag;
            }

            set
            {
                _MenuEditorFlag = value;
            }
        }

        public bool LoadAttributeFlag
        {
            get
            {
                return _LoadAttributeFlag;
            }

            set
            {
                _LoadAttributeFlag = value;
            }
        }

        /// <summary>
        /// Defaults to DataTable, value 0, because _dType has no initializer.
        /// </summary>
        public ReutrnDataTypes dType
        {
            get
            {
                return _dType;
            }

            set
            {
                _dType = value;
            }
        }

        public bool GetAllPagesFlag
        {
            get
            {
                return _GetAllPagesFlag;
            }

            set
            {
                _GetAllPagesFlag = value;
            }
        }
    }
}
