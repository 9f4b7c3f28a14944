/*
 * Wraps the static LookupTableManager call in an ILookupTableManager instance, so callers can
 * depend on the interface.
 */
using Renvivik.Interface;
using System.Data;

namespace Renvivik.Manager
{
  public class LookupTableManagerInstance : ILookupTableManager
  {
    public DataTable GetEventConsentTypes(bool showOverallConsentFlag, bool activeOnlyFlag)
    {
      // Passes both flags through unchanged and returns the static method's table as is.
      return LookupTableManager.GetEventConsentTypes(showOverallConsentFlag, activeOnlyFlag);
    }
  }
}
