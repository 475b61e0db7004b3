/*
 * Wraps the ASP.NET runtime cache in static helpers that store objects under a key for CacheTime
 * minutes with absolute expiry, test whether a key holds a value, read a value back cast to a
 * type, and remove it. The cache and the removal callback are both created lazily on first use,
 * and internal setters can replace them. Every add passes RemoveItemCallback, so when the runtime
 * evicts or expires an entry, RemoveItem(key, data, reason) runs and removes that key only if it
 * still holds a value.
 */
using System;
using System.Collections.Generic;
using System.Web.Caching;
using System.Web;

namespace Cysaren.EST.Exchange.Agent.Shared.CysarenUtilsReplacement.Collections
{
    public static class ObjectCache
    {
        private static CacheItemRemovedCallback m_RemoveItemCallback = null;

        internal static CacheItemRemovedCallback RemoveItemCallback
        {
            get
            {
                if (m_RemoveItemCallback == null)
                {
                    m_RemoveItemCallback = RemoveItem;
                }
                return ObjectCache.m_RemoveItemCallback;
            }
            set { m_RemoveItemCallback = value; }
        }


        private static Cache m_ObjectCacheInstance = null;

        internal static Cache ObjectCacheInstance
        {
            get
            {
                if (m_ObjectCacheInstance == null)
                {
                    m_ObjectCacheInstance = HttpRuntime.Cache;
                }
                return ObjectCache.m_ObjectCacheInstance;
            }
            set { m_ObjectCacheInstance = value; }
        }


        /// <summary>
        /// Lifetime in minutes, read at each add. With the default of 10, an item expires ten
        /// minutes after it was added, however often it is read, because sliding expiry is off.
        /// </summary>
        public static int CacheTime { get; set; } = 10;


        /// <summary>
        /// Caches an object.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="pData"></param>
        public static void AddItemToCache<T>(T pData) where T : ICacheObject
        {
            // Cache.Add leaves an existing entry under the same key in place rather than
            // overwriting it, so adding again refreshes neither the value nor its expiry.
            ObjectCacheInstance.Add(pData.Key, pData, null, DateTime.Now.AddMinutes(CacheTime), Cache.NoSlidingExpiration, CacheItemPriority.Normal, RemoveItemCallback);
        }


        public static void AddItemToCache<T>(string pKey, T pData)
        {
            ObjectCacheInstance.Add(pKey, pData, null, DateTime.Now.AddMinutes(CacheTime), Cache.NoSlidingExpiration, CacheItemPriority.Normal, RemoveItemCallback);
        }

        public static bool IsObjectCached<T>(T pData) where T : ICacheObject
        {
            if (ObjectCacheInstance.Get(pData.Key) == null)
            {
                return false;
            }
            return true;
        }

        public static bool IsObjectCached(string pKey)
        {
            if (ObjectCacheInstance.Get(pKey) == null)
            {
                return false;
            }
            return true;
        }

        public static T GetObject<T>(string pKey)
        {
            // A missing key gives null for a reference type T, but the cast throws for a
            // non-nullable value type T.
            return (T)ObjectCacheInstance.Get(pKey);
        }


        public static void RemoveItem(string pKey, object pData, CacheItemRemovedReason pReason)
        {
            RemoveItem(pKey);
        }

        public static void RemoveItem(string pKey)
        {
            if (ObjectCacheInstance[pKey] != null)
            {
                ObjectCacheInstance.Remove(pKey);

            }
        }
    }
}
