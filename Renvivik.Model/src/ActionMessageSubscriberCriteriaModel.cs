/*
 * Carries filter values for querying action messages as settable properties, with no validation or
 * defaults.
 */
using System;
using Renvivik.Common;
using Renvivik.Interface;

namespace Renvivik.Model
{
    public class ActionMessageSubscriberCriteriaModel
    {
        public string DataSetType { get; set; }

        public int ID { get; set; }

        /// <summary>
        /// ActionedFlag is a string, while InfoFlag, TaskFlag and AlertFlag are bools.
        /// </summary>
        public string ActionedFlag { get; set; }

        public bool InfoFlag { get; set; }

        public bool TaskFlag { get; set; }

        public bool AlertFlag { get; set; }

        public string Summary { get; set; }

        public string Originator { get; set; }

        /// <summary>
        /// Each of the four date bounds is nullable, so any one can be left null while the others
        /// are set.
        /// </summary>
        public DateTime? CreatedFrom { get; set; }

        public DateTime? CreatedTo { get; set; }

        public DateTime? ActionFrom { get; set; }

        public DateTime? ActionedTo { get; set; }

        public string MessageTypeCode { get; set; }

        public string Description { get; set; }

        public bool OriginatedByMeFlag { get; set; }
    }
}
