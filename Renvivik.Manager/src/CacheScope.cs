namespace Renvivik.Manager
{
    /// <summary>
    /// Specify in which session should the object be stored within the cache.
    /// </summary>
    public enum CacheScope
    {
        /// <summary>
        /// Ensures that the cache object can only be fetched within the same session.
        /// </summary>
        Session,
        /// <summary>
        /// Ensures that the cache object can only be fetched within the same application.
        /// </summary>
        Application,
        /// <summary>
        /// Ensures that the cache object can only be fetched within the same session via the mobile site that is not within the Syn.Net domain.
        /// </summary>
        Mobile,
    }
}
