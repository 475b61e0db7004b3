namespace Cysaren.EST.Interfaces.Caching
{
    /// <summary>
    /// Interface for cache clients that operate on cached WCF objects.
    /// </summary>
    public interface ICachedWcfCacheClient : ICacheClient
    {
        /// <summary>
        /// Clears all caches used by the executing cache client.
        /// Guarantees that the WCF object cache will be cleared before
        /// any down-stream cache memory cache is cleared.
        /// </summary>
        void ClearCaches();

        /// <summary>
        /// Clears the WCF object caches and rebuilds the client's cache object, ensuring that all local
        /// cache memory caches are cleared, but that the WCF caches are intact with up-to-date information.
        /// </summary>
        void ClearMemoryCache();
    }
}
