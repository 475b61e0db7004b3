using System.Xml;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Specifies encrypted information that represents a folder ID (section 3.1.4.1.1.3.2), and a folder access secret that is used to open <see cref="Folder"/> to which the caller does not have access rights.
	/// </summary>
	public class EncryptedSharedFolderData
	{      
        private string token;
		private string data;

        internal EncryptedSharedFolderData()
        {
        }

        /// <summary>
        /// Initializes a new instance of the EncryptedSharedFolderData class.
        /// </summary>
        /// <param name="reader">XmlTextReader to read encrypted shared folder data from</param>
        internal EncryptedSharedFolderData(XmlTextReader reader)
        {
            Parse(reader);
        }

		/// <summary>
		/// Token and Data are kept as the raw strings from the reply. Nothing is decoded here. A
		/// child that is missing stays null.
		/// </summary>
		private void Parse(XmlTextReader reader)
		{
			while(true)
			{
				if(reader.IsStartElement() && reader.LocalName == "Token" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					token = reader.ReadString();
				}
				else if(reader.IsStartElement() && reader.LocalName == "Data" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					data = reader.ReadString();
				}

                // Stops at the end tag of EncryptedSharedFolderData or at an empty element, and
                // the reader is left there for the caller.
                if (reader.LocalName == "EncryptedSharedFolderData" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
                    {
                        break;
                    }
                }

				reader.Read();
			}
		}       

		/// <summary>
		/// Gets the Security Token Service (STS) token used to access <see cref="Folder"/>.
		/// </summary>
		public string Token
		{
			get
			{
				return token;
			}			
		}      
	
		/// <summary>
		/// Gets the encrypted access secret of the folder.
		/// </summary>
		public string Data 
		{
			get
			{
				return data;
			}			
		}
	}
}
