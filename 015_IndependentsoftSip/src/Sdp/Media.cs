using System;
using System.Collections;

namespace Independentsoft.Sip.Sdp
{
	/// <summary>
	/// Media block of a session description: the "m=" line (media type, port, transport and
	/// formats) and the "i=", "c=", "b=", "k=" and "a=" lines that follow it.
	/// </summary>
	public class Media
	{
		private string              type;
		private int                 port;
		private int                 numberOfPorts;
		private string              protocol;
		private ArrayList           formats = new ArrayList();
		private string              title;
		private Connection          connection;
		private BandwidthCollection bandwidths = new BandwidthCollection();
		private EncryptionKey       encryptionKey;
		private AttributeCollection attributes = new AttributeCollection();


		public Media()
		{
		}


		public Media(string type, int port, string protocol, params string[] formats)
		{
			this.type     = type;
			this.port     = port;
			this.protocol = protocol;
			this.formats.AddRange(formats);
		}


		/// <summary>
		/// Reads the block as SessionDescription gathers it: the "m=" line first, then the media
		/// level lines joined by CRLF.
		/// </summary>
		public static Media Parse(string media)
		{
			Media value = new Media();

			string[] lines = media.Split(new string[]{"\r\n"}, StringSplitOptions.RemoveEmptyEntries);

			for(int i = 0; i < lines.Length; i++)
			{
				string line = lines[i].Trim();

				if(line.Length < 2)
				{
					continue;
				}

				string text = line.Substring(2);

				if(line.StartsWith("m="))
				{
					string[] fields = text.Split(new char[]{' '}, StringSplitOptions.RemoveEmptyEntries);
					value.type = fields[0];

					// "49170/2" gives port 49170 and two ports.
					string[] port = fields[1].Split('/');
					value.port = Convert.ToInt32(port[0]);

					if(port.Length > 1)
					{
						value.numberOfPorts = Convert.ToInt32(port[1]);
					}

					value.protocol = fields[2];

					for(int j = 3; j < fields.Length; j++)
					{
						value.formats.Add(fields[j]);
					}
				}
				else if(line.StartsWith("i="))
				{
					value.title = text;
				}
				else if(line.StartsWith("c="))
				{
					value.connection = Connection.Parse(text);
				}
				else if(line.StartsWith("b="))
				{
					int index = text.IndexOf(":");
					value.bandwidths.Add(text.Substring(0, index), Convert.ToInt32(text.Substring(index + 1)));
				}
				else if(line.StartsWith("k="))
				{
					value.encryptionKey = EncryptionKey.Parse(text);
				}
				else if(line.StartsWith("a="))
				{
					int index = text.IndexOf(":");

					if(index == -1)
					{
						value.attributes.Add(text);
					}
					else
					{
						value.attributes.Add(text.Substring(0, index), text.Substring(index + 1));
					}
				}
			}

			return value;
		}


		public override string ToString()
		{
			string value = "m=" + type + " " + port;

			if(numberOfPorts > 0)
			{
				value = value + "/" + numberOfPorts;
			}

			value = value + " " + protocol;

			for(int i = 0; i < formats.Count; i++)
			{
				value = value + " " + formats[i];
			}

			if(title != null)
			{
				value = value + "\r\ni=" + title;
			}

			if(connection != null)
			{
				value = value + "\r\n" + connection.ToString();
			}

			if(bandwidths.Count > 0)
			{
				value = value + "\r\n" + bandwidths.ToString();
			}

			if(encryptionKey != null)
			{
				value = value + "\r\n" + encryptionKey.ToString();
			}

			if(attributes.Count > 0)
			{
				value = value + "\r\n" + attributes.ToString();
			}

			return value;
		}


		public string Type
		{
			get { return type; }
			set { type = value; }
		}

		public int Port
		{
			get { return port; }
			set { port = value; }
		}

		public int NumberOfPorts
		{
			get { return numberOfPorts; }
			set { numberOfPorts = value; }
		}

		public string Protocol
		{
			get { return protocol; }
			set { protocol = value; }
		}

		public string[] Formats
		{
			get { return (string[])formats.ToArray(typeof(string)); }
		}

		public string Title
		{
			get { return title; }
			set { title = value; }
		}

		public Connection Connection
		{
			get { return connection; }
			set { connection = value; }
		}

		public BandwidthCollection Bandwidths
		{
			get { return bandwidths; }
		}

		public EncryptionKey EncryptionKey
		{
			get { return encryptionKey; }
			set { encryptionKey = value; }
		}

		public AttributeCollection Attributes
		{
			get { return attributes; }
		}
	}
}
