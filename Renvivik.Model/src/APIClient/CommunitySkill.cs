/*
 * Records one skill code and level with a comment and optional attained and expiry dates.
 */
using System;
using Renvivik.Attributes;

namespace Renvivik.Model.APIClient
{
    public class CommunitySkill
    {
        public string SkillCode { get; set; }

        public string SkillLevel { get; set; }

        public string Comment { get; set; }

        public DateTime? AttainedDate { get; set; }

        public DateTime? ExpiryDate { get; set; }
    }
}
