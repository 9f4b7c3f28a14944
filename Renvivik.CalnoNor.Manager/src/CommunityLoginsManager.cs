/*
 * Counts the characters of a string in two ways: the digits, and the characters found in a fixed
 * list of symbols.
 */
using System;
using static Renvivik.CalnoNor.Manager.SynComPortSessionManager;
using static Renvivik.Extensions.StringX;

namespace Renvivik.CalnoNor.Manager
{
    public static class CommunityLoginsManager
    {
        public static int GetNumericCount(string str)
        {
            int count=0;
            foreach (char c in str)
            {
                int Integer= 0;
                // A single character parses only if it is a digit 0-9. For example, "a1b2" gives
                // 2.
                if (Int32.TryParse(c.ToString(),out Integer))
                {
                    count ++;

                }
            }
            return count;
        }

        public static int GetNonAlphaNumericCount(string str)
        {
            int count=0;
            // The entries are distinct and include the space, so each character adds at most one.
            // For example, "a b!" counts 2.
            char[] disallowed = { '`', '~', '!', '@', '#', '$', '%', '^', '&', '*', '(', ')', '-', '_', '+', '=', '\\', '|', '}',']', '{', '[','\'', '"', ':', ';', '?', '/', '.', '>', ',', '<', ' ' };
            foreach (char x in str) //for each char in the password
            {
                foreach (char y in disallowed) //for each restricted char
                {
                    if (x == y) { count ++;}
                }
            }
            return count;
        }
    }
}
