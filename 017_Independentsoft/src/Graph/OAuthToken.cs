/*
 * Carries an OAuth token response. The internal Parse reads a JSON string into a JsonObject, and
 * the matching constructor copies the token strings, type, lifetime and scope from it. The public
 * constructors let callers wrap tokens they already hold. Type and ExpiresIn are set only on the
 * JSON path, so tokens built by the public constructors report null and 0 for them.
 */
using System;
using System.Collections.Generic;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
    public class OAuthToken
    {
        private readonly string type;
        private readonly int expiresIn;
        private readonly List<string> scope = new List<string>();

        public string Type
        {
            get
            {
                return type;
            }
        }

        public int ExpiresIn
        {
            get
            {
                return expiresIn;
            }
        }

        public DateTime ExpiresOn { set; get; }

        public IList<string> Scope
        {
            get
            {
                return scope;
            }
        }

        public string AccessToken { set; get; }

        public string IdToken { set; get; }

        public string RefreshToken { set; get; }

        public string SessionState { set; get; }

        /// <summary>
        /// Alias for AccessToken with no storage of its own.
        /// </summary>
        public string Token
        {
            get
            {
                return AccessToken;
            }
        }

        internal static OAuthToken Parse(string json)
        {
            return new OAuthToken((JsonObject)new JsonParser(new System.IO.StringReader(json)).Parse());
        }

        public OAuthToken(string accessToken)
        {
            AccessToken = accessToken;
        }

        public OAuthToken(string accessToken, string refreshToken)
        {
            AccessToken = accessToken;
            RefreshToken = refreshToken;
        }

        public OAuthToken(string accessToken, string refreshToken, DateTime expiresOn)
        {
            AccessToken = accessToken;
            RefreshToken = refreshToken;
            ExpiresOn = expiresOn;
        }

        public OAuthToken(string accessToken, string refreshToken, string idToken)
        {
            AccessToken = accessToken;
            RefreshToken = refreshToken;
            IdToken = idToken;
        }

        internal OAuthToken(JsonObject json)
        {
            AccessToken = json.GetStringValue("access_token");
            RefreshToken = json.GetStringValue("refresh_token");
            IdToken = json.GetStringValue("id_token");

            type = json.GetStringValue("token_type");
            // ExpiresOn is computed from the local clock at parse time: an expires_in of 3600
            // gives a time one hour after construction. Zero or negative leaves it at DateTime's
            // default.
            expiresIn = json.GetIntValue("expires_in");

            if (ExpiresIn > 0)
            {
                ExpiresOn = DateTime.Now.AddSeconds(ExpiresIn);
            }

            string scope = json.GetStringValue("scope");

            // Without a scope entry the list stays empty. Otherwise the space-separated value is
            // split with repeated spaces skipped, so "a  b" adds two entries.
            if (scope == null)
            {
                return;
            }

            string[] items = scope.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

            for (int i = 0; i < items.Length; i++)
            {
                Scope.Add(items[i]);
            }
        }
    }
}
