using System;

namespace Independentsoft.Sip.Sdp
{
	/// <summary>
	/// Origin line of a session description: user name, session id, session version, network type,
	/// address type and address.
	/// </summary>
	public class Owner
	{
		private string      username = "-";
		private long        sessionID;
		private long        version;
		private NetworkType networkType;
		private AddressType addressType;
		private string      address = "127.0.0.1";


		public Owner()
		{
		}


		public Owner(string username, long sessionID, long version, string address)
		{
			this.username  = username;
			this.sessionID = sessionID;
			this.version   = version;
			this.address   = address;
		}


		/// <summary>
		/// Reads the text after "o=": six fields separated by spaces.
		/// </summary>
		public static Owner Parse(string owner)
		{
			string[] fields = owner.Trim().Split(new char[]{' '}, StringSplitOptions.RemoveEmptyEntries);

			Owner value       = new Owner();
			value.username    = fields[0];
			value.sessionID   = Convert.ToInt64(fields[1]);
			value.version     = Convert.ToInt64(fields[2]);
			value.networkType = NetworkType.Internet;
			value.addressType = SipEnumConverter.ParseAddressType(fields[4]);
			value.address     = fields[5];

			return value;
		}


		public override string ToString()
		{
			return "o=" + username + " " + sessionID + " " + version + " IN " + SipEnumConverter.FormatAddressType(addressType) + " " + address;
		}


		public string Username
		{
			get { return username; }
			set { username = value; }
		}

		public long SessionID
		{
			get { return sessionID; }
			set { sessionID = value; }
		}

		public long Version
		{
			get { return version; }
			set { version = value; }
		}

		public NetworkType NetworkType
		{
			get { return networkType; }
			set { networkType = value; }
		}

		public AddressType AddressType
		{
			get { return addressType; }
			set { addressType = value; }
		}

		public string Address
		{
			get { return address; }
			set { address = value; }
		}
	}
}
