/*
 * Holds the fields of an OAuth device authorization response read from a JSON object, adding a
 * local expiry time computed at construction.
 */
using System;
using Independentsoft.Json.Parser;

namespace Independentsoft.Exchange
{
	public class DeviceAuthorizationCode
	{
		private string deviceCode; 
		private string userCode;
		private string verificationUri;
		private string message;
		private int expiresIn;
		private int interval;
		private DateTime expiresOn; 
		
		/// <summary>
		/// Leaves every field at its default, so ExpiresOn is DateTime.MinValue and the strings are
		/// null.
		/// </summary>
		public DeviceAuthorizationCode()
		{

		}

		internal DeviceAuthorizationCode(JsonObject json)
		{
			deviceCode = json.GetStringValue("device_code");
			userCode = json.GetStringValue("user_code");
			verificationUri = json.GetStringValue("verification_uri");
			message = json.GetStringValue("message");
			expiresIn = json.GetIntValue("expires_in");

			// For example expires_in 900 gives ExpiresOn fifteen minutes after this object was
			// built, in local time; a zero or negative value leaves ExpiresOn at
			// DateTime.MinValue.
			if (expiresIn > 0)
			{
				expiresOn = DateTime.Now.AddSeconds(ExpiresIn);
			}

			interval = json.GetIntValue("interval");
		}


		public string DeviceCode
		{
			get { return deviceCode; }
		}

		public string UserCode
		{
			get { return userCode; }
		}

		public string VerificationUri
		{
			get { return verificationUri; }
		}

		public string Message
		{
			get { return message; }
		}

		public int ExpiresIn
		{
			get { return expiresIn; }
		}


		public int Interval
		{
			get { return interval; }
		}

		public DateTime ExpiresOn
		{
			get { return expiresOn; }
		}
	}
}
