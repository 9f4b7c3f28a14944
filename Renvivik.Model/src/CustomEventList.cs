using System;
using System.ComponentModel;

namespace Renvivik.Model
{
    #region Used by EventController
    [Serializable]
    public class CustomEventList : BindingList<CustomEvent>
    {
        /// <summary>
        /// Each Add raises its own ListChanged event while RaiseListChangedEvents is on, so bound
        /// controls update once per event.
        /// </summary>
        public void AddRange(CustomEventList events)
        {
            // Adds a new item to the end of the collection.
            foreach (CustomEvent evt in events)
            {
                Add(evt);
            }
        }

        /// <summary>
        /// Get the index using the eventId.
        /// </summary>
        /// <param name="eventId"></param>
        /// <returns>Index of event, -1 if not found</returns>
        public int GetEventIndex(object eventId)
        {
            // A linear scan from the start, so the first matching Id wins.
            for (int i = 0; i < Count; i++)
            {
                if (object.Equals(this[i].Id, eventId))
                    return i;
            }

            return -1;
        }
    }
    #endregion

}
