/*
 * External test row.
 */
using System;

namespace Renvivik.Model
{
    public class TExternalTests
    {
        /// <summary>
        /// Every setter is private, and no shown member assigns them.
        /// </summary>
        public int ExternalTestsSeq { get; private set; }
        public int ExternalTestTypeSeq { get; private set; }
        public DateTime? ExternalTestDate { get; private set; }
        public int? DefaultExternalTestLevelSeq { get; private set; }
        public string ExternalTestDescription { get; private set; }
        public bool ActiveFlag { get; private set; }
    }
}
