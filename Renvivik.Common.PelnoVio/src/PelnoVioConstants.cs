/*
 * Holds string keys shared across the program: short request parameter names, a response header
 * name, hyphenated GUID strings used as keys for results import state, cache entries and routes,
 * and regular expression patterns for HTML img tags. Because most members are const, their values
 * are compiled into the code that uses them, so changing one needs that code rebuilt before both
 * sides agree again.
 */
namespace Renvivik.Common.PelnoVio
{
    /// <summary>
    /// This Constants 
    /// </summary>
    public static class PelnoVioConstants
    {
        /// <summary>
        /// Request parameter keys: whatever sends a value and whatever reads it must use the same
        /// short name, so renaming one side alone loses the value.
        /// </summary>
        public const string __RequestParamKey_ReportCode = "rp";

        public const string __RequestParamKey_ExportFormatType = "rpt";

        public const string __RequestParamKey_SsrsFlag = "ssrs";

        public const string __RequestParamKey_SSRSParam = "ssrsParamJson";

        /// <summary>
        ///  HTTP headers are a mechanism for information passing the HTTP transaction level.
        /// </summary>
        public const string __RequestHeader_FileName = "X-File-Name";

        /// <summary>
        /// Declared static readonly rather than const because C# only allows const for simple types
        /// and strings, not arrays. Its first entry reuses __Results_Import_Excel_Field_ID, which
        /// works even though that const is declared further down, since const values are resolved
        /// at compile time. Every entry is lower case.
        /// </summary>
        public static readonly string[] __Results_Excel_NonimportableFields = new [] {__Results_Import_Excel_Field_ID, "student", "studentname", "student name", "student given1", "given1", "name"};

        /// <summary>
        /// The hyphenated GUID strings below are used by value, so each must stay distinct from the
        /// others.
        /// </summary>
        public const string __GUID_Results_Import_Excel = "58AD942D-3E38-4FA5-8EB8-DC70D824D100";

        public const string __GUID_Results_Import_mapTable = "BB9C388C-3C44-4F04-BD93-0B2692191FFA";

        public const string __GUID_Results_Import_resultsParam = "8DDEB86E-A18F-4B42-8BAE-4ED68AB8AD24";

        public const string __GUID_Results_Import_Excel_FileName = "E9EFF0E8-4B05-4D8C-881B-3E4505EC1052";

        public const string __GUID_Results_Import_MappingErrorDataTable = "3B1F6902-753C-4C85-A3AD-359D1DDE6B63";

        public const string __GUID_Results_Import_OnSaveResultsAlreadyValidated = "4E84C6A0-F1B6-488B-B32D-A11B3E0D793D";

        public const string __GUID_Results_Import_FetchedTick = "B8F1C370-E19E-4BEE-83F6-B41E22E42A9B";

        public const string __Results_Import_Excel_Field_ID = "id";

        /// <summary>
        /// Written as 32 hex digits with no hyphens, unlike the other keys here, so it never equals
        /// a hyphenated string of the same digits.
        /// </summary>
        public const string __CacheKey_TOTP = "B0103D8B3F9C4B3FA07E4929FD3CF8C9";

        /// <summary>
        /// Reporting and execution services get separate keys, so each is stored under its own
        /// entry.
        /// </summary>
        public const string __Cache_Key_SSRS_ReportingServices = "FC3D4AB2-9180-4B5F-80FE-3E222ED2C1BE";

        public const string __Cache_Key_SSRS_ExecutionServices = "F8B4EFDC-51E3-4681-A7C7-10D8C7116A63";

        /// <summary>
        /// Route key, compared by its exact string value.
        /// </summary>
        public const string __GUID_Routes_Student = "74FA2EF0-25D1-441B-B552-A2DD1D976721";

        #region __GUID_Routes_Kiosk_Timesheet
        /// <summary>
        /// Kiosk timesheet routes name
        /// </summary>
        public const string __GUID_Routes_Kiosk_Timesheet = "0608C338-E23B-40D6-8AC5-791F4260B73B";
        #endregion

        #region __RequestParamKey_Docman_Sra
        /// <summary>
        /// Docman approval ID
        /// </summary>
        public const string __RequestParamKey_Docman_Sra = "sra";
        #endregion

        #region Regular expression pattern
        /// <summary>
        /// pattern matches &LT;img src=&QUOT;image_location.jpg&QUOT;();
        /// </summary>
        public const string ImgSrcPattern = @"<img src=""/?[a-zA-Z0-9\s_/+!-\.()!@#$%^&{}\[\]',~`:=;]+\.{1}[a-zA-Z\s]{3}""{1}";

        /// <summary>
        /// pattern matches &LT;img src=&QUOT;CID:image_id&QUOT;();
        /// </summary>
        public const string ImgSrcCIDPattern = @"<img src=""[a-zA-Z0-9\s_/+!-\.()!@#$%^&{}\[\]',~`:=;]+""{1}";

        /// <summary>
        /// pattern matches &LT;img src=&QUOT;data:image/jpg;base64,xxxxx...&QUOT;();
        /// </summary>
        public const string ImgSrcBinaryDataPattern = @"<img src=""data:image/[a-z]{3};base64,[a-zA-Z0-9\s_/+!-\.()!@#$%^&{}\[\]',~`:=]+""";
        #endregion
    }
}
