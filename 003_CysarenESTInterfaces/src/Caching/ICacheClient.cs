namespace Cysaren.EST.Interfaces.Caching
{
    /// <summary>
    /// Interface for cache clients (WCF).
    /// Provides a standard interface for clearing the cache.
    /// </summary>
    public interface ICacheClient
    {
        /// <summary>
        /// Clear the cache this cache client is operating on.
        /// </summary>
        void ClearCache();
    }
}
