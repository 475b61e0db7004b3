using System.Xml;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents the encrypted data of a shared folder.
	/// </summary>
	public class EncryptedSharedFolderData
	{
		private string token;
		private string data;

		/// <summary>
		/// Gets the sharing token.
		/// </summary>
		public string Token
		{
			get { return token; }
		}

		/// <summary>
		/// Gets the encrypted data of the shared folder.
		/// </summary>
		public string Data
		{
			get { return data; }
		}

		internal EncryptedSharedFolderData()
		{
		}

		internal EncryptedSharedFolderData(XmlTextReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Token and CipherData are kept as the raw strings the server sends. No decoding or
		/// decryption is done here. The loop ends at the "EncryptedData" end tag or an empty
		/// element, and fields whose elements are missing stay null.
		/// </summary>
		private void Parse(XmlTextReader reader)
		{
			while (true)
			{
				if (reader.IsStartElement() && reader.LocalName == "Token" && reader.NamespaceURI == Util.TYPE_NAMESPACE)
				{
					token = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "CipherData" && reader.NamespaceURI == Util.TYPE_NAMESPACE)
				{
					data = reader.ReadString();
				}
			
				if (reader.LocalName == "EncryptedData" && reader.NamespaceURI == Util.TYPE_NAMESPACE && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
				{
					break;
				}

				reader.Read();
			}
		}
	}
}
