using System.Xml;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Specifies information about a person's e-mail account in the Active Directory directory service.
	/// </summary>
	public class EmailUser
	{
		private string name;	
		private string userId;
	
		/// <summary>
		/// Initializes a new instance of the EmailUser class.
		/// </summary>
		public EmailUser()
		{
		}

        /// <summary>
        /// Initializes a new instance of the EmailUser class.
        /// </summary>
        /// <param name="reader">XmlTextReader to get email address from</param>
        internal EmailUser(XmlTextReader reader)
        {
            Parse(reader);
        }

		/// <summary>
		/// Reads Name and UserId from the types namespace until the end tag of EmailUser, or an
		/// empty EmailUser element. A child that is missing stays null.
		/// </summary>
		private void Parse(XmlTextReader reader)
		{
            while (true)
            {
                if (reader.IsStartElement() && reader.LocalName == "Name" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    name = reader.ReadString();
				}
                else if (reader.IsStartElement() && reader.LocalName == "UserId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    userId = reader.ReadString();
				}

                if (reader.LocalName == "EmailUser" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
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
        /// The name wins over the user id, and an empty name is still returned. The type name is
        /// returned only when both are null.
        /// </summary>
        public override string ToString()
        {
            if (name != null)
            {
                return name;
            }

            if (userId != null)
            {
                return userId;
            }

            return base.ToString();
        }

        /// <summary>
        /// Name.
        /// </summary>
		public string Name
		{
			get
			{
				return name;
			}			
		}    
	
        /// <summary>
        /// User Id.
        /// </summary>
		public string UserId
		{
			get
			{
				return userId;
			}			
		}            
	}
}
