using System;
using System.Collections.Generic;
using System.Collections;
using Independentsoft.Json.Parser;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// OAuth token, built either from a token endpoint's JSON reply or from values the caller
	/// supplies.
	/// </summary>
	public class OAuthToken
	{
		private string type;
		private int expiresIn;
		private IList<string> scopes = new List<string>();
		private DateTime expiresOn;
		private string accessToken;
		private string idToken;
		private string refreshToken;
		

        public OAuthToken(string accessToken)
        {
            this.accessToken = accessToken;
        }

        public OAuthToken(string accessToken, string refreshToken)
        {
            this.accessToken = accessToken;
            this.refreshToken = refreshToken;
        }

		public OAuthToken(string accessToken, string refreshToken, DateTime expiresOn)
        {
            this.accessToken = accessToken;
            this.refreshToken = refreshToken;
            this.expiresOn = expiresOn;
        }

		public OAuthToken(string accessToken, string refreshToken, string idToken)
        {
            this.accessToken = accessToken;
            this.refreshToken = refreshToken;
            this.idToken = idToken;
        }

        /// <summary>
        /// Missing JSON fields leave their members at the values the parser returns for them; only
        /// expires_in and scope get extra handling.
        /// </summary>
        internal OAuthToken(JsonObject json)
        {
            accessToken = json.GetStringValue("access_token");
            type = json.GetStringValue("token_type");
			expiresIn = json.GetIntValue("expires_in");
            idToken = json.GetStringValue("id_token");
            refreshToken = json.GetStringValue("refresh_token");

			// ExpiresOn is computed from local clock time at parse time; expires_in of 3600 gives
			// now plus one hour. Zero or negative leaves ExpiresOn at DateTime.MinValue.
			if(expiresIn > 0)
			{
				expiresOn = DateTime.Now.AddSeconds(expiresIn);	
			}

			// Scopes arrive as one space-separated string; RemoveEmptyEntries drops the blanks
			// that doubled spaces would give, so "a  b" yields two scopes.
			string scopesJson = json.GetStringValue("scope");

			if(scopesJson != null)
			{
				string[] scopesArray = scopesJson.Split(new char[]{' '}, StringSplitOptions.RemoveEmptyEntries);

				for(int i = 0; i < scopesArray.Length; i++)
	            {
					scopes.Add(scopesArray[i]);
				}
			}
        }

        /// <summary>
        /// Gets the type of the OAuth token which is generally "Bearer".
        /// </summary>
        public string Type
        {
            get
            {
                return type; 
            } 
        }

        /// <summary>
        /// Gets time in seconds when the token expires.
        /// </summary>
        public int ExpiresIn
        {
            get
            {
                return expiresIn; 
            } 
        }

        /// <summary>
        /// Gets the list of scopes for this token.
        /// </summary>
        public IList<string> Scope
        {
            get
            {
                return scopes; 
            } 
        }

        /// <summary>
        /// Gets or sets the expiration time of this OAuth token.
        /// </summary>
        public DateTime ExpiresOn
        {
			get
			{ 
				return expiresOn;
			}
			set
			{ 
				expiresOn = value;
			}
        }
     
        /// <summary>
        /// Gets or sets the access token of this OAuth token.
        /// </summary>
        public string AccessToken
        {
			get
			{ 
				return accessToken;
			}
			set
			{ 
				accessToken = value;
			}
        }

        /// <summary>
        /// Gets or sets the id token to this OAuth token.
        /// </summary>
        public string IdToken
        {
			get
			{ 
				return idToken;
			}
			set
			{ 
				idToken = value;
			}
        }

        /// <summary>
        /// Gets or sets the refresh token (if any) of this OAuth token.
        /// </summary>
        public string RefreshToken
        {
			get
			{ 
				return refreshToken;
			}
			set
			{ 
				refreshToken = value;
			}
        }
	}
}
