/*
 * Groups string constants: an HTTP parameter name, report parameter names with an @ prefix, a
 * pipe-separated configuration key, and two data-table field names.
 */
namespace Renvivik.Model {
    public static class SynSSRSConsts {
        public const string __HTTPPARAMNAME = "SynApproleCookie";
        /// <summary>
        /// The first nested name differs from the outer HTTP name only by its leading @.
        /// </summary>
        public static class ParameterNames {
            public const string SynApproleCookie = "@SynApproleCookie";
            public const string MainDataSet = "@SynMainDataSet";
        }
        public const string __CONFIGKEY_APPROLE_EXPIRES = "SSRS|Approle|ExpiresMinute";
        public const string __dt_fieldname_SSRSAvailableOnServer = "SSRSAvailableOnServer";
        public const string __dt_fieldname_SSRSPath = "SSRSPathOnServer";

    }
}
