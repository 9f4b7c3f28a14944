/*
 * Holds one skill entry on RenvivikBaseRecord; both dates are nullable, so a missing date stays
 * null.
 */
using System;

namespace Renvivik.Model
{
    public class CommunitySkillRecord : RenvivikBaseRecord
    {
        public int SkillSeq { get; set; }

        public string SkillCode { get; set; }

        public string SkillLevel { get; set; }

        public string Comment { get; set; }

        public DateTime? ExpiryDate { get; set; }

        public DateTime? AttainedDate { get; set; }
    }
}
