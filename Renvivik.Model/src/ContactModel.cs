/*
 * Builds a read-only snapshot of one contact from a DataRow. The constructor reads each column
 * once into private fields, and the properties expose them through getters only, so values never
 * change after construction. Most columns pass through conversion extensions that take a fallback
 * argument, while three are cast directly. After loading, the four student flags decide
 * MemberType: each true flag is folded in, and when none is true the type is
 * CommunityMemberOnlyFlag, the same case IsCommunityOnlyFlag reports.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using Renvivik.Common;
using Renvivik.Extensions;
using static Renvivik.Common.SynComPort.PortalGlobal;

namespace Renvivik.Model
{
    public class ContactModel
    {
        /// <summary>
        /// Every column named here must exist in the row's table. DataRow's string indexer throws
        /// ArgumentException for an unknown column name, whatever fallback is passed to the
        /// extension.
        /// </summary>
        public ContactModel(DataRow dr)
        {
            // The -1 fallback matches the field initialisers below.
            this._communityID = dr["CommunityID"].ITo<int>(-1);
            this._SpouseID = dr["SpouseID"].ITo<int>(-1);
            this._StudentID = dr["StudentID"].ITo<int>(-1);
            this._YearLevel = dr["YearLevel"].ITo<int>(-1);
            this._CFPDisplayYear = dr["CFPDisplayYear"].ITo<int>(-1);
            this._NameExternal = dr["NameExternal"].IToString();
            // Read from the Given1 column.
            this._Given = dr["Given1"].IToString();
            this._Surname = dr["Surname"].IToString();
            this._StudentCampus = dr["StudentCampus"].ITo<string>(string.Empty);
            this._CFP = dr["CFP"].ITo<string>(string.Empty);
            this._isStudentFlag = dr["StudentFlag"].IToBool(false);
            this._isPastStudentFlag = dr["PastStudentFlag"].IToBool(false);
            this._isFutureStudentFlag = dr["FutureStudentFlag"].IToBool(false);
            this._isStudentContactFlag = dr["StudentContactFlag"].IToBool(false);            
            // These are direct unboxing casts, as is the PortalApprovalFlag line. Each column must
            // hold a non-null value of exactly that type, or InvalidCastException is thrown and
            // the object is not built.
            this._currentFileYearStudent = (int)dr["CurrentFileYearStudent"];
            this._currentFileSemesterStudent = (int)dr["CurrentFileSemesterStudent"];
            _portalApprovalFlag = (bool)dr["PortalApprovalFlag"];
            this._reportsFlag = dr["ReportsFlag"].IToBool(false);
            this._mailFlag = dr["NormalMailFlag"].IToBool(false);

            // Each flag is keyed by its field name so the switch below can pick the matching
            // member type. Only entries whose value is true pass the filter.
            var flagResults = new Dictionary<string, bool>
                              {
                                  {"_isStudentFlag", _isStudentFlag},
                                  {"_isPastStudentFlag", _isPastStudentFlag},
                                  {"_isFutureStudentFlag", _isFutureStudentFlag},
                                  {"_isStudentContactFlag", _isStudentContactFlag}
                              };
            // Where is lazy, so Count() and the foreach each run the filter again over the four
            // entries.
            var result = flagResults.Where(c => c.Value);


            // For example, with StudentFlag and PastStudentFlag true there are two matches. The
            // loop applies IInclude with Student and then with PastStudent to _MemberType,
            // starting from the enum's default value.
            if (result.Count() > 0)
            {
                            foreach(KeyValuePair<string, bool> t in result){
                                switch (t.Key)
                                {
                                    case "_isStudentFlag":
                                        _MemberType = _MemberType.IInclude(CommunityMemberTypes.Student);
                                        break;
                                    case "_isPastStudentFlag":
                                        _MemberType = _MemberType.IInclude(CommunityMemberTypes.PastStudent);
                                        break;
                                    case "_isFutureStudentFlag":
                                        _MemberType = _MemberType.IInclude(CommunityMemberTypes.FutureStudent);
                                        break;
                                    case "_isStudentContactFlag":
                                        _MemberType = _MemberType.IInclude(CommunityMemberTypes.StudentContact);
                                        break;
                                    default:
                                        _MemberType = CommunityMemberTypes.CommunityMemberOnlyFlag;
                                        break;
                                }        
                            }
            }
            else
            {
                // Reached only when all four flags are false, the same condition that
                // IsCommunityOnlyFlag tests.
                _MemberType = CommunityMemberTypes.CommunityMemberOnlyFlag;
            }
        }

        #region Fields

        /// <summary>
        /// The constructor assigns every field in this region, so these initial values are never
        /// seen through the getters.
        /// </summary>
        private int _communityID = -1;
        public int CommunityID
        {
            get { return _communityID; }
        }

        private bool _reportsFlag = false;
        public bool reportsFlag
        {
            get { return _reportsFlag; }
        }

        private bool _mailFlag = false;
        /// <summary>
        /// Filled from the NormalMailFlag column.
        /// </summary>
        public bool mailFlag
        {
            get { return _mailFlag; }
        }


        private int _SpouseID = -1;
        public int SpouseID
        {
            get { return _SpouseID; }
        }

        private int _StudentID = -1;
        public int StudentID
        {
            get { return _StudentID; }
        }

        private int _YearLevel = -1;
        public int YearLevel
        {
            get { return _YearLevel; }
        }

        /// <summary>
        /// Has no initialiser, so it holds the enum's default until the constructor assigns to it
        /// or folds flags into it.
        /// </summary>
        private CommunityMemberTypes _MemberType;
        public CommunityMemberTypes MemberType
        {
            get { return _MemberType; }
        }

        private int _CFPDisplayYear = -1;
        public int CFPDisplayYear
        {
            get { return _CFPDisplayYear; }
        }

        private string _Given = string.Empty;
        public string Given
        {
            get { return _Given; }
        }

        private string _Surname = string.Empty;
        public string Surname
        {
            get { return _Surname; }
        }

        private string _NameExternal = string.Empty;
        public string NameExternal
        {
            get { return _NameExternal; }
        }

        private string _StudentCampus = string.Empty;
        public string StudentCampus
        {
            get { return _StudentCampus; }
        }

        private string _CFP = string.Empty;
        public string CFP
        {
            get { return _CFP; }
        }
        private bool _isStudentFlag = false;
        public bool IsStudentFlag
        {
            get { return _isStudentFlag; }
        }
        private bool _isPastStudentFlag = false;
        public bool IsPastStudentFlag
        {
            get { return _isPastStudentFlag; }
        }
        private bool _isFutureStudentFlag = false;
        public bool IsFutureStudentFlag
        {
            get { return _isFutureStudentFlag; }
        }
        private bool _isStudentContactFlag = false;
        public bool IsStudentContactFlag
        {
            get { return _isStudentContactFlag; }
        }

        private int _currentFileYearStudent = 0;
        public int CurrentFileYearStudent
        {
            get { return _currentFileYearStudent; }
        }
        private int _currentFileSemesterStudent = 0;
        public int CurrentFileSemesterStudent
        {
            get { return _currentFileSemesterStudent; }
        }

        /// <summary>
        /// Recomputed on each read from the four flags rather than from MemberType. It is true only
        /// when every flag is false.
        /// </summary>
        public bool IsCommunityOnlyFlag
        {
            get { if (!IsStudentContactFlag && !IsPastStudentFlag && !IsFutureStudentFlag && !IsStudentFlag) return true; else return false; }
        }

        public bool PortalApprovalFlag
        {
            get { return _portalApprovalFlag; }            
        }
        /// <summary>
        /// Declared after its property, which C# allows. The constructor overwrites this false.
        /// </summary>
        private bool _portalApprovalFlag = false; 
        #endregion

    }
}
