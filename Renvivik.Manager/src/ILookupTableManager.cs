/*
 * Declares one lookup method returning event consent types as a DataTable, filtered by two flags.
 */
using System.Data;

namespace Renvivik.Manager
{
    public interface ILookupTableManager
    {
        #region Event Consents

        DataTable GetEventConsentTypes(bool showOverallConsentFlag, bool activeOnlyFlag);

        #endregion
    }
}
