/*
 * Replaces ? placeholders in a comment with a name taken from the first row of a community data
 * table, choosing the name column by a config setting.
 */
using Renvivik.Extensions;
using System;
using System.Data;
using static Renvivik.Extensions.DataTableX;
using static Renvivik.Extensions.StringX;

namespace Renvivik.CalnoNor.Manager
{
    public class CommentBankManager
    {
        public static string SubstituteComment(string aComment, int aID)
        {
            // The lookup is cached for the session under a key built from the class name, the
            // method name and the id, so repeated calls for one id skip the database.
            DataTable dt = CacheManager.CacheMethodResult(
                () =>
                {
                    return Renvivik.Database.SynComPortDataAccessManager.GetCommunityDataTable(aID);
                },
                CacheScope.Session, false,
                "CommentBankManager", "SubstituteComment", aID.ToString());

            string sComment = aComment;
            string sCommentgName = string.Empty;
            if (dt.Rows.Count > 0)
            {
                // A config value of 1 picks Given1 and 2 picks PreferredFormal. Zero or any other
                // number falls back to Preferred.
                int iCommentName = Convert.ToInt32(ConfigManager.GetConfigValue("StudentResultsMaint|CommentName", "0"));
                string sCN = String.Empty;
                switch (iCommentName)
                {
                    case 1: sCN = "Given1"; break;
                    case 2: sCN = "PreferredFormal"; break;
                    case 0:
                    default: sCN = "Preferred"; break;
                }

                sCommentgName = dt.Rows[0][sCN].ToString();
            }

            // A leading ? swaps every ? in the comment. Otherwise only a ? after a space or a
            // newline is swapped. With no row, each ? becomes an empty string.
            if (sComment.StartsWith("?"))
            {
                sComment = sComment.Replace("?", sCommentgName);
            }

            sComment = sComment.Replace(" ?", string.Format(" {0}", sCommentgName));
            sComment = sComment.Replace("\n?", string.Format("\n{0}", sCommentgName));
            // Trims possessives. For example, the name Chris in "?'s work" gives "Chris's work",
            // which then becomes "Chris' work".
            sComment = sComment.Replace("s's", "s'");

            return sComment;
        }
    }
}
