/*
 * Core API response shapes: a paginated wrapper with page metadata, and a minimal OpenID Connect
 * user-info model.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Renvivik.Model.CoreAPI
{
    public class Meta
    {
        public int page { get; set; }
        public int pageSize { get; set; }
        public int totalCount { get; set; }
    }

    public class PaginatedResultModel<T> where T : class
    {
        [JsonProperty("result")] public IEnumerable<T> Result { get; set; }
        [JsonProperty("meta")] public Meta Meta { get; set; }
    }

    // https://openid.net/specs/openid-connect-core-1_0-final.html#UserInfoResponse
    public class UserInfoModel
    {
        /// <summary>
        /// Public fields named after the OpenID Connect claims, so Newtonsoft binds them without
        /// attributes.
        /// </summary>
        public string sub;
        public string preferred_username;
    }
}
