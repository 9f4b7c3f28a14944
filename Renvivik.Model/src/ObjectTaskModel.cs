/*
 * Plain task record, with no behaviour.
 */
using System;

namespace Renvivik.Model
{
    public class ObjectTaskModel
    {
        public int ObjectTaskSeqSeq { get; set; }

        /// <summary>
        /// ObjectNumber, both dates and AllocatedToID are nullable. InitiatedByID is not nullable
        /// and defaults to 0.
        /// </summary>
        public int? ObjectNumber { get; set; }
        
        public DateTime? OpenedDate { get; set; }
        
        public DateTime? ClosedDate { get; set; }
        
        public int InitiatedByID { get; set; }
        
        public int? AllocatedToID { get; set; }
        
        public string StatusCode { get; set; }
        
        public string SeverityCode { get; set; }

        public string LevelCode { get; set; }
        
        public string Subject { get; set; }
        
        public string Description { get; set; }
        
        public string ObjectTaskType { get; set; }
    }
}
