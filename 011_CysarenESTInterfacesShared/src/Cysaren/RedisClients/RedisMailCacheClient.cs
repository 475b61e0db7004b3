using System;
using System.Globalization;
using Cysaren.RedisClients.Clients.SpecificImplementations.Exceptions;
using Cysaren.RedisClients.Clients.SpecificImplementations.MailCaching.Interfaces;
using StackExchange.Redis;

namespace Cysaren.RedisClients.Clients.SpecificImplementations.MailCaching
{
    /// <summary>
    /// Mail cache on the local Redis server at the given port. Failures to reach the server come
    /// out as DataCacheNotAvailableException.
    /// </summary>
    public class RedisMailCacheClient : IMailCacheCreatorClient
    {
        private const string cHost = "127.0.0.1";
        private const string cKeyPrefix = "MailCache:";
        private readonly int m_Port;
        private ConnectionMultiplexer m_Connection;

        public RedisMailCacheClient(int pPort)
        {
            m_Port = pPort;
        }

        /// <summary>"MailCache:" and the ID in its D format, e.g. MailCache:0f8fad5b-d9cb-469f-a165-70867728950e.</summary>
        public static string GetCacheKey(Guid pEstMailID)
        {
            if (pEstMailID == Guid.Empty)
            {
                throw new InvalidDataCacheKeyException("The data cache key for this message has not been set.");
            }
            return cKeyPrefix + pEstMailID.ToString("D", CultureInfo.InvariantCulture);
        }

        /// <summary>Connects once; later calls keep the open connection.</summary>
        public void Connect(string pPassword)
        {
            if (m_Connection != null && m_Connection.IsConnected)
            {
                return;
            }

            var lOptions = new ConfigurationOptions
            {
                EndPoints = { { cHost, m_Port } },
                Password = pPassword,
                AbortOnConnectFail = true,
                ConnectTimeout = 5000,
                SyncTimeout = 5000
            };
            try
            {
                m_Connection?.Dispose();
                m_Connection = ConnectionMultiplexer.Connect(lOptions);
            }
            catch (Exception ex) when (ex is RedisException || ex is TimeoutException)
            {
                m_Connection = null;
                throw new DataCacheNotAvailableException(string.Format(CultureInfo.CurrentCulture,
                    "The mail cache at {0}:{1} is not available: {2}", cHost, m_Port, ex.Message), ex);
            }
        }

        public void Store(Guid pEstMailID, byte[] pMailContent, TimeSpan pTimeToLive)
        {
            Run(lDatabase => lDatabase.StringSet(GetCacheKey(pEstMailID), pMailContent, pTimeToLive));
        }

        public byte[] Retrieve(Guid pEstMailID)
        {
            return Run(lDatabase => (byte[])lDatabase.StringGet(GetCacheKey(pEstMailID)));
        }

        public void Remove(Guid pEstMailID)
        {
            Run(lDatabase => lDatabase.KeyDelete(GetCacheKey(pEstMailID)));
        }

        private T Run<T>(Func<IDatabase, T> pAction)
        {
            if (m_Connection == null)
            {
                throw new DataCacheNotAvailableException("The mail cache is not connected.");
            }
            try
            {
                return pAction(m_Connection.GetDatabase());
            }
            catch (Exception ex) when (ex is RedisConnectionException || ex is RedisTimeoutException)
            {
                throw new DataCacheNotAvailableException(string.Format(CultureInfo.CurrentCulture,
                    "The mail cache at {0}:{1} is not available: {2}", cHost, m_Port, ex.Message), ex);
            }
        }

        public void Dispose()
        {
            m_Connection?.Dispose();
            m_Connection = null;
        }
    }
}
