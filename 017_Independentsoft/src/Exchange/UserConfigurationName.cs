using System.Xml;
using System.Xml.Serialization;
using Independentsoft.Webdav;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents the name of a UserConfiguration object.
	/// </summary>
	public class UserConfigurationName
	{
		private string name;
		private FolderId folderId;
		internal const string CalendarOptions = "CalendarOptions";
		internal const string CategoryList = "CategoryList";

		/// <summary>
		/// Initializes a new instance of the UserConfigurationName class.
		/// </summary>
		public UserConfigurationName()
		{

		}

		/// <summary>
		/// Initializes a new instance of the UserConfigurationName class with a specific name and folder Id.
		/// </summary>
		/// <param name="name">The name of a UserConfiguration object.</param>
		/// <param name="folderId">The folder identifier.</param>
		public UserConfigurationName(string name, FolderId folderId)
		{
			this.name = name;
			this.folderId = folderId;
		}

		
		internal UserConfigurationName(XmlTextReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// The Name attribute must be read before the loop, while the reader is still on the
		/// opening element. A missing attribute leaves the name null.
		/// </summary>
		private void Parse(XmlTextReader reader)
		{
			UserConfigurationName tmp = this;

			string name2 = reader.GetAttribute("Name");

			tmp.name = name2;

			while (true)
			{
				if (reader.IsStartElement() && reader.LocalName == "FolderId" && reader.NamespaceURI == NamespaceName.TYPES)
				{
					folderId = new FolderId(reader, "FolderId");
				}
				else if (reader.IsStartElement() && (reader.LocalName == "DistinguishedFolderId" && reader.NamespaceURI == NamespaceName.TYPES))
				{
					// A distinguished folder is kept as a StandardFolderId in the same field, so
					// whichever folder element comes last wins.
					folderId = new StandardFolderId(reader);
				}

				// The closing tag is matched in either the messages or the types namespace, while the
				// child elements are matched in the types namespace.
				if (reader.LocalName == "UserConfigurationName" && (reader.NamespaceURI == NamespaceName.MESSAGES || reader.NamespaceURI == NamespaceName.TYPES))
				{
					if (reader.NodeType == XmlNodeType.EndElement)
					{
						break;
					}
					else if (reader.IsEmptyElement)
					{
						return;
					}
				}

				reader.Read();
			}
		}

		internal string ToXml()
		{
			return ToXml("m:UserConfigurationName");
		}

		/// <summary>
		/// Lets callers choose the element name; the Name attribute is written only when a name is
		/// set, and the folder is written only when one is present.
		/// </summary>
		internal string ToXml(string wrapperElement)
		{
			string xml = "";

			if(name != null)
			{
				xml = "<" + wrapperElement + " Name=\"" + Util.EscapeXml(name) + "\">";
			}
			else
			{
				xml = "<" + wrapperElement + ">";
			}
			
			if (folderId != null)
			{
				xml += folderId.ToXml();
			}

			xml += "</" + wrapperElement + ">";

			return xml;
		}

		/// <summary>
		/// Gets or sets the name of a UserConfiguration object.
		/// </summary>
		public string Name
		{
			get { return name; }
			set {  name = value; }
		}

		/// <summary>
		/// Gets or sets the folder identifier.
		/// </summary>
		public FolderId FolderId
		{
			get { return folderId; }
			set {  folderId = value; }
		}
	}
}
