using Renvivik.Extensions;
using System;
using System.Data;
using System.Web;

namespace Renvivik.Manager
{
    /// <summary>
    /// Keeps one maintenance model per session and per maint page, because every cache key includes
    /// the current maint page, so switching pages never reuses another page's model.
    /// </summary>
    public static class MaintManager
	{
        public static Model.MaintModel MaintModel
        {
            get
            {
                return GetModel<Model.MaintModel>();
            }
        }

        /// <summary>
        /// Gets the Maint Details using subjectClassesSeq for the CO curricular maint
        /// </summary>
        public static Model.SportsCoCurricularMaintModel GetSportsMaintModel(int subjectClassesSeq)
        {
            Model.SportsCoCurricularMaintModel smm = new Model.SportsCoCurricularMaintModel();

            int seq = subjectClassesSeq;
            // -999 counts as a real selection alongside positive values; zero or any other
            // negative means nothing was chosen, for example after a page reload, so the last
            // sequence stored in the session is used instead.
            if (seq != -999 && seq <= 0)
            {
                // Get last SubjectClassesSeq as selected by user (seq is null due to page reload, so no visit to MaintSelect page)
                object objSeq = CacheManager.Get(GetCurrentSeqCacheKey);
                // If the session holds no earlier sequence, seq keeps its zero or negative value
                // and the method returns a new, empty model.
                if (objSeq != null)
                    seq = objSeq.IToInt();
            }
            else
                CacheManager.Add(GetCurrentSeqCacheKey, seq, CacheScope.Session);

            if (seq == -999 || seq > 0)
                smm = GetModel<Model.SportsCoCurricularMaintModel>(seq);

            return smm;
        }

        public static void UpdateCache(Model.MaintModel mm)
        {
            CacheManager.Add(GetCacheKey, mm, CacheScope.Session);
        }
        public static void UpdateCache(Model.SportsCoCurricularMaintModel smm)
        {
            // Stores the current sequence and the model keyed by that sequence, so that
            // GetSportsMaintModel can find this model again after a reload.
            CacheManager.Add(GetCurrentSeqCacheKey, smm.SeqOrID, CacheScope.Session);
            CacheManager.Add(GetCacheSeqKey(smm.SeqOrID), smm, CacheScope.Session);
        }
        #region Setters

        /// <summary>
        /// Always replaces the session model for the current page with a new one, discarding
        /// whatever was cached before.
        /// </summary>
        public static void Set(int seqOrID, string code, string description)
        {
            Model.MaintModel mm = new Model.MaintModel();
            mm.Set(seqOrID, code, description);
            CacheManager.Add(GetCacheKey, mm, CacheScope.Session);
        }

        #endregion


        /// <summary>
        /// Gets the current MaintModel or sets it based on what maint page we are on using SessionContext.CurrentMaintPage property
        /// </summary>
        public static Model.MaintModel GetCurrentMaintModel(int updateMaintID)
        {
            Model.MaintModel mm = (Model.MaintModel)CacheManager.Get(GetCacheKey);

            // Reloads only when there is no cached model or it belongs to another event; a
            // matching ID returns the cached model untouched.
            if (mm == null || mm.SeqOrID != updateMaintID)
            {
                if (mm == null)
                    mm = GetModel<Model.MaintModel>();

                // The event details from the database overwrite the model, so the model reflects
                // the requested ID only if that event exists; with no rows the model keeps its old
                // values and is still cached.
                DataTable dt = EventsManager.GetEventDetails(updateMaintID);
                // The following check ensures if the user is trying to hijack the querystring, the model returned will be the one they should be getting
                if (dt != null && dt.IGotRows())
                    mm.Set(dt.Rows[0]["EventsSeq"].IToInt(), dt.Rows[0]["EventCode"].IToString(), dt.Rows[0]["Description"].IToString());
                UpdateCache(mm);
            }

            return mm;
        }

        #region Private Members
        private static string GetCacheKey
        {
            get { return CacheManager.GenerateSessionKey("MaintManager", "MaintModel", "Current", VisualManager.CurrentMaintPageEnum().IToString()); }
        }
        private static string GetCurrentSeqCacheKey
        {
            get { return CacheManager.GenerateSessionKey("MaintManager", "MaintModel", "CurrentSeq", VisualManager.CurrentMaintPageEnum().IToString()); }
        }
        private static string GetCacheSeqKey(int seq)
        {
            return CacheManager.GenerateSessionKey("MaintManager", "MaintModel", "Current", string.Format("{0}_{1}", VisualManager.CurrentMaintPageEnum().IToString(), seq));
        }

        private static T GetModel<T>()
        {
            return GetModel<T>(0);
        }
        /// <summary>
        /// On the sports co-curricular page the cache is looked up by sequence, and elsewhere by
        /// the single page key; on a miss a new model of that page's type is created, so T must
        /// match the current page or the cast fails.
        /// </summary>
        private static T GetModel<T>(int seq)
        {
            Object obj = null;

            VisualManager.MaintPageTypeEnum pageType = VisualManager.CurrentMaintPageEnum();
            // For CO Curricular Maint, override the default instantiate
            if (pageType == VisualManager.MaintPageTypeEnum.SportsCoCurricularMaint)
            {
                obj = CacheManager.Get<T>(GetCacheSeqKey(seq));
                if (obj == null)
                    obj = new Model.SportsCoCurricularMaintModel();
            }
            else
            { 
                obj = CacheManager.Get<T>(GetCacheKey);
                if (obj == null)
                    obj = new Model.MaintModel();
            }
            return (T)obj;
        }
        #endregion
    }
}
