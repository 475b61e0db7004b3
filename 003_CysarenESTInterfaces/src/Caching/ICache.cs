using System;

namespace Cysaren.EST.Interfaces.Caching
{
    /// <summary>
    /// Base interface tof all caches used in the EST Product.
    /// </summary>
    public interface ICache
    {
        /// <summary>
        /// Gets a value indicating whether the cache is considered expired. This should be considered during
        /// subsequent access to the cache items e.g., when calling TryGetValue.
        /// </summary>
        bool IsExpired { get; }

        /// <summary>
        /// Gets a value indicating whether the cache is empty
        /// </summary>
        bool IsEmpty { get; }

        ///<summary>
        /// Gets the data version of the cache's underlying data.
        /// Used to determine if underlying data has changed since cache was created.
        ///</summary>
        DateTime DataVersion { get; }

        ///<summary>
        ///Resets state of cache.
        ///</summary>
        void ClearCache();
    }
}
