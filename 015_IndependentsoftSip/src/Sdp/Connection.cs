/*
 * Models an SDP connection line made of network type, address type, address, time to live and
 * address count. The shorter constructors chain down to the full one, filling in Internet, IPv4
 * and zeros for what is not given. Parse splits a line into tokens and then splits the address
 * into slash-separated parts; ToString rebuilds the c= line from the fields.
 */
using System;

namespace Independentsoft.Sip.Sdp
{
	public class Connection
	{
		private NetworkType networkType;
		private AddressType addressType;
		private string      address;
		private int         timeToLive;
		private int         numberOfAddresses;

		
		public Connection()
		{
		}


        public Connection(string address) : this(address, 0)
        {
		}


        public Connection(string address, int timeToLive) : this(address, timeToLive, 0)
        {
		}


        public Connection(string address, int timeToLive, int numberOfAddresses) : this(AddressType.InternetProtocolVersion4, address, timeToLive, numberOfAddresses)
		{
		}


        public Connection(AddressType addressType, string address, int timeToLive, int numberOfAddresses) : this(NetworkType.Internet, addressType, address, timeToLive, numberOfAddresses)
        {
		}


        public Connection(NetworkType networkType, AddressType addressType, string address, int timeToLive, int numberOfAddresses)
        {
			this.networkType       = networkType;
			this.addressType       = addressType;
			this.address           = address;
			this.timeToLive        = timeToLive;
			this.numberOfAddresses = numberOfAddresses;
		}


        public static Connection Parse(string connection)
        {
			return ParseConnection(connection);
		}


        /// <summary>
        /// Splitting with an empty separator array breaks on whitespace. Token 0 is skipped and the
        /// network type is always set to Internet; token 1 gives the address type and token 2 the
        /// address. Fewer than three tokens throws IndexOutOfRangeException.
        /// </summary>
        private static Connection ParseConnection(string connection)
        {
			string[] tempString = connection.Split(new char [0]);

			Connection tempConnection = new Connection();

			tempConnection.NetworkType = NetworkType.Internet;

			tempConnection.AddressType = SipEnumConverter.ParseAddressType(tempString[1]);

			
			tempConnection.Address = tempString[2];
			
			string[] addressString;
			// For host/127/3 the parts give Address host, TimeToLive 127 and NumberOfAddresses 3.
			// Parts past the third are ignored, and non-numeric text in the second or third part
			// throws FormatException.
			addressString = tempConnection.Address.Split(new char[]{'/'});

			for(int i=0; i<addressString.Length; i++)
			{
				switch(i)
				{
					case 0 : tempConnection.Address = addressString[i]; break;
					case 1 : tempConnection.TimeToLive = Convert.ToInt32(addressString[i]); break;
					case 2 : tempConnection.NumberOfAddresses = Convert.ToInt32(addressString[i]); break;
				}
			}
			
			return tempConnection;
		}


        /// <summary>
        /// A time to live or count of 0 or less is left out. The network type field is not read, so
        /// the line always starts with c=IN.
        /// </summary>
        public override string ToString()
        {
			string address = this.address;

			if(timeToLive > 0)
			{
				address = address + "/" + timeToLive;
			}
			if(numberOfAddresses > 0)
			{
				address = address + "/" + numberOfAddresses;
			}

			return "c=IN " + SipEnumConverter.FormatAddressType(addressType) + " " + address;
		}



		public NetworkType NetworkType
		{
			get
			{
				return networkType;
			}
			set
			{
				networkType = value;
			}
		}


		public AddressType AddressType
		{
			get
			{
				return addressType;
			}
			set
			{
				addressType = value;
			}
		}


		public string Address
		{
			get
			{
				return address;
			}
			set
			{
				address = value;
			}
		}
		
		
		public int TimeToLive
		{
			get
			{
				return timeToLive;
			}
			set
			{
				timeToLive = value;
			}
		}
		
		
		public int NumberOfAddresses
		{
			get
			{
				return numberOfAddresses;
			}
			set
			{
				numberOfAddresses = value;
			}
		}
	}
}
