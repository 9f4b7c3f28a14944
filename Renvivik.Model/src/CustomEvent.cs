using System;

namespace Renvivik.Model
{
    /// <summary>
    /// An event of a calendar (EventController): its id, what and when.
    /// </summary>
    [Serializable]
    public class CustomEvent
    {
        public object Id { get; set; }
        public string Subject { get; set; }
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
    }
}
