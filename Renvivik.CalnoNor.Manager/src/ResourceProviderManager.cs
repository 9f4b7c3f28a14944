/*
 * Reads localised text strings and manages the stored localisation resources. GetResource looks up
 * one global resource by code from the current web application's resources and returns it as a
 * string via IToString. The remaining methods read, add, update and delete localisation resources
 * by passing their arguments straight to SynComPortDataAccessManager, with no validation or
 * caching in this class.
 */
namespace Renvivik.CalnoNor.Manager
{
	using System;
	using System.Data;
	using System.Web;
	using Database;
	using Extensions;
	using Renvivik.Common;
	using Renvivik.Interface;
	using Renvivik.Manager;
	using Model;

	[Serializable]
    public static class ResourceProviderManager
    {
        public static string GetResource(string code)
        {
            return HttpContext.GetGlobalResourceObject(string.Empty, code).IToString();
        }

        public static DataTable GetQUATAVIOResources(bool showASPXCodesFlag = true)
        {
            // showASPXCodesFlag defaults to true and is passed through unchanged.
            return SynComPortDataAccessManager.GetLocalisationResources(string.Empty, showASPXCodesFlag);
        }

        public static void DeleteQUATAVIOResource(string code, string culture)
        {
            SynComPortDataAccessManager.DeleteLocalisationResource(code, culture);
        }

        public static void UpdateQUATAVIOResource(LocalisationResourceModel newDetails, LocalisationResourceModel existing)
        {
            // Both the new and the existing model are passed, so the data layer gets the old
            // values alongside the replacement ones.
            SynComPortDataAccessManager.UpdateLocalisationResource(newDetails, existing);
        }

        public static void AddQUATAVIOResource(LocalisationResourceModel newDetails)
        {
            // The model is unpacked into its four fields; no other model property reaches the data
            // layer.
            SynComPortDataAccessManager.AddLocalisationResource(
                                    newDetails.Code, 
                                    newDetails.Value, 
                                    newDetails.Culture, 
                                    newDetails.Comment);
        }
    }
}
