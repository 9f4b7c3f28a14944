/*
 * Describes one qualification held by a community member. It is identified by QualificationSeq
 * together with an ID, and holds a code, level, registration code, up to two majors and two
 * minors, and a training provider.
 */
using System;
using Renvivik.Attributes;

namespace Renvivik.Model.APIClient
{
    public class CommunityQualification
    {
        public int QualificationSeq { get; set; }

        public int ID { get; set; }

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
        /// This is a short year number, not a date, and it reads as 0 when unset.
        /// </summary>
        public short ExpectedAttainmentYear { get; set; }

        public string TrainingProvider { get; set; }
    }
}
