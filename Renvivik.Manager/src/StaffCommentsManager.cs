/*
 * Personalises stored assessment comment templates and maintains the ordered rows of the comment
 * bank in StaffAssessmentComments. ProcessCommentBankText turns a template into text for one
 * student by replacing the ? placeholder with a given name and rewriting gendered words.
 * UnProcessCommentBankText turns the name back into the placeholder. Both go through
 * ReplaceComment, which runs the whole-word ReplaceCommentStrict in three letter-case forms.
 * DeleteBankComment and UpdateBankComment build SQL text, passing string values through EscapeSql,
 * and shift the CommentSeq values of the other rows for that ID so their order survives a delete
 * or a positional insert.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Renvivik.Manager
{
    public static class StaffCommentsManager
    {
        /// <summary>
        /// Applies a whole-word replacement in three passes: the words as given, then with the
        /// first letter upper-cased, then fully upper-cased. For example, "she" to "he" rewrites
        /// "she", then "She" to "He", then "SHE" to "HE". Both words must be at least one character
        /// long, because Substring(0,1) throws on an empty string.
        /// </summary>
        private static string ReplaceComment(string input, string repFrom, string repTo)
        {
            input = ReplaceCommentStrict(input, repFrom, repTo); 
            
            // Puts an upper-cased copy of the first letter at index 1, and the next step removes
            // the original first letter. So "her" becomes "hHer" and then "Her".
            repFrom=repFrom.Insert(1, repFrom.Substring(0,1).ToUpper());
            repTo=repTo.Insert(1, repTo.Substring(0,1).ToUpper());
            repFrom=repFrom.Remove(0,1);
            repTo=repTo.Remove(0,1);
            input = ReplaceCommentStrict(input, repFrom, repTo);
            
            // Only the first letter of repFrom is upper-cased by the earlier steps, so calling
            // ToUpper on that value still gives the all-capitals form, such as "HER".
            input = ReplaceCommentStrict(input, repFrom.ToUpper(), repTo.ToUpper());
            return input;
        }
        /// <summary>
        /// Replaces each occurrence of repFrom that counts as a whole word, one occurrence at a
        /// time, and leaves an occurrence untouched when a letter or digit touches either end. For
        /// example, "she said, shell" with "she" to "he" gives "he said, shell": the first match is
        /// bounded by the start of the string and a space, but the second is followed by 'l'.
        /// </summary>
        private static string ReplaceCommentStrict(string input, string repFrom, string repTo)
        {
            int pos = 0;
            while (input.IndexOf(repFrom, pos)>-1)
            {
                int startPos = input.IndexOf(repFrom, pos);
                int endPos = input.IndexOf(repFrom, pos) + repFrom.Length;
                // The search resumes from the end of this match, or of its replacement if replaced.
                pos = endPos;
                char charBefore, charAfter;
                
                // A match at the very start of the string has no character before it, so it is
                // treated as if a space came first. A match at the end is handled the same way
                // below.
                if (startPos - 1 > -1)
                    charBefore = input[startPos - 1];
                else
                    charBefore = ' ';

                if (endPos < input.Length)
                    charAfter = input[endPos];
                else
                    charAfter = ' ';

                // CheckChar is the boundary test. Both neighbours must be spaces or punctuation
                // from its list for the match to count as a whole word.
                if (CheckChar(charBefore) && CheckChar(charAfter))
                {
                    input = input.Remove(startPos, endPos - startPos);
                    input = input.Insert(startPos, repTo);
                    // Resuming after the inserted text means a replacement that contains the
                    // search word, such as "he" becoming "she", is not matched again. Without this
                    // the loop would never end.
                    pos = startPos + repTo.Length;
                }
            }
            
            return input;
        }
        /// <summary>
        /// Returns true only for a space or one of the listed punctuation marks. Every other
        /// character, including letters, digits and line breaks, stops the match from counting as a
        /// whole word.
        /// </summary>
        private static bool CheckChar(char input)
        {
            return " .,:;'\"?!-/\\()[]{}".IndexOf(input) > -1;
        }
        /// <summary>
        /// Doubles each single quote so the value stays inside the quoted SQL literal it is added
        /// to. A null input returns null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        /// <summary>
        /// The ? placeholder becomes the given name, including a capitalised form of it, and then
        /// gendered words are rewritten in one direction. Whole-word matching keeps "he" from
        /// touching "herself" or "him", so the order of the replacements within a branch does not
        /// change the result.
        /// </summary>
        public static string ProcessCommentBankText(string input, string given, bool male)
        {
            input = ReplaceComment(input, "?", given);
            if (male)
            {
                input = ReplaceComment(input, "she", "he");
                input = ReplaceComment(input, "her", "his");
                input = ReplaceComment(input, "girl", "boy");
                input = ReplaceComment(input, "herself", "himself");
                input = ReplaceComment(input, "female", "male");
                input = ReplaceComment(input, "woman", "man");
            }
            else 
            {
                input = ReplaceComment(input, "he", "she");
                input = ReplaceComment(input, "him", "her");
                input = ReplaceComment(input, "his", "her");

                input = ReplaceComment(input, "boy", "girl");
                input = ReplaceComment(input, "himself", "herself");

                input = ReplaceComment(input, "male", "female");
                input = ReplaceComment(input, "man", "woman");
            }
            return input;
        }
        public static string UnProcessCommentBankText(string input, string given)
        {
            // Reverses only the name substitution: the name, its capitalised form and its
            // all-capitals form become ? again. Any gendered words rewritten by
            // ProcessCommentBankText stay as they are. The given name must not be empty.
            input = ReplaceComment(input, given, "?");
            return input;
        }
        /// <summary>
        /// Deletes the given comment from the comment bank and shuffles comments up the queue
        /// </summary>
        public static void DeleteBankComment(int aID, int aCommentSeq)
        {
            // The row is deleted first, so the decrement below finds no row at aCommentSeq itself.
            // For example, sequences 1, 2, 3, 4 with 2 deleted become 1, 2, 3, because the old 3
            // and 4 each move down by one.
            Database.DataAccessManager.RunGeneralNonQuery("DELETE FROM dbo.StaffAssessmentComments WHERE ID = " + aID + " AND CommentSeq = " + aCommentSeq);
            Database.DataAccessManager.RunGeneralNonQuery("UPDATE StaffAssessmentComments SET CommentSeq = CommentSeq - 1 WHERE ID = " + aID + " AND CommentSeq >= " + aCommentSeq);
        }

        /// <summary>
        /// Updates or inserts a comment into the comment bank
        /// </summary>
        public static void UpdateBankComment(bool aInsertMode, int aID, int aCommentSeq, string aTopic, string aRating, string aComment)
        {
            string sql;
            // In update mode, the row at aCommentSeq is rewritten in place and no sequence numbers
            // change.
            if (!aInsertMode)
            {
                //Update Scenario
                sql = "UPDATE StaffAssessmentComments SET Topic = '" + EscapeSql(aTopic)
                    + "', Rating = '" + EscapeSql(aRating) + "', Comment = '" + EscapeSql(aComment) + "' WHERE ID = " + aID + " AND CommentSeq = " + aCommentSeq;
                
            }
            else
            {
                int sequence = aCommentSeq;
                // A sequence of -1 means the comment is appended after the highest existing
                // CommentSeq for this ID.
                if (aCommentSeq == -1)
                {
                    try
                    {
                        sequence = Convert.ToInt32(Database.DataAccessManager.ReturnSingleField("SELECT MAX(CommentSeq) as Seq FROM dbo.StaffAssessmentComments WHERE ID = " + aID, false)) + 1;
                    }
                    catch
                    {
                        // Any failure in reading or converting the maximum, for example when the
                        // ID has no comments yet, makes the new comment start at sequence 1.
                        sequence = 1;
                    }
                }
                else
                {
                    // Frees the requested slot before the insert by moving that row and every
                    // later one up by one. For example, 1, 2, 3 with an insert at 2 becomes 1, 3,
                    // 4, and the new row then takes 2. This statement runs straight away, and the
                    // sql variable is reused for the INSERT afterwards.
                    sql = "UPDATE StaffAssessmentComments SET CommentSeq = CommentSeq + 1 WHERE ID = " + aID + " AND CommentSeq >= " + aCommentSeq;
                    Database.DataAccessManager.RunGeneralNonQuery(sql);
                }
                sql = "INSERT INTO dbo.StaffAssessmentComments (ID, CommentSeq, Topic, Rating, Comment) VALUES (" + aID + ", " + sequence
                            + ", '" + EscapeSql(aTopic) + "', '" + EscapeSql(aRating) + "', '" + EscapeSql(aComment) + "')";

            }
            // Runs either the UPDATE or the INSERT, depending on which branch set sql.
            Database.DataAccessManager.RunGeneralNonQuery(sql);
        }

        public static DataTable GetStaffAssessmentCommentsDataTable(int aStaffID, int aSubjectClassesSeq)
        {
            // Passes fixed values for every argument except the staff ID and the class sequence.
            return Database.DataAccessManager.GetStaffAssessmentCommentsDataTable(aStaffID, true, true, aSubjectClassesSeq, 0, 0, 0);
        }
        public static DataTable GetStaffAssessmentCommentsUnoDataTable(int aStaffID, int aCommentSeq)
        {
            return Database.DataAccessManager.GetStaffAssessmentCommentsUnoDataTable(aStaffID, aCommentSeq);
        }
    }
}
