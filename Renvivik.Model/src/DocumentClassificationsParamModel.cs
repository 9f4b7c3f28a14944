/*
 * Holds query parameters for document classifications. It adds a cache key and a length check on
 * the search key. The nullable permission flags default to null, ActiveOnlyFlag defaults to true
 * and SearchKey defaults to an empty string. CacheKeyParams and Validate read the same properties
 * independently, and neither changes state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Renvivik.Utilities;

namespace Renvivik.Model
{
    public class DocumentClassificationsParamModel : IValidatableObject
    {
        /// <summary>
        /// Limits SearchKey to 50 characters inside Validate.
        /// </summary>
        private const int _maxSearchKeyLenght = 50;
        public bool? SelectPermissionFlag { get; set; } = null;
        public bool? UpdatePermissionFlag { get; set; } = null;
        public bool? InsertPermissionFlag { get; set; } = null;
        public bool? DeletePermissionFlag { get; set; } = null;
        public bool ActiveOnlyFlag { get; set; } = true;
        public string SearchKey { get; set; } = String.Empty;
        public int? CommunityID { get; set; }

        public bool AnyPermissionFlag { get; set; }

        public string CacheKeyParams
        {
            // SearchKey is not part of this key. With all defaults, the result is
            // "||||True||False", because null nullable values format as empty text.
            get
            {
                // Values are joined with a separator, so a null value keeps its own position in the key.
                return String.Format("{0}|{1}|{2}|{3}|{4}|{5}|{6}", SelectPermissionFlag,
                    UpdatePermissionFlag,
                    InsertPermissionFlag,
                    DeletePermissionFlag,
                    ActiveOnlyFlag,
                    CommunityID,
                    this.AnyPermissionFlag);
            }
        }

        /// <summary>
        /// Returns an empty list when valid, or one result when SearchKey is longer than 50
        /// characters. A null key or one of exactly 50 characters passes, while 51 characters
        /// fails.
        /// </summary>
        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            List<ValidationResult> l_results = new List<ValidationResult>();

            if (this.SearchKey != null && this.SearchKey.Length > _maxSearchKeyLenght)
            {
                l_results.Add(new ValidationResult(
                    string.Format("Search key exceeds max length of {0} characters.", _maxSearchKeyLenght))
                    );
            }

            return l_results;
        }
    }
}
