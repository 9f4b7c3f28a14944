using Renvivik.Database;
using Renvivik.Extensions;
using Renvivik.Model;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Resources;
using System.Text;
using System.Web;
using System.Web.Compilation;

namespace Renvivik.CalnoNor.Manager
{
    /// <summary>
    /// Provides the ASP.NET framework with the ability to pull resources out of the ComPort version of the user resources.
    /// </summary>
    public class RenvivikResourceProvider : ResourceProviderFactory
    {

        /// <summary>
        /// Implement abstract resource provider factories.
        /// </summary>
        /// <param name="virtualPath"></param>
        /// <returns></returns>
        public override IResourceProvider CreateLocalResourceProvider(string virtualPath)
        {
            // Each call returns a fresh provider, but every instance shares one application-scoped
            // cache, so creating many of them costs nothing beyond the object.
            return new SqlResourceProvider();
        }

        /// <summary>
        /// Implement abstract resource provider factories.
        /// </summary>
        /// <param name="virtualPath"></param>
        /// <returns></returns>
        public override IResourceProvider CreateGlobalResourceProvider(string virtualPath)
        {
            return new SqlResourceProvider();
        }

        private sealed class SqlResourceProvider : IResourceProvider
        {
            /// <summary>
            /// Sentinel key for the default culture: a null culture name cannot be used as a
            /// dictionary key, so this object stands in for it.
            /// </summary>
            private static object CultureNeutralKey = new object();

            private static readonly object ResourceCacheLock = new object();

            public SqlResourceProvider()
            {
            }
            private IDictionary GetResourceCache(string cultureName)
            {

                object cultureNeutralKey = cultureName ?? CultureNeutralKey;

                // One cache entry holds the dictionaries for every culture, keyed by culture name
                // or by the sentinel.
                string dependencyKey = CacheManager.GenerateKey("System", "RenvivikCustomResourceProvider");
                lock (ResourceCacheLock)
                {
                IDictionary resourceCacheContainer = CacheManager.Get(dependencyKey) as IDictionary;

                if (resourceCacheContainer == null)
                {
                    resourceCacheContainer = new System.Collections.Specialized.ListDictionary();
                }

                // Looked up per culture so that loading one culture does not reload the others
                // already in the container.
                IDictionary resourceCache = resourceCacheContainer[cultureNeutralKey] as IDictionary;

                if (resourceCache == null)
                {
                    // Cache miss: load this culture from the database and store the whole
                    // container back, so the next call for the same culture skips the query.
                    resourceCache = SqlResourceHelper.GetResources(cultureName, false, null);
                    resourceCacheContainer[cultureNeutralKey] = resourceCache;
                    CacheManager.Insert(dependencyKey, resourceCacheContainer, CacheScope.Application);
                }

                return resourceCache;
                }
            }

            object IResourceProvider.GetObject(string resourceCode, CultureInfo culture)
            {
                // Anonymous visitors always get an empty string, never null, and the cache is
                // never touched for them.
                if (SynComPortSessionManager.Model.CurrentLoggedInUserID < 1)
                {
                    return string.Empty;
                }

                // No value has been loaded with this code and culture try the CurrentUIculture.Name
                string cultureName = null;

                if (culture != null)
                    cultureName = culture.Name;
                else
                    cultureName = CultureInfo.CurrentUICulture.Name;

                var resources = GetResourceCache(cultureName);
                object value = resources[resourceCode];

                // When a code is missing for a non en-au culture, an empty row is added for that
                // culture and the value falls back to the default culture's dictionary.
                if (value == null)
                {
                    if (cultureName.ToLower() != "en-au")
                    {
                        SqlResourceHelper.AddResource(resourceCode, cultureName);
                    }
                    //Grab it from the default culture
                    value = GetResourceCache(null)[resourceCode];
                }

                // Still missing after the fallback, so a culture-less row is recorded and null is
                // returned to the caller.
                if (value == null)
                {
                    SqlResourceHelper.AddResource(resourceCode, string.Empty);
                }

                return value;
            }

            IResourceReader IResourceProvider.ResourceReader
            {
                // The reader enumerates only the default-culture resources, whatever culture was
                // asked for.
                get { return new SqlResourceReader(this.GetResourceCache(null)); }
            }
        }

        /// <summary>
        /// SqlResourceReader will provide the enumerator over 'n' resource code elements from the database. 
        /// </summary>
        private sealed class SqlResourceReader : IResourceReader
        {
            private IDictionary _resources;

            /// <summary>
            /// Initializes an instance of the System.Web.Compilation.SqlResourceReader class
            /// using a dictionary of code/values.
            /// </summary>
            /// <param name="resources"></param>
            public SqlResourceReader(IDictionary resources)
            {
                _resources = resources;
            }

            IDictionaryEnumerator IResourceReader.GetEnumerator()
            {
                return _resources.GetEnumerator();
            }

            void IResourceReader.Close()
            {
            }

            IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return _resources.GetEnumerator();
            }

            void IDisposable.Dispose()
            {
            }
        }
    }

    internal static class SqlResourceHelper
    {
        /// <summary>
        /// This call here is the one that does all the real work of returning the dictionary of resources.
        /// </summary>
        /// <param name="cultureName"></param>
        /// <param name="designMode"></param>
        /// <param name="serviceProvider"></param>
        /// <returns></returns>
        public static IDictionary GetResources(string cultureName, bool designMode, IServiceProvider serviceProvider)
        {
            Dictionary<string, string> resources = new Dictionary<string, string>();

            DataTable locDB = SynComPortDataAccessManager.GetLocalisationResources(cultureName, true);

            foreach (DataRow locRow in locDB.Rows)
            {
                // Add throws on a duplicate Code, so the query must return each code at most once
                // per culture.
                resources.Add(locRow["Code"].ToString(), locRow["Value"].ToString());
            }
            if (resources.Count > 0)
            {
                // Every successful load rewrites the client script file of its culture
                // (localisation.<culture>.js; localisation.js for the default culture).
                CreateLocalisationJavascriptFiles(resources, cultureName);
            }
            return resources;
        }

        private static void CreateLocalisationJavascriptFiles( Dictionary<string,string> resources, string cultureName)
        {
            // Only entries whose key does not start with "ASPx" reach the script.
            Dictionary<string, string> scriptResources = resources.Where(kvp=>!kvp.Key.StartsWith("ASPx")).ToDictionary(kvp => kvp.Key, kvp => kvp.Value);
            StringBuilder sb = new StringBuilder();
            sb.Append("var synResources = ");
            sb.Append(scriptResources.IToJSON());
            sb.Append(";");

            // This needs a live HttpContext and write access to the scripts folder; a load outside
            // a request fails here.
            File.WriteAllText(HttpContext.Current.Server.MapPath(string.IsNullOrEmpty(cultureName) ? "~/scripts/localisation.js" : "~/scripts/localisation." + cultureName + ".js"), sb.ToString());
        }

        public static void AddResource(string code, string cultureName)
		{
			LocalisationResourceModel resourceData = new LocalisationResourceModel();
			resourceData.Code = code;
			resourceData.Value = string.Empty;
			resourceData.Culture = cultureName;
			ResourceProviderManager.AddQUATAVIOResource(resourceData);
		}
	}


}
