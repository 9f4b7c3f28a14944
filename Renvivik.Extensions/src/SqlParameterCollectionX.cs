using System.Data.SqlClient;

namespace Renvivik.Extensions
{
    /// <summary>
    /// Contains general extensions for an object
    /// </summary>
    public static class SqlParameterCollectionX
    {
        /// <summary>
        /// Determines if a <see cref="SqlParameterCollection"/> contains parameter
        /// </summary>
        /// <param name="spc"><see cref="SqlParameterCollection"/></param>
        /// <param name="paramsToFind">An array of params to check. If one match is found, then this is returned</param>
        /// <returns></returns>
        public static string IFindParameter(this SqlParameterCollection spc, params string[] paramsToFind)
        {
            if (spc == null) { return ""; }
            if (spc.Count < 1) { return ""; }
            // An empty string means no match. Names are tried in argument order and the first one
            // present wins, so pass them in order of preference.
            if (!paramsToFind.IAny()) { return ""; }

            foreach (string param in paramsToFind)
            {
                if (spc.Contains(param)) { return param; }
            }
            return "";
        }

        /// <summary>
        /// Attempts to find a matching parameter, if found then the parameter is returned
        /// </summary>
        /// <param name="spc"><see cref="SqlParameterCollection"/></param>
        /// <param name="defaultValue"><see cref="Object"/></param>
        /// <param name="paramsToFind">An array of params to check, If one match is found, then this parameter is returned</param>
        /// <returns></returns>
        public static object ITryGet(this SqlParameterCollection spc, object defaultValue, params string[] paramsToFind)
        {
            if (spc == null) { return defaultValue; }
            if (spc.Count < 1) { return defaultValue; }

            var parm = spc.IFindParameter(paramsToFind);
            if (StringX.IIsNullOrEmpty(parm, true)) { return defaultValue; }

            // Returns the SqlParameter itself, not its Value; callers wanting the value must read
            // .Value.
            return spc[parm];
        }
    }
}
