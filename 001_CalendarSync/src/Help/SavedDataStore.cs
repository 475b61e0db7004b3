using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading.Tasks;
using CalendarSync.Provider;
using Google.Apis.Json;
using Google.Apis.Util.Store;

namespace CalendarSync.Help
{
    /// <summary>
    /// In-memory IDataStore seeded with one stored token. Values are kept as JSON strings and last
    /// only as long as this instance.
    /// </summary>
    public class SavedDataStore : IDataStore
    {
        private readonly ConcurrentDictionary<string, object> _store = null;

        public SavedDataStore(StoredResponse key)
        {
            _store = new ConcurrentDictionary<string, object>();
            // The seed entry is keyed by the refresh token string.
            _store.TryAdd(key.refresh_token, NewtonsoftJsonSerializer.Instance.Serialize(key));

        }
        public Task StoreAsync<T>(string key, T value)
        {
            _store[key] = NewtonsoftJsonSerializer.Instance.Serialize(value);
            // Serialization happens synchronously. The returned task does no work.
            return Task.Factory.StartNew(() => {
            });
        }

        public Task DeleteAsync<T>(string key)
        {
            return Task.Factory.StartNew(() => {
                object value;
                _store.TryRemove(key, out value);
            });
        }

        /// <summary>
        /// A missing key or a null value yields default(T).
        /// </summary>
        public Task<T> GetAsync<T>(string key)
        {
            return Task.Factory.StartNew<T>(() => {

                if (_store.ContainsKey(key))

                return _store[key] != null
                    ? NewtonsoftJsonSerializer.Instance.Deserialize<T>(_store[key].ToString())
                    : default(T);

                return default(T);
            });
        }
        public Task ClearAsync()
        {
            return Task.Factory.StartNew(() => {
            });
        }
    }
}

namespace CalendarSync.Provider
{
    /// <summary>
    /// Property names follow the token response's JSON field names. Issued starts at
    /// DateTime.MinValue when it is not set.
    /// </summary>
    public class StoredResponse
    {
        /// <summary>Gets or sets the access token issued by the authorization server.</summary>
        public string access_token { get; set; }

        /// <summary>Gets or sets the type of token.</summary>
        public string token_type { get; set; }

        /// <summary>
        /// Gets or sets the lifetime of the access token in seconds.
        /// <para>Ignored for refresh token requests.</para>
        /// </summary>
        public long? expires_in { get; set; }

        /// <summary>
        /// Gets or sets the refresh token which can be used to obtain a new access token.
        /// <para>
        /// During the refresh operation, the authorization server may also return a new refresh token. In this
        /// case the new refresh token should be used and the old one can be discarded.
        /// </para>
        /// </summary>
        public string refresh_token { get; set; }

        /// <summary>Gets or sets the UTC DateTime when the token was issued.</summary>
        public DateTime Issued { get; set; }

        public StoredResponse(string pRefreshToken)
        {
            this.refresh_token = pRefreshToken;
            this.Issued = DateTime.MinValue;
        }

        public StoredResponse()
        {
            this.Issued = DateTime.MinValue;
        }
    }
}
