/*
 * Carries tag-list request and response shapes: a permission check by sequence, a request for IDs
 * and a count. Each list entity carries its creator, public flag, expiry and total count.
 */
using System;

namespace Renvivik.Model.SystemTags
{
    public class TagListPermissionCheck
    {
        public int Seq { get; set; }

        /// <summary>
        /// When true, the check also takes public lists into account.
        /// </summary>
        public bool IncludePublicLists { get; set; }
    }
    public class TagsRequest
    {
        public int[] IDs { get; set; }
    }

    public class TagsResponse
    {
        public int TagCount { get; set; }

    }

    public class TagListEntity
    {
        public int TagListsSeq { get; set; }

        public string Description { get; set; }

        public int CreatedByID { get; set; }

        public DateTime CreatedDate { get; set; }

        public bool PublicListFlag { get; set; }

        public DateTime ExpiryDate { get; set; }

        public int ExpiryDateSort { get; set; }

        public int TotalCount { get; set; }

        public string CreatedByName { get; set; }
    }
}
