using System.Xml;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents the email user.
	/// </summary>
	public class EmailUser
	{
		private string name;
		private string userId;

		/// <summary>
		/// Gets the display name of the email user.
		/// </summary>
		public string Name
		{
			get { return name; }
		}

		/// <summary>
		/// Gets the value that uniquely identifies the email user.
		/// </summary>
		public string UserId
		{
			get { return userId; }
		}

		public EmailUser()
		{
		}

		internal EmailUser(XmlTextReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Stops at the end of an element named "User", not "EmailUser", so the reader has to be
		/// placed on that element. Fields whose elements are missing stay null.
		/// </summary>
		private void Parse(XmlTextReader reader)
		{
			while (true)
			{
				if (reader.IsStartElement() && reader.LocalName == "Name" && reader.NamespaceURI == Util.TYPE_NAMESPACE)
				{
					name = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "UserId" && reader.NamespaceURI == Util.TYPE_NAMESPACE)
				{
					userId = reader.ReadString();
				}
				
				if (reader.LocalName == "User" && reader.NamespaceURI == Util.TYPE_NAMESPACE && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
				{
					break;
				}

				reader.Read();
			}
		}

		/// <summary>
		/// Prefers the display name, then the user id, and falls back to the type name only when
		/// both are null. An empty name is still returned.
		/// </summary>
		public override string ToString()
		{
			if (name != null)
			{
				return name;
			}
			else
			{
				if (userId != null)
				{
					return userId;
				}
			}
			
			return base.ToString();
		}

	}
}
