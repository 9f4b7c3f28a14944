/*
 * Keeps the member currently selected in the session, with a separate member per page while on a
 * client maintenance page. MemberModel wraps a member ID, and MemberManager stores it in session
 * cache under the key built by cacheKey. The parameterless getter only reads that cache and
 * otherwise returns an uncached empty model. The overload taking an ID creates or updates the
 * cached model and writes it back, so a selection persists only after that overload has run.
 */
using System;
using System.Data;

using Renvivik.Extensions;
using Renvivik.Model;
using Renvivik.Database;
using System.Web;
using Renvivik.Utilities;

namespace Renvivik.Manager
{
    public class MemberModel
    {
        #region Private Members
        private Int32 _memberID;
        private string _memberName = string.Empty;
        private bool _isViewableFlag;
        private DataRow _memberDR;
        #endregion
                    
        #region Constructors
        public MemberModel()
        {
            _memberID = 0;
            _memberName = string.Empty;
            _isViewableFlag = false;
            _memberDR = null;
        }
        /// <summary>
        /// A null ID leaves the model at 0; any value, including 0, goes through SetMember.
        /// </summary>
        public MemberModel(Int32? memberID)
        {
            _memberID = 0;
            if (memberID.HasValue)
                SetMember(memberID.IToInt(0));
            _memberName = string.Empty;
            _isViewableFlag = false;
            _memberDR = null;
        }
        #endregion
        #region Model Properties
        public Int32 MemberID
        {
            get { return _memberID; }
        }
        public string MemberName
        {   get { return _memberName; }
        }
        public bool IsViewableFlag
        {
            get { return _isViewableFlag; }
        }
        public DataRow MemberData
        {
            get { return _memberDR; }
        }
        /// <summary>
        /// True once a non-zero ID is set; both the default constructor and new MemberModel(0)
        /// report false.
        /// </summary>
        public bool IsModelValidFlag
        {
            get { return (MemberID != 0); }
        }
        #endregion
        #region MemberModel Methods
        public void SetMember(Int32 memberID)
        {
            _memberID = memberID;
        }
        #endregion
    }

    public static class MemberManager
    {
        /// <summary>
        /// Other pages share one key; on a client maintenance page the page enum is appended after
        /// an underscore, so each such page caches its own member.
        /// </summary>
        public static string cacheKey{
		    get
		    {
			    string cachekey = CacheManager.GenerateSessionKey("MemberManager", "GetCurrentMemberModel", "Current");
			    string extendCachekey = string.Empty;
			    if(VisualManager.IsClientMaint())
				    extendCachekey = "_" + VisualManager.CurrentMaintPageEnum().IToString("");
                return "{0}{1}".IFormat(cachekey, extendCachekey);
            }
        }

        public static MemberModel CurrentMember
        {
            get 
            { 
                return GetCurrentMemberModel();
            }
        }

        /// <summary>
        /// Gets the CurrentMemberMemberModel.  No updates
        /// </summary>
        public static MemberModel GetCurrentMemberModel()
        {
            MemberModel mm = (MemberModel)CacheManager.Get(cacheKey);
            if (mm == null)
            {
                // This fallback is not cached, so later calls rebuild it until the ID overload
                // stores a model.
                mm = new MemberModel(0);
            }
            return mm;
        }


        /// <summary>
        /// Gets the CurrentMemberMemberModel or sets  
        /// </summary>
        public static MemberModel GetCurrentMemberModel(int updateMemberID)
        {
            MemberModel mm = (MemberModel)CacheManager.Get(cacheKey);
            // With ID 5 cached, calling with 7 updates the same instance to 7 and stores it again;
            // calling with 5 returns the cached model without writing.
            if (mm == null || mm.MemberID != updateMemberID)
            {
                if (mm == null)   // nothing to update for us... constructor
                {
                    mm = new MemberModel(updateMemberID);
                }
                else
                {
                    mm.SetMember(updateMemberID);
                }
                CacheManager.Add(cacheKey, mm, CacheScope.Session);
            }
            return mm;
        }
        
    }
}
