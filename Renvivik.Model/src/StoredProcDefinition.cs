/*
 * Case-insensitive set of stored procedure names with a last-touched time. ClearListWhenNeeded
 * empties the set once more than one hour has passed since the last Touch.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace Renvivik.Model
{
    public class StoredProcDefinition
    {
        /// <summary>
        /// Lazy creates the set once on first access. The comparer ignores case under the current
        /// culture.
        /// </summary>
        private readonly Lazy<HashSet<string>> m_StoredProcs = new Lazy<HashSet<string>>(() =>  { return new HashSet<string>(StringComparer.CurrentCultureIgnoreCase); });

        /// <summary>
        /// Ticks of the last Touch, read and written through Interlocked so the 64-bit value is
        /// never torn.
        /// </summary>
        private long m_UpdatedOn;

        public long TouchedOn
        {
            get { return Interlocked.Read(ref m_UpdatedOn); }
            private set { Interlocked.Exchange(ref m_UpdatedOn, value); }
        }

        public void Touch()
        {
            TouchedOn = DateTime.Now.Ticks;
        }

        private bool IsExpiredFlag
        {
            // TouchedOn starts at 0, so the set counts as expired until Touch is first called.
            get { return (TouchedOn + TimeSpan.FromHours(1).Ticks) < DateTime.Now.Ticks; }
        }

        public HashSet<string> StoredProcs
        {
            get
            {
                return m_StoredProcs.Value;
            } 
        }

        public void ClearListWhenNeeded()
        {
            // Example: touched at T and checked at T plus 61 minutes, the set is cleared. Clearing
            // does not reset TouchedOn, so every later check clears again until the next Touch.
            if (IsExpiredFlag)
            {
                StoredProcs.Clear();
            }
        }
    }
}
