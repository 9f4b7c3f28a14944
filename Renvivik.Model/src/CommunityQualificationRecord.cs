/*
 * Holds one qualification entry as settable properties on RenvivikBaseRecord, with no logic of its
 * own.
 */
using System;

namespace Renvivik.Model
{
    public class CommunityQualificationRecord : RenvivikBaseRecord
    {
        public int QualificationSeq { get; set; }

        public string QualificationCode { get; set; }

        public string QualificationLevel { get; set; }

        public string RegistrationCode { get; set; }

        public string Description { get; set; }

        public string Comment { get; set; }

        public DateTime? AttainedDate { get; set; }

        public string Major1 { get; set; }

        public string Major2 { get; set; }

        public string Minor1 { get; set; }

        public string Minor2 { get; set; }

        /// <summary>
        /// This year and AttainedDate are both nullable, so either can be left empty regardless of
        /// the other, and nothing here ties them together.
        /// </summary>
        public int? ExpectedAttainmentYear { get; set; }

        public string TrainingProvider { get; set; }
    }
}
