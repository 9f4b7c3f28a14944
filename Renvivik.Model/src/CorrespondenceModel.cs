/*
 * Holds filter values for a correspondence query as properties. DateFrom and DateTo are nullable,
 * so either one can be left unset.
 */
using System;
using Renvivik.Common;

namespace Renvivik.Model
{
    /// <summary>
    /// Item model for SpCorrespondence stored procedure
    /// </summary>
    public class CorrespondenceModel
    {
        public string Type { get; set; }
        /// <summary>
        /// CommunityID and SenderID wrap private fields with plain get and set, so they behave like
        /// auto-properties and start at 0.
        /// </summary>
        private int _CommunityID;
        public int CommunityID
        {
            get { return _CommunityID; }
            set { _CommunityID = value; }
        }
        public DateTime? DateFrom { get; set; }
        public DateTime? DateTo { get; set; }
        public string Subject { get; set; }
        public string Content { get; set; }
        public string Module { get; set; }
        private int _SenderID;
        public int SenderID
        {
            get { return _SenderID; }
            set { _SenderID = value; }
        }
        public string ClassificationCode { get; set; }
        public bool IncludeLivesWithFlag { get; set; }
    }
}
