/*
 * Identifies an event by its integer sequence and string code.
 */
using Renvivik.Attributes;

namespace Renvivik.Model.APIClient
{
    public class Event
    {
        public int EventSeq { get; set; }
        
        public string Code { get; set; }
    }
}
