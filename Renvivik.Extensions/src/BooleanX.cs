/*
 * Turns a bool into 1 or 0, or into "True" or "False", and turns an IgnoreCache value into a bool
 * by checking it with IIs against IgnoreCache.True.
 */
using Renvivik.Common;

namespace Renvivik.Extensions
{
    public static class BooleanX
    {
        public static int IToInt(this bool b)
        {
            return b ? 1 : 0;
        }

        public static string IToTrueFalseString(this bool b)
        {
            return b ? "True" : "False";


        }

        public static bool IToBool(this RenvivikCommon.IgnoreCache e)
        {
            return e.IIs(RenvivikCommon.IgnoreCache.True);

        }


    }
}
