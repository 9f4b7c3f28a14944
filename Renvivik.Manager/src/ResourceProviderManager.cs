/*
 * Wraps localisation resources: one method reads a value through the ASP.NET global resource
 * lookup, and the others fetch, add, update or delete stored resources by passing straight through
 * to DataAccessManager.
 */
using System.Data;
using System.Web;
using Renvivik.Database;
using Renvivik.Extensions;
using Renvivik.Model;

namespace Renvivik.Manager
{
  [System.Serializable]
  public static class ResourceProviderManager
  {
    public static string GetResource(string code)
    {
      // The looked-up object goes through the IToString extension, so callers get a string rather
      // than the raw resource object.
      return HttpContext.GetGlobalResourceObject(string.Empty, code).IToString();
    }

    public static DataTable GetQUATAVIOResources(bool showASPXCodesFlag = true)
    {
      return DataAccessManager.GetLocalisationResources(string.Empty, showASPXCodesFlag);
    }

    public static void DeleteQUATAVIOResource(string code, string culture)
    {
      DataAccessManager.DeleteLocalisationResource(code, culture);
    }

    public static void UpdateQUATAVIOResource(LocalisationResourceModel newDetails, LocalisationResourceModel existing)
    {
      DataAccessManager.UpdateLocalisationResource(newDetails, existing);
    }

    public static void AddQUATAVIOResource(LocalisationResourceModel newDetails)
    {
      // The model is unpacked into separate arguments in the order code, value, culture, comment.
      DataAccessManager.AddLocalisationResource(newDetails.Code, newDetails.Value, newDetails.Culture, newDetails.Comment);
    }
  }
}
