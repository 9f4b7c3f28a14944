/*
 * Implements ISynHttpRequest with form and query values held in plain dictionaries.
 */
using System.Collections.Generic;
using Renvivik.Utilities;

namespace Renvivik.Model
{
    public class SynMockHttpRequest : Renvivik.Interface.ISynHttpRequest
    {
        /// <summary>
        /// Neither dictionary is created here, so both are null until assigned.
        /// </summary>
        public Dictionary<string, string> Form { set; get; }

        public Dictionary<string, string> QueryString { set; get; }

        public string QueryStringEncodedUrl { set; get; }

    }
}
