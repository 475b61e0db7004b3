using System;

namespace Cysaren.RedisClients.Clients.SpecificImplementations.Exceptions
{
    /// <summary>The cache server can't be reached, or it refused the connection.</summary>
    public class DataCacheNotAvailableException : Exception
    {
        public DataCacheNotAvailableException(string pMessage, Exception pInnerException = null)
            : base(pMessage, pInnerException)
        {
        }
    }

    /// <summary>A cache key that is not set, or that doesn't belong to the message at hand.</summary>
    public class InvalidDataCacheKeyException : Exception
    {
        public InvalidDataCacheKeyException(string pMessage)
            : base(pMessage)
        {
        }
    }
}
