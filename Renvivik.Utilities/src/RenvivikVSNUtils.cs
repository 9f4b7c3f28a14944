using System;
using Renvivik.Extensions; // Requires ref to Renvivik.Extensions dll

namespace Renvivik.Utilities
{
    public static class RenvivikVSNUtils
    {
        #region Public static methods

        /// <summary>
        /// Takes the number as text so that leading zeros count towards the required nine
        /// characters.
        /// </summary>
        public static bool Validate(string vsnToValidate)
        {
            // Both the nine-character length and a successful parse are required. TryParse returns
            // false for null, so valAsInt is only used when the parse succeeded.
            var parseResult = Int32.TryParse(vsnToValidate, out int valAsInt);
            if (vsnToValidate.IIsNullOrEmpty() || vsnToValidate.Length != 9 || !parseResult)
            {
                return false;
            }

            // Validate it
            return Validate(valAsInt);
        }

        /// <summary>
        /// Validates a vsn using the modulus 11 algorithm
        /// </summary>
        /// <param name="vsn">The VSN to test</param>
        /// <returns>TRUE if the number passes modulus 11</returns>
        public static bool Validate(int vsnToValidate)
        {
            // Weighted sum of the nine digits, starting at the leftmost
            return ((vsnToValidate / 100000000) % 10 +
                         (vsnToValidate / 10000000) % 10 * 4 +
                         (vsnToValidate / 1000000) % 10 * 3 +
                         (vsnToValidate / 100000) % 10 * 7 +
                         (vsnToValidate / 10000) % 10 * 5 +
                         (vsnToValidate / 1000) % 10 * 8 +
                         (vsnToValidate / 100) % 10 * 6 +
                         (vsnToValidate / 10) % 10 * 9 +
                         (vsnToValidate / 1) % 10 * 10) % 11 == 0;
        }

        #endregion // Public static methods
    }
}
